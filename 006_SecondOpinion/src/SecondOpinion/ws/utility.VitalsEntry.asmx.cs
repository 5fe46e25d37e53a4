/*
 * Records vital-sign readings for one patient. With no usable VitalID, each measurement present is
 * merged into an existing Vital of that patient within ten minutes whose slot for it is still -1,
 * or else saved as a new Vital. With the ID of an existing Vital, that record is overwritten as a
 * whole. Glucose readings from Glucose, BloodSugar and BloodSugars are then matched by timestamp
 * the same way. Each touched Vital is pushed to SignalR watchers of its patient, site or root, and
 * checked for alerts. -1 stores a missing measurement, and an incoming 0 becomes -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using log4net;
using Microsoft.AspNet.SignalR;
using Newtonsoft.Json;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns false when the user is not authenticated or when anything escaping the database
        /// stage throws. Failures in the notification step and in single-connection pushes are
        /// swallowed and do not change the result.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool AddVitals(AddVitalsRequest VitalData)
        {
            if (UserIsAuthenticated())
            {
                // vADD collects every Vital created or changed in this call, each VitalID once. v
                // receives those that hold at least one measurement and drives the SignalR push
                // and the alert check.
                List<Vital> v = new List<Vital>();
                List<Vital> vADD = new List<Vital>();
                try
                {
                    using (var uow = new UnitOfWorkScope())
                    {
                        bool newVital = true;
                        Vital vital = new Vital();
                        // A VitalID that is empty or non-numeric, such as "abc", leaves newVital
                        // true. The request is then handled as new readings rather than as an
                        // edit.
                        if (!string.IsNullOrEmpty(VitalData.VitalID))
                        {
                            int vID = -1;
                            if (Int32.TryParse(VitalData.VitalID, out vID))
                            {
                                // An ID that parses but finds no row falls back to a new Vital and
                                // the new-readings path.
                                vital = uow.DbContext.Vitals.Where(x => x.VitalID == vID).FirstOrDefault();
                                if (vital != null)
                                    newVital = false;
                                else
                                    vital = new Vital();
                            }
                        }
                        else
                        {
                            newVital = true;
                        }
                        // Setting -1 first matters for the edit path: unless a glucose value is
                        // supplied below, the edited record is saved with no glucose. In the
                        // new-readings path, vital is replaced by the lookups that follow.
                        vital.EstimatedAverageGlucose = -1;
                        if (newVital)
                        {
                            {
                                // The matching window is CreatedDtTm ± 10 minutes, so 10:00 gives
                                // 09:50 to 10:10 inclusive. AddMinutes throws near DateTime's
                                // limits, for example on an unset 0001-01-01 value. The catch then
                                // keeps the unshifted time as that bound.
                                var lowTimeStamp = VitalData.CreatedDtTm;
                                var highTimeStamp = VitalData.CreatedDtTm;
                                try { lowTimeStamp = lowTimeStamp.AddMinutes(-10); }
                                catch (Exception ex) { }
                                try { highTimeStamp = highTimeStamp.AddMinutes(10); }
                                catch (Exception ex) { }
                                #region nibp
                                // Blood pressure is processed when the systolic value is positive;
                                // the diastolic value is not tested. The lookup wants a row of the
                                // same patient in the window with both pressure slots still -1. It
                                // takes the last row the query returns, with no ordering applied.
                                if (VitalData.NIBPSYS > 0)
                                {
                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                            && (x.CreatedDt >= lowTimeStamp
                                                && x.CreatedDt <= highTimeStamp)
                                            && x.NIBPSYS == -1
                                            && x.NIBPDIA == -1).ToList().LastOrDefault();
                                    // No nearby row has an empty pressure slot, so a new record is
                                    // built for this reading.
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        // A CreatedDtTm before 1999, such as an unset default, is
                                        // replaced by the server's current time for both CreatedDt
                                        // and UpdatedDt.
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        // 0 is stored as -1, so a systolic-only reading keeps
                                        // NIBPDIA at -1. Units default to "mmHg".
                                        vitalADD.NIBPSYS = VitalData.NIBPSYS == 0 ? -1 : VitalData.NIBPSYS;
                                        vitalADD.NIBPDIA = VitalData.NIBPDIA == 0 ? -1 : VitalData.NIBPDIA;
                                        vitalADD.NIBPUnits = string.IsNullOrEmpty(VitalData.NIBPUnits) ? "mmHg" : VitalData.NIBPUnits;
                                        // evaluateVitalColors runs before the save, and its return
                                        // value is the object that gets added and listed.
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        // Among the per-measurement create paths, only this one
                                        // assigns ErroredDate. It does so after Add and before
                                        // SaveChanges.
                                        vitalADD.ErroredDate = VitalData.ErroredDate;
                                        // Each section saves at once, so a later section's lookup
                                        // sees this row and may fill it when that row's slot for
                                        // its measurement is -1.
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        // Filling an existing row changes only the pressure
                                        // fields. Its time, device and other measurements stay as
                                        // they were.
                                        vital.NIBPSYS = VitalData.NIBPSYS == 0 ? -1 : VitalData.NIBPSYS;
                                        vital.NIBPDIA = VitalData.NIBPDIA == 0 ? -1 : VitalData.NIBPDIA;
                                        vital.NIBPUnits = string.IsNullOrEmpty(VitalData.NIBPUnits) ? "mmHg" : VitalData.NIBPUnits;

                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        // The same row can be filled by several sections. Take an
                                        // existing 10:05 row with every slot at -1 as the only
                                        // candidate. An incoming 10:00 reading of 120/80 with
                                        // pulse 70 fills that row twice, and this check lists it
                                        // once.
                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion
                                #region bpm
                                // Pulse follows the same pattern against the PULS slot, with units
                                // defaulting to "bpm".
                                if (VitalData.PULS > 0)
                                {

                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                               && (x.CreatedDt >= lowTimeStamp
                                               && x.CreatedDt <= highTimeStamp)
                                               && x.PULS == -1)
                                               .ToList().LastOrDefault();
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        // Same pre-1999 fallback to the current time as for the
                                        // pressure row.
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        vitalADD.PULS = VitalData.PULS == 0 ? -1 : VitalData.PULS;
                                        vitalADD.PULSUnits = string.IsNullOrEmpty(VitalData.PULSUnits) ? "bpm" : VitalData.PULSUnits;
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        vital.PULS = VitalData.PULS == 0 ? -1 : VitalData.PULS;
                                        vital.PULSUnits = string.IsNullOrEmpty(VitalData.PULSUnits) ? "bpm" : VitalData.PULSUnits;
                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion

                                #region sop2
                                // SpO2 follows the same pattern, and its unit is always "%"
                                // whatever the request sends.
                                if (VitalData.SPO2 > 0)
                                {
                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                               && (x.CreatedDt >= lowTimeStamp
                                               && x.CreatedDt <= highTimeStamp)
                                               && x.SPO2 == -1)
                                               .ToList().LastOrDefault();
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        vitalADD.SPO2 = VitalData.SPO2 == 0 ? -1 : VitalData.SPO2;
                                        vitalADD.SPO2Units = "%";
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        vital.SPO2 = VitalData.SPO2 == 0 ? -1 : VitalData.SPO2;
                                        vital.SPO2Units = "%";
                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion

                                #region pulse pressure
                                // Pulse pressure follows the same pattern against the PP slot,
                                // with "bpm" as the default unit string.
                                if (VitalData.PP > 0)
                                {
                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                               && (x.CreatedDt >= lowTimeStamp
                                               && x.CreatedDt <= highTimeStamp)
                                               && x.PP == -1)
                                               .ToList().LastOrDefault();
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        vitalADD.PP = VitalData.PP == 0 ? -1 : VitalData.PP;
                                        vitalADD.PPUnits = string.IsNullOrEmpty(VitalData.PPUnits) ? "bpm" : VitalData.PPUnits;
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        vital.PP = VitalData.PP == 0 ? -1 : VitalData.PP;
                                        vital.PPUnits = string.IsNullOrEmpty(VitalData.PPUnits) ? "bpm" : VitalData.PPUnits;
                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion

                                #region hr
                                // Heart rate follows the same pattern against the HR slot, with
                                // units defaulting to "bpm".
                                if (VitalData.HR > 0)
                                {
                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                               && (x.CreatedDt >= lowTimeStamp
                                               && x.CreatedDt <= highTimeStamp)
                                               && x.HR == -1)
                                               .ToList().LastOrDefault();
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        vitalADD.HR = VitalData.HR == 0 ? -1 : VitalData.HR;
                                        vitalADD.HRUnits = string.IsNullOrEmpty(VitalData.HRUnits) ? "bpm" : VitalData.HRUnits;
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        vital.HR = VitalData.HR == 0 ? -1 : VitalData.HR;
                                        vital.HRUnits = string.IsNullOrEmpty(VitalData.HRUnits) ? "bpm" : VitalData.HRUnits;
                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion

                                #region temperature
                                // Temperature is gated and matched on the Fahrenheit slot only.
                                // TemperatureC is copied as sent, with 0 becoming -1, and is never
                                // derived from Fahrenheit.
                                if (VitalData.TemperatureF > 0)
                                {
                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                               && (x.CreatedDt >= lowTimeStamp
                                               && x.CreatedDt <= highTimeStamp)
                                               && x.TemperatureF == -1)
                                               .ToList().LastOrDefault();
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        vitalADD.TemperatureF = VitalData.TemperatureF == 0 ? -1 : VitalData.TemperatureF;
                                        vitalADD.TemperatureC = VitalData.TemperatureC == 0 ? -1 : VitalData.TemperatureC;
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        vital.TemperatureF = VitalData.TemperatureF == 0 ? -1 : VitalData.TemperatureF;
                                        vital.TemperatureC = VitalData.TemperatureC == 0 ? -1 : VitalData.TemperatureC;
                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion
                                #region respiration
                                // Respiration follows the same pattern. RespirationUnits is copied
                                // as sent, with no default.
                                if (VitalData.Respiration > 0)
                                {
                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                               && (x.CreatedDt >= lowTimeStamp
                                               && x.CreatedDt <= highTimeStamp)
                                               && x.Respiration == -1)
                                               .ToList().LastOrDefault();
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        vitalADD.Respiration = VitalData.Respiration == 0 ? -1 : VitalData.Respiration;
                                        vitalADD.RespirationUnits = VitalData.RespirationUnits;
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        vital.Respiration = VitalData.Respiration == 0 ? -1 : VitalData.Respiration;
                                        vital.RespirationUnits = VitalData.RespirationUnits;
                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion
                                #region A1C1
                                // A1C1 follows the same pattern, with units defaulting to "%".
                                if (VitalData.A1C1 > 0)
                                {
                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                               && (x.CreatedDt >= lowTimeStamp
                                               && x.CreatedDt <= highTimeStamp)
                                               && x.A1C1 == -1)
                                               .ToList().LastOrDefault();
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        vitalADD.A1C1 = VitalData.A1C1 == 0 ? -1 : VitalData.A1C1;
                                        vitalADD.A1C1Units = string.IsNullOrEmpty(VitalData.A1C1Units) ? "%" : VitalData.A1C1Units;
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        vital.A1C1 = VitalData.A1C1 == 0 ? -1 : VitalData.A1C1;
                                        vital.A1C1Units = string.IsNullOrEmpty(VitalData.A1C1Units) ? "%" : VitalData.A1C1Units;
                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion
                                #region weight
                                // Weight is gated and matched on the pound slot. When only one
                                // unit is present, the other is derived at 0.45359237 kg per lb.
                                // For example, 150 lb gives 150 × 0.45359237 = 68.0388555, rounded
                                // to 68.039 kg.
                                if (VitalData.WeightLBS > 0)
                                {
                                    vital = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                               && (x.CreatedDt >= lowTimeStamp
                                               && x.CreatedDt <= highTimeStamp)
                                               && x.WeightLBS == -1)
                                               .ToList().LastOrDefault();
                                    if (vital == null)
                                    {
                                        Vital vitalADD = new Vital();
                                        vitalADD.Patient = GetPatient(VitalData.patientID);
                                        vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                        vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                                        vitalADD.WeightLBS = VitalData.WeightLBS == 0 ? -1 : VitalData.WeightLBS;
                                        vitalADD.WeightKGS = VitalData.WeightKGS == 0 ? -1 : VitalData.WeightKGS;
                                        if (vitalADD.WeightLBS != -1 || vitalADD.WeightKGS != -1)
                                        {
                                            if (vitalADD.WeightLBS == -1)
                                            {
                                                vitalADD.WeightLBS = Math.Round((vitalADD.WeightKGS / 0.45359237), 2);
                                            }
                                            else
                                            {
                                                if (vitalADD.WeightKGS == -1)
                                                {
                                                    vitalADD.WeightKGS = Math.Round((vitalADD.WeightLBS * 0.45359237), 3);
                                                }
                                            }
                                        }
                                        Vital vADDColored = evaluateVitalColors(vitalADD);

                                        uow.DbContext.Add(vADDColored);
                                        uow.DbContext.SaveChanges();
                                        vADD.Add(vADDColored);
                                    }
                                    else
                                    {
                                        // Both weight slots are overwritten from the request
                                        // before the missing one is derived, as in the create
                                        // path.
                                        vital.WeightLBS = VitalData.WeightLBS == 0 ? -1 : VitalData.WeightLBS;
                                        vital.WeightKGS = VitalData.WeightKGS == 0 ? -1 : VitalData.WeightKGS;
                                        if (vital.WeightLBS != -1 || vital.WeightKGS != -1)
                                        {
                                            if (vital.WeightLBS == -1)
                                            {
                                                vital.WeightLBS = Math.Round((vital.WeightKGS / 0.45359237), 2);
                                            }
                                            else
                                            {
                                                if (vital.WeightKGS == -1)
                                                {
                                                    vital.WeightKGS = Math.Round((vital.WeightLBS * 0.45359237), 3);
                                                }
                                            }
                                        }
                                        Vital vColored = evaluateVitalColors(vital);
                                        uow.DbContext.SaveChanges();

                                        if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                        {
                                            vADD.Add(vColored);
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        #region update from existing vital
                        else
                        {
                            // Edit path: every measurement is overwritten from the request, so a
                            // field sent as 0 clears the stored value to -1 instead of keeping it.
                            // CreatedDt is left alone. UpdatedDt takes CreatedDtTm, or the current
                            // time when that is before 1999.
                            vital.UpdatedDt = VitalData.CreatedDtTm.Year >= 1999 ? VitalData.CreatedDtTm : DateTime.Now;
                            vital.ErroredDate = VitalData.ErroredDate;

                            // An edit that sends NIBPSYS 130, NIBPDIA 85 and PULS 0 stores 130/85
                            // and sets the pulse to -1.
                            vital.NIBPSYS = VitalData.NIBPSYS == 0 ? -1 : VitalData.NIBPSYS;
                            vital.NIBPDIA = VitalData.NIBPDIA == 0 ? -1 : VitalData.NIBPDIA;
                            vital.NIBPUnits = string.IsNullOrEmpty(VitalData.NIBPUnits) ? "mmHg" : VitalData.NIBPUnits;

                            vital.PULS = VitalData.PULS == 0 ? -1 : VitalData.PULS;
                            vital.PULSUnits = string.IsNullOrEmpty(VitalData.PULSUnits) ? "bpm" : VitalData.PULSUnits;

                            vital.SPO2 = VitalData.SPO2 == 0 ? -1 : VitalData.SPO2;
                            vital.SPO2Units = "%";

                            vital.PP = VitalData.PP == 0 ? -1 : VitalData.PP;
                            vital.PPUnits = string.IsNullOrEmpty(VitalData.PPUnits) ? "bpm" : VitalData.PPUnits;

                            vital.HR = VitalData.HR == 0 ? -1 : VitalData.HR;
                            vital.HRUnits = string.IsNullOrEmpty(VitalData.HRUnits) ? "bpm" : VitalData.HRUnits;

                            vital.TemperatureF = VitalData.TemperatureF == 0 ? -1 : VitalData.TemperatureF;
                            vital.TemperatureC = VitalData.TemperatureC == 0 ? -1 : VitalData.TemperatureC;

                            vital.Respiration = VitalData.Respiration == 0 ? -1 : VitalData.Respiration;
                            // RespirationUnits is copied even when empty, whereas the other units
                            // fall back to defaults.
                            vital.RespirationUnits = VitalData.RespirationUnits;

                            vital.A1C1 = VitalData.A1C1 == 0 ? -1 : VitalData.A1C1;
                            vital.A1C1Units = string.IsNullOrEmpty(VitalData.A1C1Units) ? "%" : VitalData.A1C1Units;

                            vital.WeightLBS = VitalData.WeightLBS == 0 ? -1 : VitalData.WeightLBS;
                            vital.WeightKGS = VitalData.WeightKGS == 0 ? -1 : VitalData.WeightKGS;
                            if (vital.WeightLBS != -1 || vital.WeightKGS != -1)
                            {
                                if (vital.WeightLBS == -1)
                                {
                                    // Kilograms to pounds rounds to 2 places: 68 kg / 0.45359237 =
                                    // 149.914..., stored as 149.91.
                                    vital.WeightLBS = Math.Round((vital.WeightKGS / 0.45359237), 2);
                                }
                                else
                                {
                                    if (vital.WeightKGS == -1)
                                    {
                                        vital.WeightKGS = Math.Round((vital.WeightLBS * 0.45359237), 3);
                                    }
                                }
                            }
                            // Glucose for the edited record comes from the first source that gives
                            // a positive value, in the order Glucose, BloodSugar, BloodSugars.
                            // Each source used is taken out of the request, so the glucose blocks
                            // further down do not process it again: the first element is removed,
                            // or BloodSugar is set to null.
                            XElement Glucose = null;
                            if (VitalData.Glucose != null && VitalData.Glucose.Count() > 0)
                            {
                                Glucose = VitalData.Glucose.First();
                                double eAVGLucose = -1;
                                // A value that does not parse makes TryParse produce 0, which
                                // counts as no glucose and lets BloodSugar be tried next. A
                                // missing UNITS attribute throws, and the call returns false.
                                double.TryParse(Glucose.Value, out eAVGLucose);
                                vital.EstimatedAverageGlucose = eAVGLucose;
                                vital.EstimatedAverageGlucoseUnits = Glucose.Attribute("UNITS").Value;
                                VitalData.Glucose.Remove(Glucose);
                            }

                            if (vital.EstimatedAverageGlucose <= 0)
                            {
                                if (VitalData.BloodSugar != null)
                                {
                                    vital.EstimatedAverageGlucose = VitalData.BloodSugar.Value;
                                    vital.EstimatedAverageGlucoseUnits = VitalData.BloodSugar.Units;
                                    // BloodSugar carries its own color, which is copied into
                                    // Color_EstimatedAverageGlucose together with the value and
                                    // units.
                                    vital.Color_EstimatedAverageGlucose = VitalData.BloodSugar.Color;
                                    VitalData.BloodSugar = null;
                                }
                            }

                            if (vital.EstimatedAverageGlucose <= 0)
                            {
                                if (VitalData.BloodSugars != null && VitalData.BloodSugars.Count > 0)
                                {
                                    // Only the first BloodSugars entry is used for the edited
                                    // record; the rest are handled by the loop further down.
                                    GlucoseVitalss BloodSugar = VitalData.BloodSugars.First();
                                    vital.EstimatedAverageGlucose = BloodSugar.Value;
                                    vital.EstimatedAverageGlucoseUnits = BloodSugar.Units;
                                    vital.Color_EstimatedAverageGlucose = BloodSugar.Color;
                                    VitalData.BloodSugars.Remove(BloodSugar);
                                }
                            }
                            Vital vColored = evaluateVitalColors(vital);
                            // All edits to the record are saved in one call here, after the colors
                            // are evaluated.
                            uow.SaveChanges();

                            if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                            {
                                vADD.Add(vColored);
                            }
                        }
                        #endregion

                        // Each Glucose element still in the request is matched by its own
                        // TIMESTAMP attribute, ± 10 minutes, to a row of the patient whose glucose
                        // slot is -1. A matched row receives the value and UNITS. Otherwise a new
                        // row holds only the glucose, with every other measurement at -1.
                        if (VitalData.Glucose != null && VitalData.Glucose.Count() > 0)
                        {
                            foreach (XElement Glucose in VitalData.Glucose)
                            {
                                #region gluose
                                //have to match up the estavge glucose.. level with the middle createtimestamp
                                double eAVGLucose = -1;
                                double.TryParse(Glucose.Value, out eAVGLucose);
                                DateTime niCreateTimestamp;
                                // If TIMESTAMP does not parse, niCreateTimestamp is
                                // DateTime.MinValue, so AddMinutes(-10) throws and the call
                                // returns false.
                                DateTime.TryParse(Glucose.Attribute("TIMESTAMP").Value, out niCreateTimestamp);
                                DateTime lowTimeStamp = niCreateTimestamp.AddMinutes(-10);
                                DateTime highTimeStamp = niCreateTimestamp.AddMinutes(10);

                                // The match needs the row's glucose slot to be exactly -1, so this
                                // loop never overwrites a row that already holds glucose.
                                Vital over = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                           && (x.CreatedDt >= lowTimeStamp
                                           && x.CreatedDt <= highTimeStamp)
                                           && x.EstimatedAverageGlucose == -1)
                                           .ToList().LastOrDefault();
                                if (over != null)
                                {
                                    over.EstimatedAverageGlucose = eAVGLucose;
                                    over.EstimatedAverageGlucoseUnits = Glucose.Attribute("UNITS").Value;
                                    Vital vColored = evaluateVitalColors(over);
                                    uow.DbContext.SaveChanges();

                                    if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                    {
                                        vADD.Add(vColored);
                                    }
                                }
                                else
                                {
                                    //adding a vital because this is new.
                                    Vital vitalADD = new Vital();
                                    vitalADD.Patient = GetPatient(VitalData.patientID);
                                    vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                    vitalADD.EstimatedAverageGlucose = eAVGLucose;
                                    vitalADD.EstimatedAverageGlucoseUnits = Glucose.Attribute("UNITS").Value;
                                    // The new row's time is the glucose timestamp itself, with no
                                    // 1999 fallback. Unit strings for the empty measurements take
                                    // the request's units or the same defaults as above.
                                    vitalADD.CreatedDt = vitalADD.UpdatedDt = niCreateTimestamp;
                                    vitalADD.NIBPSYS = -1;
                                    vitalADD.NIBPDIA = -1;
                                    vitalADD.NIBPUnits = string.IsNullOrEmpty(VitalData.NIBPUnits) ? "mmHg" : VitalData.NIBPUnits;
                                    vitalADD.PULS = -1;
                                    vitalADD.PULSUnits = string.IsNullOrEmpty(VitalData.PULSUnits) ? "bpm" : VitalData.PULSUnits;
                                    vitalADD.SPO2 = -1;
                                    vitalADD.SPO2Units = "%";
                                    vitalADD.PP = -1;
                                    vitalADD.PPUnits = string.IsNullOrEmpty(VitalData.PPUnits) ? "bpm" : VitalData.PPUnits;
                                    vitalADD.HR = -1;
                                    vitalADD.HRUnits = string.IsNullOrEmpty(VitalData.HRUnits) ? "bpm" : VitalData.HRUnits;
                                    vitalADD.WeightLBS = -1;
                                    vitalADD.WeightKGS = -1;
                                    vitalADD.TemperatureF = -1;
                                    vitalADD.TemperatureC = -1;
                                    vitalADD.Respiration = -1;
                                    vitalADD.RespirationUnits = VitalData.RespirationUnits;
                                    vitalADD.A1C1 = -1;
                                    vitalADD.A1C1Units = string.IsNullOrEmpty(VitalData.A1C1Units) ? "%" : VitalData.A1C1Units;
                                    Vital vADDColored = evaluateVitalColors(vitalADD);

                                    uow.DbContext.Add(vADDColored);
                                    uow.DbContext.SaveChanges();
                                    vADD.Add(vADDColored);
                                }
                                #endregion
                            }
                        }

                        // A single BloodSugar is handled like a Glucose element, but its value,
                        // units and color come typed from the request. A TimeStamp before the year
                        // 1800, such as one left at its default, is replaced by CreatedDtTm before
                        // the window is built.
                        if (VitalData.BloodSugar != null)
                        {
                            #region gluose
                            //have to match up the estavge glucose.. level with the middle createtimestamp
                            if (VitalData.BloodSugar.TimeStamp.Year < 1800)
                                VitalData.BloodSugar.TimeStamp = VitalData.CreatedDtTm;
                            DateTime lowTimeStamp = VitalData.BloodSugar.TimeStamp.AddMinutes(-10);
                            DateTime highTimeStamp = VitalData.BloodSugar.TimeStamp.AddMinutes(10);

                            Vital over = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                       && (x.CreatedDt >= lowTimeStamp
                                       && x.CreatedDt <= highTimeStamp)
                                       && x.EstimatedAverageGlucose == -1)
                                       .ToList().LastOrDefault();
                            // A match fills the glucose slot of the existing row; otherwise a
                            // glucose-only row is created at the BloodSugar's time.
                            if (over != null)
                            {
                                over.EstimatedAverageGlucose = VitalData.BloodSugar.Value;
                                over.EstimatedAverageGlucoseUnits = VitalData.BloodSugar.Units;
                                over.Color_EstimatedAverageGlucose = VitalData.BloodSugar.Color;
                                Vital vColored = evaluateVitalColors(over);
                                uow.DbContext.SaveChanges();

                                if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                {
                                    vADD.Add(vColored);
                                }
                            }
                            else
                            {
                                //adding a vital because this is new.
                                Vital vitalADD = new Vital();
                                vitalADD.Patient = GetPatient(VitalData.patientID);
                                vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                vitalADD.EstimatedAverageGlucose = VitalData.BloodSugar.Value;
                                vitalADD.EstimatedAverageGlucoseUnits = VitalData.BloodSugar.Units;
                                vitalADD.CreatedDt = vitalADD.UpdatedDt = VitalData.BloodSugar.TimeStamp;
                                vitalADD.Color_EstimatedAverageGlucose = VitalData.BloodSugar.Color;
                                vitalADD.NIBPSYS = -1;
                                vitalADD.NIBPDIA = -1;
                                vitalADD.NIBPUnits = string.IsNullOrEmpty(VitalData.NIBPUnits) ? "mmHg" : VitalData.NIBPUnits;
                                vitalADD.PULS = -1;
                                vitalADD.PULSUnits = string.IsNullOrEmpty(VitalData.PULSUnits) ? "bpm" : VitalData.PULSUnits;
                                vitalADD.SPO2 = -1;
                                vitalADD.SPO2Units = "%";
                                vitalADD.PP = -1;
                                vitalADD.PPUnits = string.IsNullOrEmpty(VitalData.PPUnits) ? "bpm" : VitalData.PPUnits;
                                vitalADD.HR = -1;
                                vitalADD.HRUnits = string.IsNullOrEmpty(VitalData.HRUnits) ? "bpm" : VitalData.HRUnits;
                                vitalADD.WeightLBS = -1;
                                vitalADD.WeightKGS = -1;
                                vitalADD.TemperatureF = -1;
                                vitalADD.TemperatureC = -1;
                                vitalADD.Respiration = -1;
                                vitalADD.RespirationUnits = VitalData.RespirationUnits;
                                vitalADD.A1C1 = -1;
                                vitalADD.A1C1Units = string.IsNullOrEmpty(VitalData.A1C1Units) ? "%" : VitalData.A1C1Units;
                                Vital vADDColored = evaluateVitalColors(vitalADD);

                                uow.DbContext.Add(vADDColored);
                                uow.DbContext.SaveChanges();
                                vADD.Add(vADDColored);
                            }
                            #endregion
                        }

                        // Each BloodSugars entry is matched the same way using its own TimeStamp,
                        // with no year check. An entry left at the default minimum time therefore
                        // makes AddMinutes throw and the call return false.
                        if (VitalData.BloodSugars != null && VitalData.BloodSugars.Count > 0)
                        {
                            foreach (var BloodSugar in VitalData.BloodSugars)
                            {
                                #region gluose
                                //have to match up the estavge glucose.. level with the middle createtimestamp
                                DateTime lowTimeStamp = BloodSugar.TimeStamp.AddMinutes(-10);
                                DateTime highTimeStamp = BloodSugar.TimeStamp.AddMinutes(10);

                                Vital over = uow.DbContext.Vitals.Where(x => x.Patient.PatientID == VitalData.patientID
                                           && (x.CreatedDt >= lowTimeStamp
                                           && x.CreatedDt <= highTimeStamp)
                                           && x.EstimatedAverageGlucose == -1)
                                           .ToList().LastOrDefault();
                                if (over != null)
                                {
                                    over.EstimatedAverageGlucose = BloodSugar.Value;
                                    over.EstimatedAverageGlucoseUnits = BloodSugar.Units;
                                    over.Color_EstimatedAverageGlucose = BloodSugar.Color;
                                    Vital vColored = evaluateVitalColors(over);
                                    uow.DbContext.SaveChanges();

                                    if (!vADD.Any(x => x.VitalID == vColored.VitalID))
                                    {
                                        vADD.Add(vColored);
                                    }
                                }
                                else
                                {
                                    //adding a vital because this is new.
                                    Vital vitalADD = new Vital();
                                    vitalADD.Patient = GetPatient(VitalData.patientID);
                                    vitalADD.VitalDevice = GetVitalDevice(VitalData.vitalDeviceID);
                                    vitalADD.EstimatedAverageGlucose = BloodSugar.Value;
                                    vitalADD.EstimatedAverageGlucoseUnits = BloodSugar.Units;
                                    vitalADD.CreatedDt = vitalADD.UpdatedDt = BloodSugar.TimeStamp;
                                    vitalADD.Color_EstimatedAverageGlucose = BloodSugar.Color;
                                    vitalADD.NIBPSYS = -1;
                                    vitalADD.NIBPDIA = -1;
                                    vitalADD.NIBPUnits = string.IsNullOrEmpty(VitalData.NIBPUnits) ? "mmHg" : VitalData.NIBPUnits;
                                    vitalADD.PULS = -1;
                                    vitalADD.PULSUnits = string.IsNullOrEmpty(VitalData.PULSUnits) ? "bpm" : VitalData.PULSUnits;
                                    vitalADD.SPO2 = -1;
                                    vitalADD.SPO2Units = "%";
                                    vitalADD.PP = -1;
                                    vitalADD.PPUnits = string.IsNullOrEmpty(VitalData.PPUnits) ? "bpm" : VitalData.PPUnits;
                                    vitalADD.HR = -1;
                                    vitalADD.HRUnits = string.IsNullOrEmpty(VitalData.HRUnits) ? "bpm" : VitalData.HRUnits;
                                    vitalADD.WeightLBS = -1;
                                    vitalADD.WeightKGS = -1;
                                    vitalADD.TemperatureF = -1;
                                    vitalADD.TemperatureC = -1;
                                    vitalADD.Respiration = -1;
                                    vitalADD.RespirationUnits = VitalData.RespirationUnits;
                                    vitalADD.A1C1 = -1;
                                    vitalADD.A1C1Units = string.IsNullOrEmpty(VitalData.A1C1Units) ? "%" : VitalData.A1C1Units;
                                    Vital vADDColored = evaluateVitalColors(vitalADD);

                                    uow.DbContext.Add(vADDColored);
                                    uow.DbContext.SaveChanges();
                                    vADD.Add(vADDColored);
                                }
                                #endregion
                            }
                        }

                        foreach (Vital vital1 in vADD)
                        {
                            // Only rows with at least one measurement other than -1 are pushed and
                            // kept for the alert check. A glucose row whose TryParse gave 0 still
                            // passes, since 0 is not -1.
                            if (vital1.HR != -1 || vital1.NIBPDIA != -1 || vital1.NIBPSYS != -1 || vital1.PP != -1 || vital1.PULS != -1 || vital1.SPO2 != -1 || vital1.TemperatureF != -1 || vital1.TemperatureC != -1 || vital1.WeightLBS != -1 || vital1.WeightKGS != -1 || vital1.Respiration != -1 || vital1.A1C1 != -1 || vital1.EstimatedAverageGlucose != -1)
                            {
                                v.Add(vital1);

                                #region signalR
                                // The connections to notify are those whose FormGroup contains
                                // "VM_". The hub context and this list are fetched again for each
                                // vital.
                                IHubContext context = GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();
                                var connectionsToNotify = uow.DbContext.SigRConnections.Where(s => s.FormGroup.Contains("VM_")).ToList();

                                foreach (SigRConnection CON in connectionsToNotify)
                                {
                                    try
                                    {
                                        //below is the syntax needed in the FromGroup in the connection string
                                        //so right now searching the string for characters and numbers.  The characters tell us what id they are looking.
                                        //Root, Site, Patient   :-> i.e.- VM_Patient_123
                                        //MetaData has the bool if they want child sites notified.   :-> i.e.- _true
                                        var roovPath = Regex.Match(CON.FormGroup.Substring(3), ".+?(?=_)", RegexOptions.IgnoreCase).ToString();
                                        // A FormGroup with no digits makes int.Parse throw, and
                                        // the catch below skips only that connection.
                                        int VMID = int.Parse(Regex.Match(CON.FormGroup, @"\d+", RegexOptions.IgnoreCase).ToString());
                                        // childNotify is everything from the first "=" in
                                        // MetaData: "children=true" gives "=true", so notifyChild
                                        // is true. Any other text, or no "=", leaves it false. A
                                        // null MetaData makes Regex.Match throw, and the
                                        // connection is skipped.
                                        var childNotify = Regex.Match(CON.MetaData, "=.*", RegexOptions.IgnoreCase).ToString();
                                        bool notifyChild = false;
                                        if (!string.IsNullOrEmpty(childNotify))
                                        {
                                            notifyChild = childNotify.Substring(1) == "true";
                                        }

                                        // Roots other than Patient, Site and Root match no case
                                        // and receive nothing.
                                        switch (roovPath)
                                        {
                                            case("Patient"):
                                                {
                                                    // A patient watcher gets the row only for its own
                                                    // patient, and only if the connection's user may
                                                    // access that patient.
                                                    if (vital1.Patient.PatientID == VMID && Bus.UserHasAccessToPatient(CON.User, vital1.Patient))
                                                    {
                                                        relevantVitals vitals = new relevantVitals(vital1);
                                                        // addVitalsRow is called on that one client with the
                                                        // FormGroup it registered and a relevantVitals
                                                        // wrapper around the row.
                                                        context.Clients.Client(CON.ConnectionId).addVitalsRow(CON.FormGroup, vitals); //Selected patient vitals
                                                    }
                                                }
                                                break;
                                            case ("Site"):
                                                {
                                                    // The patient's site ID is read from the database. A
                                                    // direct match also requires the connection's user
                                                    // to have access to that site.
                                                    int patientSiteID = (from p in uow.DbContext.Patients where p.PatientID == vital1.Patient.PatientID select p.Site.SiteID).FirstOrDefault();

                                                    if (patientSiteID == VMID && Bus.UserHasAccessToSite(CON.User, vital1.Patient.Site))
                                                    {
                                                        //vital is in this site.
                                                        relevantVitals vitals = new relevantVitals(vital1);
                                                        context.Clients.Client(CON.ConnectionId).addVitalsRow(CON.FormGroup, vitals); //Grouped patient along with child sites.
                                                    }
                                                    else
                                                    {
                                                        // Without a direct match, a watcher that asked for
                                                        // child sites still gets the row when the patient's
                                                        // site is among the descendants of site VMID. Those
                                                        // descendants are what Bus.getSiteDescendents
                                                        // returns for the connection's user.
                                                        if (notifyChild)
                                                        {
                                                            Site site = uow.DbContext.Sites.Where(s => s.SiteID == VMID).FirstOrDefault();
                                                            IList<Site> allUserSites = Bus.getSiteDescendents(site, CON.User, false);
                                                            if (allUserSites.Any(ste => ste.SiteID == vital1.Patient.Site.SiteID))
                                                            {
                                                                relevantVitals vitals = new relevantVitals(vital1);
                                                                context.Clients.Client(CON.ConnectionId).addVitalsRow(CON.FormGroup, vitals); //Grouped patient along with child sites.
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            case("Root"):
                                                {
                                                    // A root watcher gets every row whose patient the
                                                    // connection's user may access.
                                                    if (Bus.UserHasAccessToPatient(CON.User, vital1.Patient))
                                                    {
                                                        relevantVitals vitals = new relevantVitals(vital1);
                                                        context.Clients.Client(CON.ConnectionId).addVitalsRow(CON.FormGroup, vitals);
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                    catch (Exception ex) { }
                                }
                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception escaping the stage above ends the call with false, and the
                    // alert check is skipped.
                    return false;
                }
                try
                {
                    // An alert is sent when any row in v has alertFactor above 0. The notification
                    // text and the patient come from the first row in v, which need not be the row
                    // that raised the alert. Failures here are swallowed, and the call still
                    // returns true.
                    bool foundAlert = false;
                    foreach (Vital vit in v)
                    {
                        if (vit.alertFactor > 0)
                        {
                            foundAlert = true;
                            break;
                        }
                    }
                    if (foundAlert)
                    {
                        string notification;
                        Vital vit1 = v.FirstOrDefault();
                        notification = GenerateVitalNotification(vit1);
                        sendVitalNotification(vit1.Patient, notification);
                    }
                }
                catch (Exception ex) { };
                return true;
            }
            else return false;
        }
    }
}
