/*
 * Holds one set of vital-sign readings, mapped to the vital table and linked to a Patient and a
 * VitalDevice. Each numeric reading has its own units string and, for most readings, a Color_
 * string. The constructor sets every numeric reading except alertFactor to -1. A reading that
 * still holds -1 was therefore never assigned, unlike 0, which stays a possible value.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace SecondOpinion
{
    [Serializable]
    [System.ComponentModel.DataAnnotations.Schema.TableAttribute("vital")]
    public class Vital
    {
        [Key]
        public int VitalID { get; set; }
        public int NIBPSYS { get; set; }
        public int NIBPDIA { get; set; }
        public string NIBPUnits { get; set; }
        public int PULS { get; set; }
        public string PULSUnits { get; set; }
        public int SPO2 { get; set; }
        public string SPO2Units { get; set; }
        public int PP { get; set; }
        public string PPUnits { get; set; }
        public int HR { get; set; }
        public string HRUnits { get; set; }
        public double WeightLBS { get; set; }
        public double WeightKGS { get; set; }
        public double TemperatureF { get; set; }
        public double TemperatureC { get; set; }
        public int Respiration { get; set; }
        public string RespirationUnits { get; set; }
        public double A1C1 { get; set; }
        public string A1C1Units { get; set; }
        public double EstimatedAverageGlucose { get; set; }
        public string EstimatedAverageGlucoseUnits { get; set; }

        /// <summary>
        /// These Color_ strings, like the units strings, get no value in the constructor, so they
        /// are null until something assigns them.
        /// </summary>
        public string Color_NIBPSYS { get; set; }
        public string Color_NIBPDIA { get; set; }
        public string Color_PULS { get; set; }
        public string Color_SPO2 { get; set; }
        public string Color_PP { get; set; }
        public string Color_HR { get; set; }
        public string Color_A1C1 { get; set; }
        public string Color_Respiration { get; set; }
        public string Color_TemperatureF { get; set; }
        public string Color_TemperatureC { get; set; }
        public string Color_WeightLBS { get; set; }
        public string Color_WeightKGS { get; set; }
        public string Color_EstimatedAverageGlucose { get; set; }

        /// <summary>
        /// Unlike the readings, alertFactor and ErroredDate keep their type defaults of 0 and
        /// false.
        /// </summary>
        public int alertFactor { get; set; }
        public bool ErroredDate { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
        /// <summary>
        /// The navigation properties are virtual, which lets Entity Framework proxies load the
        /// related Patient and VitalDevice lazily.
        /// </summary>
        public virtual Patient Patient { get; set; }
        public virtual VitalDevice VitalDevice { get; set; }
        /// <summary>
        /// The double readings also start at -1. A check against that sentinel therefore works the
        /// same way for int and double fields, for example WeightKGS == -1.
        /// </summary>
        public Vital()
        {
            NIBPSYS = -1;
            NIBPDIA = -1;
            PULS = -1;
            SPO2 = -1;
            PP = -1;
            HR = -1;
            WeightLBS = -1;
            WeightKGS = -1;
            TemperatureF = -1;
            TemperatureC = -1;
            A1C1 = -1;
            EstimatedAverageGlucose = -1;
            Respiration = -1;
        }

    }
}
