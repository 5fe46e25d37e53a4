/*
 * Entity Framework entity for a span of schedule availability tied to a user, stored in the
 * scheduleavailability table. Each property simply wraps a private field, with no checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace SecondOpinion
{
    [Serializable]
    [Table("scheduleavailability")]
    public class ScheduleAvailability
    {
        private int _ScheduleAvailabilityID;
        /// <summary>
        /// Time span and date span are kept as two separate DateTime pairs. Nothing here checks
        /// that either start comes before its end.
        /// </summary>
        private DateTime _HourStart;
        private DateTime _HourEnd;
        private DateTime _DateStart;
        private DateTime _DateEnd;
        
        /// <summary>
        /// Days is a free-form string. Its format is whatever the code that writes it uses.
        /// </summary>
        private string _Days;
        /// <summary>
        /// Backing field for the User navigation property, which is virtual so EF can lazy-load the
        /// related user through a proxy when that is enabled.
        /// </summary>
        private User _User;


        public ScheduleAvailability()
        {
        }

        [Key()]
        public int ScheduleAvailabilityID
        {
            get { return _ScheduleAvailabilityID; }

            set { _ScheduleAvailabilityID = value; }
        }

        public DateTime HourStart
        {
            get { return _HourStart; }

            set { _HourStart = value; }
        }

        public DateTime HourEnd
        {
            get { return _HourEnd; }

            set { _HourEnd = value; }
        }

        public DateTime DateStart
        {
            get { return _DateStart; }

            set { _DateStart = value; }
        }

        public DateTime DateEnd
        {
            get { return _DateEnd; }

            set { _DateEnd = value; }
        }

        public string Days
        {
            get { return _Days; }

            set { _Days = value; }
        }

        /* Navigation properties  */

        public virtual User User
        {
            get { return _User; }

            set { _User = value; }
        }

    }
}
