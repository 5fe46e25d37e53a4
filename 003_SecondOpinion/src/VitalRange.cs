/*
 * VitalRange is an Entity Framework entity mapped to the vitalrange table that holds threshold
 * values for ten vital measures. Each measure has four bounds, named Low, Med_Low, Med_High and
 * High. Every threshold starts at -1 in the constructor. The key is shared with Patient, so a row
 * belongs to exactly one patient.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    /// <summary>
    /// Serializable lets the runtime serialize an instance's fields, including the backing field of
    /// the Patient navigation property.
    /// </summary>
    [Serializable]
    [Table("vitalrange")]
    public class VitalRange
    {
        /// <summary>
        /// Sets all forty thresholds to -1, which the double-typed properties hold as -1.0. When
        /// Entity Framework loads a row, it runs this constructor first and then overwrites each
        /// property with the stored column value. So -1 remains only on new instances whose
        /// thresholds are never assigned before saving.
        /// </summary>
        public VitalRange()
        {
            this.HeartRate_Low = -1;
            this.HeartRate_Med_Low = -1;
            this.HeartRate_Med_High = -1;
            this.HeartRate_High = -1;
            this.SPO2_Low = -1;
            this.SPO2_Med_Low = -1;
            this.SPO2_Med_High = -1;
            this.SPO2_High = -1;
            this.NIBPSys_Low = -1;
            this.NIBPSys_Med_Low = -1;
            this.NIBPSys_Med_High = -1;
            this.NIBPSys_High = -1;
            this.NIBPDia_Low = -1;
            this.NIBPDia_Med_Low = -1;
            this.NIBPDia_Med_High = -1;
            this.NIBPDia_High = -1;
            this.A1C1_Low = -1;
            this.A1C1_Med_Low = -1;
            this.A1C1_Med_High = -1;
            this.A1C1_High = -1;
            this.TemperatureF_Low = -1;
            this.TemperatureF_Med_Low = -1;
            this.TemperatureF_Med_High = -1;
            this.TemperatureF_High = -1;
            this.TemperatureC_Low = -1;
            this.TemperatureC_Med_Low = -1;
            this.TemperatureC_Med_High = -1;
            this.TemperatureC_High = -1;
            this.EstimatedAverageGlucose_Low = -1;
            this.EstimatedAverageGlucose_Med_Low = -1;
            this.EstimatedAverageGlucose_Med_High = -1;
            this.EstimatedAverageGlucose_High = -1;
            this.WeightLBS_Low = -1;
            this.WeightLBS_Med_Low = -1;
            this.WeightLBS_Med_High = -1;
            this.WeightLBS_High = -1;
            this.WeightKGS_Low = -1;
            this.WeightKGS_Med_Low = -1;
            this.WeightKGS_Med_High = -1;
            this.WeightKGS_High = -1;
        }

        /// <summary>
        /// Key and ForeignKey on the same property make the primary key also a foreign key to
        /// Patient. A row can be saved only with an ID that matches an existing patient, and no
        /// patient can have two rows.
        /// </summary>
        [Key]
        [ForeignKey("Patient")]
        public int VitalRangeID { get; set; }
        /// <summary>
        /// Heart rate, SPO2 and both blood-pressure bounds are whole numbers; every threshold from
        /// A1C1 on is a double.
        /// </summary>
        public int HeartRate_Low { get; set; }
        public int HeartRate_Med_Low { get; set; }
        public int HeartRate_Med_High { get; set; }
        public int HeartRate_High { get; set; }
        public int SPO2_Low { get; set; }
        public int SPO2_Med_Low { get; set; }
        public int SPO2_Med_High { get; set; }
        public int SPO2_High { get; set; }
        public int NIBPSys_Low { get; set; }
        public int NIBPSys_Med_Low { get; set; }
        public int NIBPSys_Med_High { get; set; }
        public int NIBPSys_High { get; set; }
        public int NIBPDia_Low { get; set; }
        public int NIBPDia_Med_Low { get; set; }
        public int NIBPDia_Med_High { get; set; }
        public int NIBPDia_High { get; set; }
        /// <summary>
        /// Temperature and weight are each kept in two units, Fahrenheit and Celsius or pounds and
        /// kilograms. Their bounds are stored separately, and nothing here converts one unit to the
        /// other.
        /// </summary>
        public double A1C1_Low { get; set; }
        public double A1C1_Med_Low { get; set; }
        public double A1C1_Med_High { get; set; }
        public double A1C1_High { get; set; }
        public double TemperatureF_Low { get; set; }
        public double TemperatureF_Med_Low { get; set; }
        public double TemperatureF_Med_High { get; set; }
        public double TemperatureF_High { get; set; }
        public double TemperatureC_Low { get; set; }
        public double TemperatureC_Med_Low { get; set; }
        public double TemperatureC_Med_High { get; set; }
        public double TemperatureC_High { get; set; }
        public double EstimatedAverageGlucose_Low { get; set; }
        public double EstimatedAverageGlucose_Med_Low { get; set; }
        public double EstimatedAverageGlucose_Med_High { get; set; }
        public double EstimatedAverageGlucose_High { get; set; }
        public double WeightLBS_Low { get; set; }
        public double WeightLBS_Med_Low { get; set; }
        public double WeightLBS_Med_High { get; set; }
        public double WeightLBS_High { get; set; }
        public double WeightKGS_Low { get; set; }
        public double WeightKGS_Med_Low { get; set; }
        public double WeightKGS_Med_High { get; set; }
        public double WeightKGS_High { get; set; }
        /// <summary>
        /// Being virtual lets Entity Framework substitute a proxy that loads the related Patient on
        /// first access, if lazy loading is enabled.
        /// </summary>
        public virtual Patient Patient { get; set; }
    }
}
