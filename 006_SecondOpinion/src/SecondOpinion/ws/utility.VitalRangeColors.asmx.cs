/*
 * Exposes session-enabled web methods on the partial utility service for listing and assigning a
 * patient's security teams, logging a user in, issuing and resolving tokens, and grading a
 * vital-signs record. Most methods first call UserIsAuthenticated and then open a UnitOfWorkScope
 * whose DbContext supplies the entities they query or change. getDefaultVitalRanges builds a fresh
 * threshold set, and evaluateVitalColors merges it with the patient's own VitalRange, field by
 * field. evaluateVitalColors then writes a Green, Orange or Red color for each reading and a
 * summed alertFactor onto the same Vital object and returns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using MiteRen.DataModel;
using MiteRen.Dal;
using MiteRen.Bus;
using log4net;
using System.Web.Script.Serialization;
using LanraZo.Util;
using PayPal.Api;
using myLFLib;
using System.Web.UI;
using System.Web.Script.Services;
using PayPal;
using System.Data.Entity;

namespace SecondOpinion.ws
{
    public partial class utility : WebService
    {
        /// <summary>
        /// Returns the patient's security teams that the caller may see, or an empty list when the
        /// caller is not authenticated or the patient id matches no patient.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<GetPatientTeamsResponseClass> GetPatientTeams(GetPatientTeamsRequestClass request)
        {
            // Starts as an empty list, so every early exit still returns a non-null list.
            List<GetPatientTeamsResponseClass> result = new List<GetPatientTeamsResponseClass>();

            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    Patient patient = scope.DbContext.Patients.Where(x => x.PatientID == request.PatientId).FirstOrDefault();

                    if (patient != null)
                    {
                        // Keeps only groups flagged as security groups, so plain groups are never
                        // returned as teams.
                        List<Group> teams = patient.Groups.Where(x => x.IsSecurityGroup).ToList();

                        User currentUser = scope.DbContext.Users.Where(x => x.UserID == this.CurrentUser.UserID).FirstOrDefault();

                        // The caller's own security groups are read from RestrictedByGroups; they
                        // are used below to decide which non-public teams a researcher may see.
                        List<Group> currentUserTeams = currentUser.RestrictedByGroups.Where(x => x.IsSecurityGroup).ToList();

                        // A team is included if it is public, or if the current user is a
                        // researcher and the team is one of their own security groups; the match
                        // compares group references. For example, a non-public team that the
                        // caller belongs to is hidden unless IsResearcher is true.
                        List<GetPatientTeamsResponseClass> teamList = teams.Where(x => x.IsPublic == true || (this.CurrentUser.IsResearcher && currentUserTeams.Where(y => y == x).FirstOrDefault() != null)).Select(x => new GetPatientTeamsResponseClass(x)).ToList();

                        result = teamList;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds a patient directly to a security group; returns true when both exist, whether or
        /// not a new link was written, and false otherwise.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool AssociatePatientWithTeam(AssociatePatientWithTeamClassRequest request)
        {
            if (!UserIsAuthenticated())
            {
                return false;
            }

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // SingleOrDefault yields null when no patient matches and throws if more than one
                // row has the id.
                Patient patient = scope.DbContext.Patients.Where(x => x.PatientID == request.PatientId).SingleOrDefault();

                if (patient != null)
                {
                    // The group must be a security group with the requested id; a non-security
                    // group with that id is treated as not found.
                    Group group = scope.DbContext.Groups.Where(x => x.IsSecurityGroup && x.GroupID == request.TeamId)
                        .FirstOrDefault();

                    if (group != null)
                    {
                        // The link is added only when the patient is not already a direct member
                        // and the patient's site is not already in the group's PatientsOfSites.
                        // This keeps a repeated call from adding a duplicate and skips patients
                        // already linked through their site.
                        if (group.Patients.Where(x => x == patient).Any() == false && group.PatientsOfSites.Where(x => x == patient.Site).Any() == false)
                        {
                            group.Patients.Add(patient);
                            scope.DbContext.SaveChanges();
                        }

                        // True here means the patient is now linked to the team, either by this
                        // call, an earlier one, or its site.
                        return true;
                    }
                }
            }

            // Reached when the caller is not authenticated, the patient is missing, or no matching
            // security group exists.
            return false;
        }

        /// <summary>
        /// Tries every user that shares the requested username and logs in the first one whose
        /// password and site check pass; returns "true" on success and an empty string otherwise.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string loginUser(loginUserClassRequest request)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // The username is not assumed unique, so all matching users are loaded and tried
                // in turn.
                IList<User> userList = scope.DbContext.Users.Where(u => u.UserName == request.username).ToList();

                // A siteID of -1 matches no Site here and means "any site" in the patient lookup
                // below.
                Site site = scope.DbContext.Sites.Where(s => s.SiteID == request.siteID).FirstOrDefault();

                User foundUser = null;

                foreach (User user in userList)
                {
                    string hashedPassword = "";

                    if (user.Password != request.password || !String.IsNullOrEmpty(user.PasswordSalt))
                    {
                        //try to hash given password
                        hashedPassword = Util.CreateHashedPassword(user.PasswordSalt, request.password);

                        if (user.Password == hashedPassword)
                        {
                            // On a password match, the patient whose PatientUser is this user is
                            // preferred, limited to the requested site unless siteID is -1; its
                            // PatientUser becomes the logged-in user.
                            foundUser = scope.DbContext.Patients.Where(p => ((user.UserID == p.PatientUser.UserID) && ((request.siteID == -1) || (p.Site.SiteID == request.siteID)))).Select(p => p.PatientUser).FirstOrDefault();

                            // If no such patient exists, the user itself is accepted when there is
                            // no Site to check or Bus.UserHasAccessToSite allows it.
                            if ((foundUser == null) && (site == null || Bus.UserHasAccessToSite(user, site, true)))
                            {
                                foundUser = user;
                            }

                            // Stops at the first accepted user, so later users with the same name
                            // are never tried.
                            if (foundUser != null) break;
                        }
                    }
                    else
                    {
                        // Same site-aware patient lookup as in the hashed branch, applied when
                        // that branch is not taken.
                        foundUser = scope.DbContext.Patients.Where(p => ((user.UserID == p.PatientUser.UserID) && ((request.siteID == -1) || (p.Site.SiteID == request.siteID)))).Select(p => p.PatientUser).FirstOrDefault();

                        if ((foundUser == null) && (site == null || Bus.UserHasAccessToSite(user, site, true)))
                        {
                            foundUser = user;
                        }

                        if (foundUser != null) break;
                    }
                }

                if (foundUser != null)
                {
                    // Signs the user in under their full name and roles; the session UserID is
                    // stored next.
                    LoginUserWithRoles(foundUser.FirstName + " " + foundUser.LastName, foundUser.Roles, 0d, false);

                    // Other calls can read the signed-in user's id from the session under this
                    // key.
                    Session["UserID"] = foundUser.UserID;

                    return "true";
                }

                return "";
            }
        }

        /// <summary>
        /// Returns a token created by SOOEMRAPI for the current user's id, or an empty string for
        /// an unauthenticated caller.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string setToken()
        {
            if (UserIsAuthenticated())
            {
                return SOOEMRAPI.SOOEMRAPI.setToken(CurrentUser.UserID);
            }
            
            return "";
        }

        /// <summary>
        /// Resolves a token to the owning user through Bus.Dal.GetUserByValidToken.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public getTokenOwnerClassResponse getTokenOwner(String token)
        {
            getTokenOwnerClassResponse gtocr = new getTokenOwnerClassResponse();

            // Both fields start empty, so an unauthenticated caller or a token that matches no
            // user gets an object with empty strings rather than null.
            gtocr.Username = "";
            gtocr.Password = "";

            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope()) {
                    User user = Bus.Dal.GetUserByValidToken(token);

                    if (user != null)
                    {
                        gtocr.Username = user.OEMRUsername;
                        gtocr.Password = user.OEMRPassword;
                    }
                }
            }

            return gtocr;
        }

        /// <summary>
        /// Builds a new VitalRange on each call, so callers may change the returned object without
        /// affecting other calls. Each vital has four thresholds that rise from Low through Med_Low
        /// and Med_High to High.
        /// </summary>
        public VitalRange getDefaultVitalRanges()
        {
            // Weight thresholds are -1, meaning there is no fixed default; evaluateVitalColors
            // derives them from the measured weight instead.
            return new VitalRange()
            {
                /*HR*/
                HeartRate_Low = 50,
                HeartRate_Med_Low = 60,
                HeartRate_Med_High = 90,
                HeartRate_High = 110,

                /*SPO2*/
                SPO2_Low = 94,
                SPO2_Med_Low = 95,
                SPO2_Med_High = 97,
                SPO2_High = 200,

                /*NIBPSys*/
                NIBPSys_Low = 90,
                NIBPSys_Med_Low = 120,
                NIBPSys_Med_High = 130,
                NIBPSys_High = 140,

                /*NIBPDia*/
                NIBPDia_Low = 60,
                NIBPDia_Med_Low = 80,
                NIBPDia_Med_High = 85,
                NIBPDia_High = 90,

                /*TemperatureF*/
                TemperatureF_Low = 95.0,
                TemperatureF_Med_Low = 97.7,
                TemperatureF_Med_High = 99.5,
                TemperatureF_High = 100.5,

                /*TemperatureC*/
                TemperatureC_Low = 35.0,
                TemperatureC_Med_Low = 36.5,
                TemperatureC_Med_High = 37.5,
                TemperatureC_High = 38.0,

                /*A1C1*/
                A1C1_Low = 0,
                A1C1_Med_Low = 6,
                A1C1_Med_High = 7,
                A1C1_High = 830,

                /*EstimatedAverageGlucose*/
                EstimatedAverageGlucose_Low = 70,
                EstimatedAverageGlucose_Med_Low = 126,
                EstimatedAverageGlucose_Med_High = 174,
                EstimatedAverageGlucose_High = 183,

                /*WeightLBS*/
                WeightLBS_Low = -1,
                WeightLBS_Med_Low = -1,
                WeightLBS_Med_High = -1,
                WeightLBS_High = -1,

                /*WeightKGS*/
                WeightKGS_Low = -1,
                WeightKGS_Med_Low = -1,
                WeightKGS_Med_High = -1,
                WeightKGS_High = -1
                
            };
        }

        /// <summary>
        /// Colors each reading on the Vital as Green, Orange or Red against the patient's ranges
        /// with defaults as fallback, totals an alert score into alertFactor, saves the scope and
        /// returns the same Vital.
        /// </summary>
        public Vital evaluateVitalColors(Vital vitals)
        {
            using (var scope = new UnitOfWorkScope()) {

                // Red adds 2 and Orange adds 1; temperature and weight each count at most once
                // across their two units.
                int alertCount = 0;

                // A fresh defaults object is built here, so the weight block below can write into
                // it without touching other requests.
                var defaultsVitalsRanges = getDefaultVitalRanges();
                // When the patient has no VitalRange, vitalRanges is this same defaults object, so
                // later writes to defaultsVitalsRanges also show up through vitalRanges.
                var vitalRanges = vitals.Patient.VitalRange == null ? defaultsVitalsRanges : vitals.Patient.VitalRange;

                // Each threshold treats -1 as unset and falls back to the default on its own. For
                // example, a stored HeartRate_High of -1 becomes 110, while the other stored
                // heart-rate values are kept.
                int HeartRate_Low = vitalRanges.HeartRate_Low == -1 ? defaultsVitalsRanges.HeartRate_Low : vitalRanges.HeartRate_Low;
                int HeartRate_Med_Low = vitalRanges.HeartRate_Med_Low == -1 ? defaultsVitalsRanges.HeartRate_Med_Low : vitalRanges.HeartRate_Med_Low;
                int HeartRate_Med_High = vitalRanges.HeartRate_Med_High == -1 ? defaultsVitalsRanges.HeartRate_Med_High : vitalRanges.HeartRate_Med_High;
                int HeartRate_High = vitalRanges.HeartRate_High == -1 ? defaultsVitalsRanges.HeartRate_High : vitalRanges.HeartRate_High;

                int SPO2_Low = vitalRanges.SPO2_Low == -1 ? defaultsVitalsRanges.SPO2_Low : vitalRanges.SPO2_Low;
                int SPO2_Med_Low = vitalRanges.SPO2_Med_Low == -1 ? defaultsVitalsRanges.SPO2_Med_Low : vitalRanges.SPO2_Med_Low;
                int SPO2_Med_High = vitalRanges.SPO2_Med_High == -1 ? defaultsVitalsRanges.SPO2_Med_High : vitalRanges.SPO2_Med_High;
                int SPO2_High = vitalRanges.SPO2_High == -1 ? defaultsVitalsRanges.SPO2_High : vitalRanges.SPO2_High;

                int NIBPSys_Low = vitalRanges.NIBPSys_Low == -1 ? defaultsVitalsRanges.NIBPSys_Low : vitalRanges.NIBPSys_Low;
                int NIBPSys_Med_Low = vitalRanges.NIBPSys_Med_Low == -1 ? defaultsVitalsRanges.NIBPSys_Med_Low : vitalRanges.NIBPSys_Med_Low;
                int NIBPSys_Med_High = vitalRanges.NIBPSys_Med_High == -1 ? defaultsVitalsRanges.NIBPSys_Med_High : vitalRanges.NIBPSys_Med_High;
                int NIBPSys_High = vitalRanges.NIBPSys_High == -1 ? defaultsVitalsRanges.NIBPSys_High : vitalRanges.NIBPSys_High;

                int NIBPDia_Low = vitalRanges.NIBPDia_Low == -1 ? defaultsVitalsRanges.NIBPDia_Low : vitalRanges.NIBPDia_Low;
                int NIBPDia_Med_Low = vitalRanges.NIBPDia_Med_Low == -1 ? defaultsVitalsRanges.NIBPDia_Med_Low : vitalRanges.NIBPDia_Med_Low;
                int NIBPDia_Med_High = vitalRanges.NIBPDia_Med_High == -1 ? defaultsVitalsRanges.NIBPDia_Med_High : vitalRanges.NIBPDia_Med_High;
                int NIBPDia_High = vitalRanges.NIBPDia_High == -1 ? defaultsVitalsRanges.NIBPDia_High : vitalRanges.NIBPDia_High;

                // A1C1, temperature and glucose thresholds are read as doubles, so fractional
                // limits such as 97.7 are kept.
                double A1C1_Low = vitalRanges.A1C1_Low == -1 ? defaultsVitalsRanges.A1C1_Low : vitalRanges.A1C1_Low;
                double A1C1_Med_Low = vitalRanges.A1C1_Med_Low == -1 ? defaultsVitalsRanges.A1C1_Med_Low : vitalRanges.A1C1_Med_Low;
                double A1C1_Med_High = vitalRanges.A1C1_Med_High == -1 ? defaultsVitalsRanges.A1C1_Med_High : vitalRanges.A1C1_Med_High;
                double A1C1_High = vitalRanges.A1C1_High == -1 ? defaultsVitalsRanges.A1C1_High : vitalRanges.A1C1_High;

                double TemperatureF_Low = vitalRanges.TemperatureF_Low == -1 ? defaultsVitalsRanges.TemperatureF_Low : vitalRanges.TemperatureF_Low;
                double TemperatureF_Med_Low = vitalRanges.TemperatureF_Med_Low == -1 ? defaultsVitalsRanges.TemperatureF_Med_Low : vitalRanges.TemperatureF_Med_Low;
                double TemperatureF_Med_High = vitalRanges.TemperatureF_Med_High == -1 ? defaultsVitalsRanges.TemperatureF_Med_High : vitalRanges.TemperatureF_Med_High;
                double TemperatureF_High = vitalRanges.TemperatureF_High == -1 ? defaultsVitalsRanges.TemperatureF_High : vitalRanges.TemperatureF_High;

                double TemperatureC_Low = vitalRanges.TemperatureC_Low == -1 ? defaultsVitalsRanges.TemperatureC_Low : vitalRanges.TemperatureC_Low;
                double TemperatureC_Med_Low = vitalRanges.TemperatureC_Med_Low == -1 ? defaultsVitalsRanges.TemperatureC_Med_Low : vitalRanges.TemperatureC_Med_Low;
                double TemperatureC_Med_High = vitalRanges.TemperatureC_Med_High == -1 ? defaultsVitalsRanges.TemperatureC_Med_High : vitalRanges.TemperatureC_Med_High;
                double TemperatureC_High = vitalRanges.TemperatureC_High == -1 ? defaultsVitalsRanges.TemperatureC_High : vitalRanges.TemperatureC_High;

                double EstimatedAverageGlucose_Low = vitalRanges.EstimatedAverageGlucose_Low == -1 ? defaultsVitalsRanges.EstimatedAverageGlucose_Low : vitalRanges.EstimatedAverageGlucose_Low;
                double EstimatedAverageGlucose_Med_Low = vitalRanges.EstimatedAverageGlucose_Med_Low == -1 ? defaultsVitalsRanges.EstimatedAverageGlucose_Med_Low : vitalRanges.EstimatedAverageGlucose_Med_Low;
                double EstimatedAverageGlucose_Med_High = vitalRanges.EstimatedAverageGlucose_Med_High == -1 ? defaultsVitalsRanges.EstimatedAverageGlucose_Med_High : vitalRanges.EstimatedAverageGlucose_Med_High;
                double EstimatedAverageGlucose_High = vitalRanges.EstimatedAverageGlucose_High == -1 ? defaultsVitalsRanges.EstimatedAverageGlucose_High : vitalRanges.EstimatedAverageGlucose_High;


                // When the low weight threshold is unset and a weight was measured, a band around
                // the current weight is built into the defaults and also stored on the patient's
                // VitalRange.
                if (vitalRanges.WeightLBS_Low == -1 && vitals.WeightLBS != -1)
                {
                    // Creates the patient's VitalRange if missing so the computed weight band has
                    // somewhere to be stored.
                    if (vitals.Patient.VitalRange == null)
                    {
                        vitals.Patient.VitalRange = new VitalRange();
                    }
                    //lbs
                    List<double> newStuff_LBS = new List<double> { -10 };
                    // The pound band is ±10 with a half-step of 5. For a weight of 180 it yields
                    // Low 170, Med_Low 175, Med_High 185 and High 190, so 180 itself is Green.
                    defaultsVitalsRanges.WeightLBS_Low = vitals.WeightLBS + newStuff_LBS[0];
                    defaultsVitalsRanges.WeightLBS_Med_Low = vitals.WeightLBS + newStuff_LBS[0] / 2;
                    defaultsVitalsRanges.WeightLBS_Med_High = vitals.WeightLBS + Math.Abs(newStuff_LBS[0]) / 2;
                    defaultsVitalsRanges.WeightLBS_High = vitals.WeightLBS + Math.Abs(newStuff_LBS[0]);

                    vitals.Patient.VitalRange.WeightLBS_Low = defaultsVitalsRanges.WeightLBS_Low;
                    vitals.Patient.VitalRange.WeightLBS_Med_Low = defaultsVitalsRanges.WeightLBS_Med_Low;
                    vitals.Patient.VitalRange.WeightLBS_Med_High = defaultsVitalsRanges.WeightLBS_Med_High;
                    vitals.Patient.VitalRange.WeightLBS_High = defaultsVitalsRanges.WeightLBS_High;

                    //kg
                    List<double> newStuff_KGS = new List<double> { -4.53592 };
                    // The kilogram band uses 4.53592 with half-steps of 2.26796. For 80 kg it
                    // gives 75.46408, 77.73204, 82.26796 and 84.53592; it is built from WeightKGS
                    // even if only pounds were measured.
                    defaultsVitalsRanges.WeightKGS_Low = vitals.WeightKGS + newStuff_KGS[0];
                    defaultsVitalsRanges.WeightKGS_Med_Low = vitals.WeightKGS + newStuff_KGS[0] / 2;
                    defaultsVitalsRanges.WeightKGS_Med_High = vitals.WeightKGS + Math.Abs(newStuff_KGS[0]) / 2;
                    defaultsVitalsRanges.WeightKGS_High = vitals.WeightKGS + Math.Abs(newStuff_KGS[0]);


                    vitals.Patient.VitalRange.WeightKGS_Low = defaultsVitalsRanges.WeightKGS_Low;
                    vitals.Patient.VitalRange.WeightKGS_Med_Low = defaultsVitalsRanges.WeightKGS_Med_Low;
                    vitals.Patient.VitalRange.WeightKGS_Med_High = defaultsVitalsRanges.WeightKGS_Med_High;
                    vitals.Patient.VitalRange.WeightKGS_High = defaultsVitalsRanges.WeightKGS_High;

                }

                // Read after the band is built, so an unset stored weight range resolves to the
                // freshly computed band rather than -1.
                double WeightLBS_Low = vitalRanges.WeightLBS_Low == -1 ? defaultsVitalsRanges.WeightLBS_Low : vitalRanges.WeightLBS_Low;
                double WeightLBS_Med_Low = vitalRanges.WeightLBS_Med_Low == -1 ? defaultsVitalsRanges.WeightLBS_Med_Low : vitalRanges.WeightLBS_Med_Low;
                double WeightLBS_Med_High = vitalRanges.WeightLBS_Med_High == -1 ? defaultsVitalsRanges.WeightLBS_Med_High : vitalRanges.WeightLBS_Med_High;
                double WeightLBS_High = vitalRanges.WeightLBS_High == -1 ? defaultsVitalsRanges.WeightLBS_High : vitalRanges.WeightLBS_High;


                double WeightKGS_Low = vitalRanges.WeightKGS_Low == -1 ? defaultsVitalsRanges.WeightKGS_Low : vitalRanges.WeightKGS_Low;
                double WeightKGS_Med_Low = vitalRanges.WeightKGS_Med_Low == -1 ? defaultsVitalsRanges.WeightKGS_Med_Low : vitalRanges.WeightKGS_Med_Low;
                double WeightKGS_Med_High = vitalRanges.WeightKGS_Med_High == -1 ? defaultsVitalsRanges.WeightKGS_Med_High : vitalRanges.WeightKGS_Med_High;
                double WeightKGS_High = vitalRanges.WeightKGS_High == -1 ? defaultsVitalsRanges.WeightKGS_High : vitalRanges.WeightKGS_High;


                #region NON-DELETE

                // Green covers the inclusive Med_Low to Med_High band or a missing reading (-1);
                // Red is above High or below Low; anything else is Orange. With the defaults, HR
                // 75 is Green, 100 is Orange (+1) and 115 is Red (+2).
                if (vitals.HR >= HeartRate_Med_Low && vitals.HR <= HeartRate_Med_High || vitals.HR == -1)
                {
                    vitals.Color_HR = "Green";
                }

                else if (vitals.HR > HeartRate_High || vitals.HR < HeartRate_Low)
                {
                    vitals.Color_HR = "Red";
                    // Red outranks Orange because its test comes first; if the thresholds were not
                    // rising, a value could match no branch and keep its earlier color.
                    alertCount += 2;
                }

                else if (vitals.HR > HeartRate_Med_High || vitals.HR < HeartRate_Med_Low)
                {
                    vitals.Color_HR = "Orange";
                    alertCount += 1;
                }

                if (vitals.Respiration >= HeartRate_Med_Low && vitals.Respiration <= HeartRate_Med_High || vitals.Respiration == -1)
                {
                    vitals.Color_Respiration = "Green";
                }

                else if (vitals.Respiration > HeartRate_High || vitals.Respiration < HeartRate_Low)
                {
                    vitals.Color_Respiration = "Red";
                    alertCount += 2;
                }

                else if (vitals.Respiration > HeartRate_Med_High || vitals.Respiration < HeartRate_Med_Low)
                {
                    vitals.Color_Respiration = "Orange";
                    alertCount += 1;
                }

                if (vitals.PP >= HeartRate_Med_Low && vitals.PP <= HeartRate_Med_High || vitals.PP == -1)
                {
                    vitals.Color_PP = "Green";
                }

                else if (vitals.PP > HeartRate_High || vitals.PP < HeartRate_Low)
                {
                    vitals.Color_PP = "Red";
                    alertCount += 2;
                }

                else if (vitals.PP > HeartRate_Med_High || vitals.PP < HeartRate_Med_Low)
                {
                    vitals.Color_PP = "Orange";
                    alertCount += 1;
                }

                if (vitals.PULS >= HeartRate_Med_Low && vitals.PULS <= HeartRate_Med_High || vitals.PULS == -1)
                {
                    vitals.Color_PULS = "Green";
                }

                else if (vitals.PULS > HeartRate_High || vitals.PULS < HeartRate_Low)
                {
                    vitals.Color_PULS = "Red";
                    alertCount += 2;
                }

                else if (vitals.PULS > HeartRate_Med_High || vitals.PULS < HeartRate_Med_Low)
                {
                    vitals.Color_PULS = "Orange";
                    alertCount += 1;
                }

                // With the default SPO2 limits, 96 is Green, 94 or 98 is Orange, and only values
                // below 94 or above 200 are Red.
                if (vitals.SPO2 >= SPO2_Med_Low && vitals.SPO2 <= SPO2_Med_High || vitals.SPO2 == -1)
                {
                    vitals.Color_SPO2 = "Green";
                }

                else if (vitals.SPO2 > SPO2_High || vitals.SPO2 < SPO2_Low)
                {
                    vitals.Color_SPO2 = "Red";
                    alertCount += 2;
                }

                else if (vitals.SPO2 > SPO2_Med_High || vitals.SPO2 < SPO2_Med_Low)
                {
                    vitals.Color_SPO2 = "Orange";
                    alertCount += 1;
                }

                // Systolic and diastolic pressure are each graded against their own four
                // thresholds and add to the score independently.
                if (vitals.NIBPSYS >= NIBPSys_Med_Low && vitals.NIBPSYS <= NIBPSys_Med_High || vitals.NIBPSYS == -1)
                {
                    vitals.Color_NIBPSYS = "Green";
                }

                else if (vitals.NIBPSYS > NIBPSys_High || vitals.NIBPSYS < NIBPSys_Low)
                {
                    vitals.Color_NIBPSYS = "Red";
                    alertCount += 2;
                }

                else if (vitals.NIBPSYS > NIBPSys_Med_High || vitals.NIBPSYS < NIBPSys_Med_Low)
                {
                    vitals.Color_NIBPSYS = "Orange";
                    alertCount += 1;
                }

                if (vitals.NIBPDIA >= NIBPDia_Med_Low && vitals.NIBPDIA <= NIBPDia_Med_High || vitals.NIBPDIA == -1)
                {
                    vitals.Color_NIBPDIA = "Green";
                }

                else if (vitals.NIBPDIA > NIBPDia_High || vitals.NIBPDIA < NIBPDia_Low)
                {
                    vitals.Color_NIBPDIA = "Red";
                    alertCount += 2;
                }

                else if (vitals.NIBPDIA > NIBPDia_Med_High || vitals.NIBPDIA < NIBPDia_Med_Low)
                {
                    vitals.Color_NIBPDIA = "Orange";
                    alertCount += 1;
                }
                //if its red on f or c tempurature the count will only go up one
                int dualTempAlertCount = alertCount;

                // The score is snapshotted in dualTempAlertCount just before Fahrenheit is graded,
                // so the Celsius check can tell whether Fahrenheit already added points.
                if (vitals.TemperatureF >= TemperatureF_Med_Low && vitals.TemperatureF <= TemperatureF_Med_High || vitals.TemperatureF == -1)
                {
                    vitals.Color_TemperatureF = "Green";
                }

                else if (vitals.TemperatureF > TemperatureF_High || vitals.TemperatureF < TemperatureF_Low)
                {
                    vitals.Color_TemperatureF = "Red";
                    alertCount += 2;
                }

                else if (vitals.TemperatureF > TemperatureF_Med_High || vitals.TemperatureF < TemperatureF_Med_Low)
                {
                    vitals.Color_TemperatureF = "Orange";
                    alertCount += 1;
                }

                if (vitals.TemperatureC >= TemperatureC_Med_Low && vitals.TemperatureC <= TemperatureC_Med_High || vitals.TemperatureC == -1)
                {
                    vitals.Color_TemperatureC = "Green";
                }

                else if (vitals.TemperatureC > TemperatureC_High || vitals.TemperatureC < TemperatureC_Low)
                {
                    vitals.Color_TemperatureC = "Red";
                    // Celsius adds points only if Fahrenheit added none. For example, F 101 (Red,
                    // +2) with C 38.3 (Red) gives +2 in total, while F missing (-1, Green) with C
                    // 38.3 gives +2 from Celsius.
                    if (dualTempAlertCount == alertCount)
                    {
                        alertCount += 2;
                    }
                }

                else if (vitals.TemperatureC > TemperatureC_Med_High || vitals.TemperatureC < TemperatureC_Med_Low)
                {
                    vitals.Color_TemperatureC = "Orange";
                    if (dualTempAlertCount == alertCount)
                    {
                        alertCount += 1;
                    }//if its red for one and orange for the other it will still only cout as one
                }

                // A1C1 and estimated glucose use the same three-way test and always add their own
                // points.
                if (vitals.A1C1 >= A1C1_Med_Low && vitals.A1C1 <= A1C1_Med_High || vitals.A1C1 == -1)
                {
                    vitals.Color_A1C1 = "Green";
                }

                else if (vitals.A1C1 > A1C1_High || vitals.A1C1 < A1C1_Low)
                {
                    vitals.Color_A1C1 = "Red";
                    alertCount += 2;
                }

                else if (vitals.A1C1 > A1C1_Med_High || vitals.A1C1 < A1C1_Med_Low)
                {
                    vitals.Color_A1C1 = "Orange";
                    alertCount += 1;
                }

                if (vitals.EstimatedAverageGlucose >= EstimatedAverageGlucose_Med_Low && vitals.EstimatedAverageGlucose <= EstimatedAverageGlucose_Med_High || vitals.EstimatedAverageGlucose == -1)
                {
                    vitals.Color_EstimatedAverageGlucose = "Green";
                }

                else if (vitals.EstimatedAverageGlucose > EstimatedAverageGlucose_High || vitals.EstimatedAverageGlucose < EstimatedAverageGlucose_Low)
                {
                    vitals.Color_EstimatedAverageGlucose = "Red";
                    alertCount += 2;
                }

                else if (vitals.EstimatedAverageGlucose > EstimatedAverageGlucose_Med_High || vitals.EstimatedAverageGlucose < EstimatedAverageGlucose_Med_Low)
                {
                    vitals.Color_EstimatedAverageGlucose = "Orange";
                    alertCount += 1;
                }

                // The snapshot is taken again before weight, so the kilogram reading counts only
                // when the pound reading added nothing.
                dualTempAlertCount = alertCount;
                if (vitals.WeightLBS >= WeightLBS_Med_Low && vitals.WeightLBS <= WeightLBS_Med_High || vitals.WeightLBS == -1)
                {
                    vitals.Color_WeightLBS = "Green";
                }

                else if (vitals.WeightLBS > WeightLBS_High || vitals.WeightLBS < WeightLBS_Low)
                {
                    vitals.Color_WeightLBS = "Red";
                    alertCount += 2;
                }

                else if (vitals.WeightLBS > WeightLBS_Med_High || vitals.WeightLBS < WeightLBS_Med_Low)
                {
                    vitals.Color_WeightLBS = "Orange";
                    alertCount += 1;
                }

                // A missing kilogram reading (-1) is Green and adds nothing, even when a kilogram
                // band was built from it above.
                if (vitals.WeightKGS >= WeightKGS_Med_Low && vitals.WeightKGS <= WeightKGS_Med_High || vitals.WeightKGS == -1)
                {
                    vitals.Color_WeightKGS = "Green";
                }

                else if (vitals.WeightKGS > WeightKGS_High || vitals.WeightKGS < WeightKGS_Low)
                {
                    vitals.Color_WeightKGS = "Red";
                    // As with temperature, a Red or Orange kilogram weight adds points only when
                    // the pound weight added none.
                    if (dualTempAlertCount == alertCount)
                    {
                        alertCount += 2;
                    }
                }

                else if (vitals.WeightKGS > WeightKGS_Med_High || vitals.WeightKGS < WeightKGS_Med_Low)
                {
                    
                    vitals.Color_WeightKGS = "Orange";
                    if (dualTempAlertCount == alertCount)
                    {
                        alertCount += 1;
                    }
                }
                #endregion

                // The total can be read as a severity score; for example, one Red and two Orange
                // readings give 4.
                vitals.alertFactor = alertCount;
                // Commits the scope, which may include the weight band written to the patient's
                // VitalRange above.
                scope.SaveChanges();
            }
            // Returns the same Vital instance it was given, now carrying the colors and
            // alertFactor.
            return vitals;
        }
    }
}
