/*
 * Entity Framework entity mapped to the soconsultation table. It holds one consultation record,
 * with consult and treatment text, physician contact details, appointment and conference-call
 * times, and audit dates, and links to its Document through a virtual navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Table("soconsultation")]
    [Serializable]
    public class SOConsultation
    {
        [Key]
        public Int32 SOConsultationID { get; set; }
        public string Consult { get; set; }
        public string Treatment { get; set; }
        public string FollowUpComments { get; set; }
        /// <summary>
        /// ConsultDate, AppointmentDateTime, ConCallDateTime, CreatedDt and UpdatedDt are
        /// non-nullable DateTime values, so they can never be empty. If one is not set, it holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ConsultDate { get; set; }
        public string Physician { get; set; }
        public string PhysPhone { get; set; }
        public string PhysFax { get; set; }
        public string PhysEmail { get; set; }
        public DateTime AppointmentDateTime { get; set; }
        /// <summary>
        /// Cost is stored as free text, so nothing here checks that it is a number or a currency.
        /// </summary>
        public string Cost { get; set; }
        public DateTime ConCallDateTime { get; set; }
        public string ConfCallType { get; set; }
        public string Comments { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }

        //Foreign Keys
        public virtual Document Document { get; set; }
    }
}
