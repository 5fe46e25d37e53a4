/*
 * Provides static helpers that expose a Vital's evaluated colors and format its weight in grams.
 * Also holds a web method that deletes one Vital after checking the caller's access to its
 * patient.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.Configuration;
using System.Data.SqlClient;
using System.Web.Services.Protocols;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanraZo.Web;
using LanraZo.Util;

namespace SecondOpinion.ws
{
    /// <summary>
    /// Summary description for utility
    /// </summary>
    public partial class utility : System.Web.Services.WebService
    {

        /// <summary>
        /// Runs evaluateVitalColors on a new utility instance, because that method is an instance
        /// member. Copies the 13 resulting color fields into a VitalColors, renaming Color_PULS to
        /// Color_Pulse and Color_HR to Color_HeartRate.
        /// </summary>
        public static VitalColors getVitalColors(Vital v)
        {
            utility u = new utility();
            v = u.evaluateVitalColors(v);
            VitalColors vc = new VitalColors　{　
                  Color_Pulse = v.Color_PULS
                , Color_NIBPDIA = v.Color_NIBPDIA
                , Color_NIBPSYS = v.Color_NIBPSYS
                , Color_PP = v.Color_PP
                , Color_HeartRate = v.Color_HR
                , Color_SPO2 = v.Color_SPO2
                , Color_A1C1 = v.Color_A1C1
                , Color_Respiration = v.Color_Respiration
                , Color_TemperatureF = v.Color_TemperatureF
                , Color_TemperatureC = v.Color_TemperatureC
                , Color_EstimatedAverageGlucose = v.Color_EstimatedAverageGlucose
                , Color_WeightKGS = v.Color_WeightKGS
                , Color_WeightLBS = v.Color_WeightLBS
            };
            return vc;
        }

        /// <summary>
        /// -1 marks a missing weight, and kilograms are used when present: 70 kg gives "70000g".
        /// Otherwise pounds are converted: 10 lb × 453.59237 = 4535.9237, rounded to "4535.92g".
        /// When both are -1 the result is an empty string.
        /// </summary>
        public static string getWeightG(double WeightKGS, double WeightLBS)
        {
            string weightG = "";
            if (WeightKGS != -1)
            {
                weightG = Math.Round((WeightKGS * 1000), 3).ToString() + "g";
            }
            else if (WeightLBS != -1)
            {
                weightG = Math.Round(((WeightLBS) * 453.592370), 2).ToString() + "g";
            }
            return weightG;
        }

        class DeleteVitalsParams
        {
            public int vitalID { get; set; }
        }

        /// <summary>
        /// Returns false when the user is not authenticated, when CurrentUser is null or lacks
        /// access to the vital's patient, or on any exception. Returns true after deleting, and
        /// also when no vital has that ID.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool DeleteVitals(int vitalID)
        {
            DeleteVitalsParams param = new DeleteVitalsParams
            {
                vitalID = vitalID
            };
            if (!UserIsAuthenticated()) return false;
            try
            {
                using (UnitOfWorkScope uof = new UnitOfWorkScope())
                {

                    Vital v = uof.DbContext.Vitals.Where(x => x.VitalID == param.vitalID).FirstOrDefault();
                    if (v != null)
                    {
                        if (CurrentUser == null || !Bus.UserHasAccessToPatient(CurrentUser, v.Patient)) return false;
                        uof.DbContext.Remove(v);
                        uof.DbContext.SaveChanges();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
