/*
 * Entity Framework entity mapped to the vitaldevice table. It describes a vital-sign device owned
 * by a Patient, linked through a virtual navigation property. The record holds the device's serial
 * number, model and type, seven per-weekday integer settings, the date it last sent data, and its
 * creation and removal dates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace SecondOpinion
{
    [Table("vitaldevice")]
    [Serializable]

    public class VitalDevice
    {
        #region Variables

        /// <summary>
        /// These constants list the expected Type strings. Type itself is a plain string, so
        /// nothing here stops other values from being stored.
        /// </summary>
        public static class VitalDeviceType
        {
            public const string Other = "Other";
            public const string BloodPressure = "Blood Pressure";
            public const string Temperature = "Temperature";
            public const string PulseOximeter = "Pulse Oximeter";
            public const string WeightScale = "Weight Scale";
            public const string GlucoseMeter = "Glucose Meter";
        }
        #endregion
        [Key]
        public Int32 VitalDeviceID
        {
            get;
            set;
        }
        public string SerialNumber
        {
            get;
            set;
        }
        public string Model
        {
            get;
            set;
        }
        public string Type
        {
            get;
            set;
        }
        /// <summary>
        /// There is one integer per weekday, RMonday through RSunday. A day left unset reads 0.
        /// </summary>
        public Int32 RMonday
        {
            get;
            set;
        }
        public Int32 RTuesday
        {
            get;
            set;
        }
        public Int32 RWednesday
        {
            get;
            set;
        }
        public Int32 RThursday
        {
            get;
            set;
        }
        public Int32 RFriday
        {
            get;
            set;
        }
        public Int32 RSaturday
        {
            get;
            set;
        }
        public Int32 RSunday
        {
            get;
            set;
        }
        /// <summary>
        /// LastDateSent, CreatedDt and RemovedDt are non-nullable, so a device that was never
        /// removed still holds a RemovedDt value. If it was never set, that value is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime LastDateSent
        {
            get;
            set;
        }
        public DateTime CreatedDt
        {
            get;
            set;
        }
        public DateTime RemovedDt
        {
            get;
            set;
        }

        //Foreign Keys
        public virtual Patient Patient
        {
            get;
            set;
        }
    }
}
