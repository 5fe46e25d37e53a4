/*
 * Serves specialist lists for a site tree, the alerts the signed-in user may see, and saving and
 * loading of the sleep witness questionnaire and sleep record forms. Each save method takes one of
 * two paths. A DocumentID of 0 or less creates a Document through CreateDocument, then the form
 * entity, copies the answers, commits and writes a "Create" audit entry. Otherwise it loads the
 * form by its document id, checks patient access, adjusts the draft state, copies the answers,
 * commits and writes an "Update" audit entry. Both save paths then send the draft-form
 * notifications. Questionnaire behaviours move between the request and the entity as a list of
 * named entries, resolved against entity properties by reflection on save and built by hand on
 * load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.IO;
using System.Web.Configuration;


using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using SecondOpinion.Bus;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanraZo.Util;
using System.Web.Mail;
using System.IO.Compression;

using System.Xml.Linq;
using System.Xml.XPath;

using System.Data.Entity;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Reflection;
using System.Security;
using System.Web.Script.Serialization;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Walks the resource tree depth first. For r it finds the site whose Name equals r.title
        /// ignoring case, queries the users flagged Specialist who belong to that site, and maps
        /// each to a ResourceInfo; user 42 named Jane Doe becomes id "s42", title "Jane Doe", type
        /// "Specialist". Each child then gets its own specialists inserted at the front of its
        /// children. r's own specialists are only returned, so the caller must insert them. If no
        /// site matches, the result is an empty list, but the children are still processed.
        /// </summary>
        private List<ResourceInfo> getSiteSpecialists(ResourceInfo r, IEnumerable<Site> allUserSites)
        {
            List<ResourceInfo> outputList = new List<ResourceInfo>();

            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                // ToUpper on both sides makes the name match case-insensitive; if several sites
                // share a name, the first one wins.
                Site sArray = allUserSites.Where(s => (s.Name.ToUpper() == r.title.ToUpper())).FirstOrDefault();

                if (sArray != null)
                {
                    // The query is deferred and runs at the ToList below, while the scope is still
                    // open.
                    var specialistusers = from u in uow.DbContext.Users
                                         where u.Specialist == true && u.Sites.Any(s => s.SiteID == sArray.SiteID)
                                         select u;

                    List<User> qSpecialists = specialistusers.ToList<User>();

                    // The "s" prefix keeps specialist ids apart from other resource ids in the
                    // same tree.
                    outputList = qSpecialists.Select(u => new ResourceInfo { id = "s" + u.UserID, title = u.FirstName + " " + u.LastName, type = "Specialist" }).ToList<ResourceInfo>();
                }
            }

            // iterate over children and insert specialists first if any
            foreach (ResourceInfo sr in r.children)
            {
                // Each recursive call opens its own scope and descends into the child's children
                // before returning, so every level of the tree gets its specialists prepended.
                sr.children.InsertRange(0, getSiteSpecialists(sr, allUserSites));
            }

            return outputList;
        }

        #region takeCare of Alerts
        // for alerts

        [WebMethod(EnableSession = true)]
        public List<UserAlertsResponseClass> GetUserAlerts()
        {
            // An empty list is returned when nobody is signed in.
            List<UserAlertsResponseClass> olist = new List<UserAlertsResponseClass>();

            if(CurrentUser != null)
            {
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {

                    // One timestamp is used for both the start and end tests, so they compare
                    // against the same instant; an alert ending 1900-01-01 passes the year test
                    // and stays listed from its start date onward.
                    DateTime now = DateTime.Now;
                    //  get the templates that start are with AlertStartDate before or equal to today and
                    //  have an AlertEndDate that is either in or before the year 1950
                    //  or after or equal to today.
                    // get the alerts
                    var allAlerts = (from x in uow.DbContext.Templates
                                where x.Type == "Alert" && (x.AlertStartDate <= now) &&
                                (
                                    (x.AlertEndDate.Year <= 1950) || (x.AlertEndDate >= now)
                                )
                                select x).ToList<Template>();

                    // The access check is a method call, so it runs in memory over the loaded
                    // templates; it is evaluated lazily by the ToList on the next line, still
                    // inside the scope.
                    var allowedAlerts = allAlerts.Where(x => Bus.UserHasAccessToTemplate(CurrentUser, x));
                    olist = allowedAlerts.Select(x => new UserAlertsResponseClass(x, CurrentUser.UserID)).ToList<UserAlertsResponseClass>();
                    
                }
            }

            return olist;
        }

        #endregion

        #region formSleepWitnessQ

        /// <summary>
        /// Returns the new or existing SleepWitnessQID. An update the current user may not make
        /// returns -1 and saves nothing. The client later passes this id to LoadSleepWitnessQ.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public int SaveSleepWitnessQ(SleepWitnessQClass request)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SleepWitnessQ swq = null;

                if (request.DocumentID <= 0)      // 0 or lower means it is new so create a document first then the SleepWitnessQ
                {
                    // An id of 0 or less skips the lookup; an id with no matching row also yields
                    // null through FirstOrDefault.
                    Referral referral = (request.ReferralID <= 0) ? null : unitOfWork.DbContext.Referrals.Where((x => x.ReferralID == request.ReferralID)).FirstOrDefault();
                    Patient patient = (request.PatientID <= 0) ? null : unitOfWork.DbContext.Patients.Where((x => x.PatientID == request.PatientID)).FirstOrDefault();

                    // The parent id type is "Referral" when a referral was found and "Patient"
                    // otherwise; CreateDocument uses it together with the GUID to pick the
                    // document type.
                    Document d = CreateDocument(unitOfWork, "9411bcf9-a626-4c2a-a1f1-95c28cd3c269", string.Empty, referral, patient, ((referral == null) ? "Patient" : "Referral"));     // single Sleep Witness Questionnaire

                    swq = unitOfWork.DbContext.Create<SleepWitnessQ>();
                    // The document must be attached before the answers are copied, because each
                    // behaviour copied in SaveSleepWitnessQControls is linked to swq.Document.
                    swq.Document = d;
                    swq.Locked = false;
                    // A new document takes its draft flag straight from the request, and its
                    // DraftDtTm is always stamped, whatever the user's role.
                    swq.Document.isDraft = request.IsDraft;

                    swq.Document.DraftDtTm = DateTime.Now;

                    SaveSleepWitnessQControls(swq, request, unitOfWork);

                    unitOfWork.DbContext.Add<SleepWitnessQ>(swq);
                    // The commit comes before the audit entry so that the audit records the
                    // SleepWitnessQID produced by the save.
                    unitOfWork.DbContext.SaveChanges();

                    // The site fields are read through the document's patient, so this path
                    // expects a patient to be present; a missing referral is recorded as 0 and "".
                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Create",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = swq.Document.Patient.Site.SiteID,
                        SiteName = swq.Document.Patient.Site.Name,
                        PatientID = swq.Document.Patient.PatientID,
                        PatientVisibleID = swq.Document.Patient.VisibleID,
                        ReferralID = (swq.Document.Referral == null) ? 0 : swq.Document.Referral.ReferralID,
                        ReferralVisibleID = (swq.Document.Referral == null) ? "" : swq.Document.Referral.SecondaryID,
                        ObjectType = "Sleep Witness Questionnaire",
                        ObjectID = swq.SleepWitnessQID,
                        ObjectAddtnl = ""
                    });
                }
                else    //Don't need to update patient or referral just the other fields
                {

                    // Existing questionnaires are found by their document id, not by
                    // SleepWitnessQID.
                    swq = unitOfWork.DbContext.SleepWitnessQs.Where(x => x.Document.DocumentID == request.DocumentID).FirstOrDefault();
                    User CU = CurrentUser;
                    // The access check uses the questionnaire's patient; on failure the method
                    // returns before any field changes.
                    if (CU == null || !Bus.UserHasAccessToPatient(CU, swq.Document.Patient))
                    {
                        return -1;
                    }

                    // Only a final document going back to draft is changed here: its flag is set,
                    // and DraftDtTm is restamped unless the user has the "patientuser" role. A
                    // draft saved again as a draft keeps its original DraftDtTm. For example, a
                    // patient user reopening a final form sets isDraft true but leaves the old
                    // DraftDtTm.
                    if (request.IsDraft)
                    {
                        if (!swq.Document.isDraft)
                        {
                            swq.Document.isDraft = true;
                            if (CurrentUser.Roles != "patientuser")
                            {
                                swq.Document.DraftDtTm = DateTime.Now;
                            }
                        }
                    }
                    else      // save as final
                    {
                        // Any request that is not a draft marks the document final, whatever its
                        // previous state.
                        swq.Document.isDraft = false;
                    }

                    SaveSleepWitnessQControls(swq, request, unitOfWork);

                    // Only the update path touches UpdatedDt; on create it is set by
                    // CreateDocument.
                    swq.Document.UpdatedDt = DateTime.Now;

                    unitOfWork.DbContext.SaveChanges();

                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Update",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = swq.Document.Patient.Site.SiteID,
                        SiteName = swq.Document.Patient.Site.Name,
                        PatientID = swq.Document.Patient.PatientID,
                        PatientVisibleID = swq.Document.Patient.VisibleID,
                        ReferralID = (swq.Document.Referral == null) ? 0 : swq.Document.Referral.ReferralID,
                        ReferralVisibleID = (swq.Document.Referral == null) ? "" : swq.Document.Referral.SecondaryID,
                        ObjectType = "Sleep Witness Questionnaire",
                        ObjectID = swq.SleepWitnessQID,
                        ObjectAddtnl = ""
                    });
                }

                // Both paths reach these calls with the saved document: coordinator and author
                // notifications are sent first, then the patient notification.
                SendCoordinatorAndAuthorNotificationsForDrafableForm(swq.Document, unitOfWork, CurrentUser, Bus);
                SendPatientNotificationForDraftableForm(swq.Document, unitOfWork, Bus, CurrentUser);

                return swq.SleepWitnessQID;
            }
        }

        /// <summary>
        /// Copies every scalar answer from the request onto the entity, then applies the behaviour
        /// list. A checked entry adds or updates that behaviour, and an unchecked entry removes it.
        /// Behaviours absent from the request list are left as they are. Nothing is committed here;
        /// the caller's SaveChanges persists the changes.
        /// </summary>
        private void SaveSleepWitnessQControls(SleepWitnessQ swq, SleepWitnessQClass request, UnitOfWorkScope unitOfWork)
        {

            swq.ObservedSleep = request.ObservedSleep;
            swq.SWBack = request.SWBack;
            swq.SWSide = request.SWSide;
            swq.SWAlcohol = request.SWAlcohol;
            swq.SWFatigue = request.SWFatigue;
            swq.FSDaytime = request.FSDaytime;
            swq.FSExplain = request.FSExplain;

            swq.SleepPills = request.SleepPills;
            swq.SleepPillsPerWeek = request.SleepPillsPerWeek;
            swq.SleepPillsProblem = request.SleepPillsProblem;
            swq.SleepPillsProblemComment = request.SleepPillsProblemComment;
            
            swq.Alcohol = request.Alcohol;
            swq.AlcoholConsumption = request.AlcoholConsumption;
            swq.AlcoholBeforeBed = request.AlcoholBeforeBed;
            swq.AlcoholProb = request.AlcoholProb;

            swq.Drugs = request.Drugs;
            swq.ShareUnderstanding = request.ShareUnderstanding;
            swq.Comments = request.Comments;
            swq.BEHOther = request.BEHOther;

            // Each entry's Name must be the name of a SleepWitnessQ property holding a
            // SleepWitnessQBehaviorChar, for example "BEHGrindTeeth".
            foreach (var b in request.Behaviors)
            {
                if (b.IsChecked)
                {
                    AddOrUpdateBehaviorToSleepWitnessQ(swq, b);
                }
                else
                {
                    RemoveBehaviorFromSleepWitnessQ(swq, b, unitOfWork);
                }
            }

        }

        /// <summary>
        /// Resolves the property named by b.Name through reflection. If it already holds a
        /// behaviour, that object is reused and edited in place; otherwise a new one is created and
        /// assigned. The three characteristics are then copied onto it. For example, Name
        /// "BEHChoking" with IsSevere true ends with swq.BEHChoking.IsSevere set to true.
        /// </summary>
        private void AddOrUpdateBehaviorToSleepWitnessQ(SleepWitnessQ swq, SleepWitnessQClass.SleepWitnessQBehavior b)
        {
            Type type = swq.GetType();
            PropertyInfo prop = type.GetProperty(b.Name); //eg. "BEHBedWetting"
            object sleepWitnessQBehavior = prop.GetValue(swq, null);

            SleepWitnessQBehaviorChar behavior = null;
            if (sleepWitnessQBehavior != null)
                behavior = sleepWitnessQBehavior as SleepWitnessQBehaviorChar;

            // A new behaviour is created when the property was empty, or when its value was not a
            // SleepWitnessQBehaviorChar.
            if (behavior == null)
            {
                behavior = new SleepWitnessQBehaviorChar();
                prop.SetValue(swq, behavior, null);
            }

            // For a checked entry, b.Characteristics must be supplied, since its members are read
            // without a check.
            behavior.IsSevere = b.Characteristics.IsSevere;
            behavior.HowOften = b.Characteristics.HowOften;
            behavior.Times = b.Characteristics.Times;

            // Ties the behaviour to the same document as the questionnaire it hangs from.
            behavior.document = swq.Document;

        }

        /// <summary>
        /// Removes a behaviour by looking up its property by name and, if the property holds a
        /// value, asking the context to delete it. An unchecked behaviour that was never stored is
        /// a no-op. The deletion takes effect at the caller's SaveChanges.
        /// </summary>
        private void RemoveBehaviorFromSleepWitnessQ(SleepWitnessQ swq, SleepWitnessQClass.SleepWitnessQBehavior b, UnitOfWorkScope unitOfWork)
        {
            Type type = swq.GetType();
            PropertyInfo prop = type.GetProperty(b.Name);  //eg. "BEHBedWetting"
            object sleepWitnessQBehavior = prop.GetValue(swq, null);
            
            SleepWitnessQBehaviorChar behavior = null;
            if (sleepWitnessQBehavior != null)
            {
                behavior = sleepWitnessQBehavior as SleepWitnessQBehaviorChar;
                unitOfWork.DbContext.Remove(behavior);
            }
        }

        /// <summary>
        /// Loads by SleepWitnessQID and returns the answers in the same shape SaveSleepWitnessQ
        /// accepts. Null is returned when nobody is signed in or the user lacks access to the
        /// patient.
        /// </summary>
        [WebMethod(EnableSession = true)]   // loading requires a 'session'
        public SleepWitnessQClass LoadSleepWitnessQ(int Id)
        {
            SleepWitnessQClass request = null;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SleepWitnessQ SWQ = unitOfWork.DbContext.SleepWitnessQs.Where(x => x.SleepWitnessQID == Id).FirstOrDefault();
                User CU = CurrentUser;
                if (CU == null || !Bus.UserHasAccessToPatient(CU, SWQ.Document.Patient))
                {
                    return request;
                }

                // The result object is created only after the access check, so a refused caller
                // receives null rather than an empty form.
                request = new SleepWitnessQClass();

                request.ObservedSleep = SWQ.ObservedSleep;
                request.SWBack = SWQ.SWBack;
                request.SWSide = SWQ.SWSide;
                request.SWAlcohol = SWQ.SWAlcohol;
                request.SWFatigue = SWQ.SWFatigue;
                request.FSDaytime = SWQ.FSDaytime;
                request.FSExplain = SWQ.FSExplain;

                request.SleepPills = SWQ.SleepPills;
                request.SleepPillsPerWeek = SWQ.SleepPillsPerWeek;
                request.SleepPillsProblem = SWQ.SleepPillsProblem;
                request.SleepPillsProblemComment = SWQ.SleepPillsProblemComment;
                
                request.Alcohol = SWQ.Alcohol;
                request.AlcoholConsumption = SWQ.AlcoholConsumption;
                request.AlcoholBeforeBed = SWQ.AlcoholBeforeBed;
                request.AlcoholProb = SWQ.AlcoholProb;

                request.Drugs = SWQ.Drugs;
                request.ShareUnderstanding = SWQ.ShareUnderstanding;
                request.Comments = SWQ.Comments;
                request.BEHOther = SWQ.BEHOther;

                // One entry is built for each of the fifteen behaviour properties. Each Name
                // equals the property name, so the list can be posted back unchanged and resolved
                // by the reflection in AddOrUpdateBehaviorToSleepWitnessQ.
                request.Behaviors = new List<SleepWitnessQClass.SleepWitnessQBehavior>();

                // A stored behaviour gives IsChecked true with its characteristics. An empty
                // property gives IsChecked false and null Characteristics; saving that back
                // removes nothing, because the property is empty.
                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHBedWetting",
                    IsChecked = !(SWQ.BEHBedWetting == null),
                    Characteristics = (SWQ.BEHBedWetting == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHBedWetting.IsSevere,
                            HowOften = SWQ.BEHBedWetting.HowOften,
                            Times = SWQ.BEHBedWetting.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHBiteTongue",
                    IsChecked = !(SWQ.BEHBiteTongue == null),
                    Characteristics = (SWQ.BEHBiteTongue == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHBiteTongue.IsSevere,
                            HowOften = SWQ.BEHBiteTongue.HowOften,
                            Times = SWQ.BEHBiteTongue.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHChoking",
                    IsChecked = !(SWQ.BEHChoking == null),
                    Characteristics = (SWQ.BEHChoking == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHChoking.IsSevere,
                            HowOften = SWQ.BEHChoking.HowOften,
                            Times = SWQ.BEHChoking.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHGetOutOfBedNotAwake",
                    IsChecked = !(SWQ.BEHGetOutOfBedNotAwake == null),
                    Characteristics = (SWQ.BEHGetOutOfBedNotAwake == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHGetOutOfBedNotAwake.IsSevere,
                            HowOften = SWQ.BEHGetOutOfBedNotAwake.HowOften,
                            Times = SWQ.BEHGetOutOfBedNotAwake.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHGrindTeeth",
                    IsChecked = !(SWQ.BEHGrindTeeth == null),
                    Characteristics = (SWQ.BEHGrindTeeth == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHGrindTeeth.IsSevere,
                            HowOften = SWQ.BEHGrindTeeth.HowOften,
                            Times = SWQ.BEHGrindTeeth.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHHeadRockOrBang",
                    IsChecked = !(SWQ.BEHHeadRockOrBang == null),
                    Characteristics = (SWQ.BEHHeadRockOrBang == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHHeadRockOrBang.IsSevere,
                            HowOften = SWQ.BEHHeadRockOrBang.HowOften,
                            Times = SWQ.BEHHeadRockOrBang.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHLightSnore",
                    IsChecked = !(SWQ.BEHLightSnore == null),
                    Characteristics = (SWQ.BEHLightSnore == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHLightSnore.IsSevere,
                            HowOften = SWQ.BEHLightSnore.HowOften,
                            Times = SWQ.BEHLightSnore.Times
                        })
                });

                // The Name string must stay spelled exactly as the entity property, or the
                // reflection lookup on save finds no property.
                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHLoudSnors",
                    IsChecked = !(SWQ.BEHLoudSnors == null),
                    Characteristics = (SWQ.BEHLoudSnors == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHLoudSnors.IsSevere,
                            HowOften = SWQ.BEHLoudSnors.HowOften,
                            Times = SWQ.BEHLoudSnors.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHOccLoudSnorts",
                    IsChecked = !(SWQ.BEHOccLoudSnorts == null),
                    Characteristics = (SWQ.BEHOccLoudSnorts == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHOccLoudSnorts.IsSevere,
                            HowOften = SWQ.BEHOccLoudSnorts.HowOften,
                            Times = SWQ.BEHOccLoudSnorts.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHPauseInBreath",
                    IsChecked = !(SWQ.BEHPauseInBreath == null),
                    Characteristics = (SWQ.BEHPauseInBreath == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHPauseInBreath.IsSevere,
                            HowOften = SWQ.BEHPauseInBreath.HowOften,
                            Times = SWQ.BEHPauseInBreath.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHRigidOrShake",
                    IsChecked = !(SWQ.BEHRigidOrShake == null),
                    Characteristics = (SWQ.BEHRigidOrShake == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHRigidOrShake.IsSevere,
                            HowOften = SWQ.BEHRigidOrShake.HowOften,
                            Times = SWQ.BEHRigidOrShake.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHSitUpNotAwake",
                    IsChecked = !(SWQ.BEHSitUpNotAwake == null),
                    Characteristics = (SWQ.BEHSitUpNotAwake == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHSitUpNotAwake.IsSevere,
                            HowOften = SWQ.BEHSitUpNotAwake.HowOften,
                            Times = SWQ.BEHSitUpNotAwake.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHSleepTalk",
                    IsChecked = !(SWQ.BEHSleepTalk == null),
                    Characteristics = (SWQ.BEHSleepTalk == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHSleepTalk.IsSevere,
                            HowOften = SWQ.BEHSleepTalk.HowOften,
                            Times = SWQ.BEHSleepTalk.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHTwitchOrKickLeg",
                    IsChecked = !(SWQ.BEHTwitchOrKickLeg == null),
                    Characteristics = (SWQ.BEHTwitchOrKickLeg == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHTwitchOrKickLeg.IsSevere,
                            HowOften = SWQ.BEHTwitchOrKickLeg.HowOften,
                            Times = SWQ.BEHTwitchOrKickLeg.Times
                        })
                });

                request.Behaviors.Add(new SleepWitnessQClass.SleepWitnessQBehavior
                {
                    Name = "BEHWakeWithPain",
                    IsChecked = !(SWQ.BEHWakeWithPain == null),
                    Characteristics = (SWQ.BEHWakeWithPain == null ? null :
                        new SleepWitnessQClass.SleepWitnessQBehavior.Characteristic
                        {
                            IsSevere = SWQ.BEHWakeWithPain.IsSevere,
                            HowOften = SWQ.BEHWakeWithPain.HowOften,
                            Times = SWQ.BEHWakeWithPain.Times
                        })
                });

            }
            // This is null when access was refused and the filled form otherwise.
            return request;
        }

        /// <summary>
        /// Builds a Document for the current user and adds it to the context without committing;
        /// the caller's SaveChanges persists it along with the form. The type is looked up by GUID
        /// and parent id type, and the lookup must return a type because its Name is read at once.
        /// The file name and description both take the type name.
        /// </summary>
        private Document CreateDocument(UnitOfWorkScope unitOfWork, string documentTypeGUID, string tags, Referral referral, Patient patient,string parentIDType=null)
        {
            Document old = unitOfWork.DbContext.Create<Document>();

            // Both timestamps come from one DateTime.Now call, so a new document's created and
            // updated times are equal.
            old.CreatedDt = old.UpdatedDt = DateTime.Now;
            old.Referral = referral;
            old.Patient = patient;
            old.Author = CurrentUser;
            old.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID(documentTypeGUID, parentIDType);
            old.FileName = old.DocumentType.Name;
            old.Tags = tags;
            old.Description = old.FileName;

            unitOfWork.DbContext.Add<Document>(old);

            return old;
        }
        #endregion

        #region formSleepRecord

        /// <summary>
        /// Saves a sleep record through the same create and update paths and draft rules as
        /// SaveSleepWitnessQ, but without a behaviour list. The audit object type comes from the
        /// document type name. It returns SleepRecordID, or -1 when an update is refused.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public int SaveSleepRecord(SleepRecordClass request)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SleepRecord sRecord = null;

                if (request.DocumentID <= 0)      // 0 or lower means it is new so create a document first then the SleepRecord
                {
                    // Ids of 0 or less, or ids with no match, leave the referral or patient null.
                    Referral referral = (request.ReferralID <= 0) ? null : unitOfWork.DbContext.Referrals.Where((x => x.ReferralID == request.ReferralID)).FirstOrDefault();
                    Patient patient = (request.PatientID <= 0) ? null : unitOfWork.DbContext.Patients.Where((x => x.PatientID == request.PatientID)).FirstOrDefault();

                    // A different document type GUID from the questionnaire's selects this form's
                    // type; the referral-or-patient rule for the parent id type is the same.
                    Document d = CreateDocument(unitOfWork, "85e559f5-fa99-4df3-93c4-0b0d9aa4a597", string.Empty, referral, patient, ((referral == null) ? "Patient" : "Referral"));     // Sleep Record

                    sRecord = unitOfWork.DbContext.Create<SleepRecord>();
                    sRecord.Document = d;
                    sRecord.Locked = false;
                    // As with the questionnaire, a new record takes its draft flag from the
                    // request and always gets DraftDtTm stamped.
                    sRecord.Document.isDraft = request.IsDraft;

                    sRecord.Document.DraftDtTm = DateTime.Now;

                    SaveSleepRecordControls(sRecord, request, unitOfWork);

                    unitOfWork.DbContext.Add<SleepRecord>(sRecord);
                    // The commit comes before the audit entry so that the audit records the
                    // SleepRecordID produced by the save.
                    unitOfWork.DbContext.SaveChanges();

                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Create",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = sRecord.Document.Patient.Site.SiteID,
                        SiteName = sRecord.Document.Patient.Site.Name,
                        PatientID = sRecord.Document.Patient.PatientID,
                        PatientVisibleID = sRecord.Document.Patient.VisibleID,
                        ReferralID = (sRecord.Document.Referral == null) ? 0 : sRecord.Document.Referral.ReferralID,
                        ReferralVisibleID = (sRecord.Document.Referral == null) ? "" : sRecord.Document.Referral.SecondaryID,
                        ObjectType = d.DocumentType.Name,
                        ObjectID = sRecord.SleepRecordID,
                        ObjectAddtnl = ""
                    });
                }
                else    //Don't need to update patient or referral just the other fields
                {

                    // Existing records are located by document id, and access is checked on the
                    // record's patient before anything changes.
                    sRecord = unitOfWork.DbContext.SleepRecords.Where(x => x.Document.DocumentID == request.DocumentID).FirstOrDefault();
                    User CU = CurrentUser;
                    if (CU == null || !Bus.UserHasAccessToPatient(CU, sRecord.Document.Patient))
                    {
                        return -1;
                    }

                    // Final to draft sets the flag and, for users without the "patientuser" role,
                    // restamps DraftDtTm; draft to draft changes nothing; any non-draft request
                    // marks the document final.
                    if (request.IsDraft)
                    {
                        if (!sRecord.Document.isDraft)
                        {
                            sRecord.Document.isDraft = true;
                            if (CurrentUser.Roles != "patientuser")
                            {
                                sRecord.Document.DraftDtTm = DateTime.Now;
                            }
                        }
                    }
                    else      // save as final
                    {
                        sRecord.Document.isDraft = false;
                    }

                    SaveSleepRecordControls(sRecord, request, unitOfWork);

                    // UpdatedDt is refreshed only on this update path.
                    sRecord.Document.UpdatedDt = DateTime.Now;

                    unitOfWork.DbContext.SaveChanges();

                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "Update",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = sRecord.Document.Patient.Site.SiteID,
                        SiteName = sRecord.Document.Patient.Site.Name,
                        PatientID = sRecord.Document.Patient.PatientID,
                        PatientVisibleID = sRecord.Document.Patient.VisibleID,
                        ReferralID = (sRecord.Document.Referral == null) ? 0 : sRecord.Document.Referral.ReferralID,
                        ReferralVisibleID = (sRecord.Document.Referral == null) ? "" : sRecord.Document.Referral.SecondaryID,
                        ObjectType = sRecord.Document.DocumentType.Name,
                        ObjectID = sRecord.SleepRecordID,
                        ObjectAddtnl = ""
                    });
                }

                // Notifications go out for both paths after the commit, with the coordinator and
                // author notifications before the patient one.
                SendCoordinatorAndAuthorNotificationsForDrafableForm(sRecord.Document, unitOfWork, CurrentUser, Bus);
                SendPatientNotificationForDraftableForm(sRecord.Document, unitOfWork, Bus, CurrentUser);

                return sRecord.SleepRecordID;
            }
        }

        #endregion

    }
}
