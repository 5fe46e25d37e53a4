/*
 * Tests for the web service's sessionless endpoints and the form loaders and savers, each split
 * into a scenario and an xUnit test that checks it. Each scenario in the partial Scenarios class
 * seeds rows through Add<T>, whose callback fills the new entity and looks related rows up in the
 * db context it is given. It then calls the service made by Service(user), where null stands for
 * an anonymous caller, and reads back stored rows with Load. It folds what was answered and stored
 * into one '|' and '/' delimited string. SessionlessTests asks the SessionlessHost fixture to Run
 * each scenario by its method name and compares that string with a literal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SecondOpinion;
using Xunit;
using Ws = SecondOpinion.ws.utility;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        static ImageDocument AddImageDocument(Patient patient, Referral referral, Document father, string name, string file)
        {
            // The callback fills the new ImageDocument; the patient and other related rows are
            // fetched by ID from the db context the callback receives, not attached from the
            // passed objects.
            return Add<ImageDocument>((d, db) =>
            {
                d.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID);
                d.CreatorID = patient.PatientID;
                // With no father the document gets DocumentID 1 and no related document; with a
                // father both point at the father's DocumentID. That is why
                // SessionlessPatientLookup expects "/1/" as DocID.
                d.DocumentID = father == null ? 1 : father.DocumentID;
                d.RelatedDocumentID = father == null ? (int?)null : father.DocumentID;
                // A null referral leaves RequestedReferralID null, so the document belongs to no
                // referral.
                d.RequestedReferralID = referral == null ? (int?)null : referral.ReferralID;
                d.NewDocumentName = name;
                // The file stays null unless given; SessionlessLookupRules passes "filled.pdf" to
                // mark the referral's document as filled in, and the other callers leave it open.
                d.ImageFilename = file;
                // The chained assignment gives all three timestamps the same instant.
                d.CreatedDate = d.CreateTS = d.UpdateDate = DateTime.Now;
            });
        }

        /// <summary>
        /// Adds a referral for the patient, a new active doctor and a ReferralDoctors row that
        /// links the two with the role "Specialist".
        /// </summary>
        static Referral AddSpecialistReferral(Patient patient, User author, Site doctorSite)
        {
            var referral = Add<Referral>((r, db) =>
            {
                r.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID);
                r.Author = db.Users.Single(u => u.UserID == author.UserID);
                r.VisibleID = "r" + patient.VisibleID;
                r.MaskedVisibleID = "m" + patient.VisibleID;
                r.CreatedDt = r.UpdatedDt = DateTime.Now;
            });
            // A null doctorSite gives a doctor with no site; otherwise the site row is fetched by
            // SiteID.
            var doctor = Add<Doctor>((d, db) => { d.Status = "A"; d.Site = doctorSite == null ? null : db.Sites.Single(s => s.SiteID == doctorSite.SiteID); d.CreatedDt = d.UpdatedDt = DateTime.Now; });
            // The link reads referral.ReferralID and doctor.DoctorID, so both rows must be added
            // before it.
            Add<ReferralDoctors>((rd, db) => { rd.ReferralID = referral.ReferralID; rd.ReferralDoctorRoleType = "Specialist"; rd.Doctor = db.Doctors.Single(d => d.DoctorID == doctor.DoctorID); });
            return referral;
        }

        /// <summary>
        /// On_New_Topic with CC lists and a file named in the message; returns what it answered
        /// and stored (topic, patient's last viewer, the file's association).
        /// </summary>
        public static string SessionlessNewTopic()
        {
            User author = AddUser("a" + Tag(), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "S-" + Tag(), author);
            // The document is named "scan_ab12" and has no file; the message below names it in
            // square brackets, which is what ties the file to the new topic.
            AddImageDocument(patient, null, null, "scan_ab12", null);
            // The caller is anonymous and gives the author by email. There are two specialists in
            // one ';'-separated string, and separate CC addresses for the referrer and the
            // patient.
            var res = Service(null).On_New_Topic(new Ws.SessionlessSave_TopicRequestClass { PatientId = patient.PatientID, Title = "Pain", Message = "See [scan_ab12]", AuthorEmail = author.Email, CC = "ref@example.test", CCPatient = "pat@example.test", RecipientSpecialists = "sp1@example.test;sp2@example.test", CommunicationStatus = "Open" });
            var topic = Load(db => db.Topics.Single(t => t.TopicID == res.TopicID));
            // Echoes the title, IsNew and the specialist emails that were answered, then the CC
            // and status columns stored on the topic. The last three parts are booleans: the
            // description is stored as given, LastViewedBy holds the author's "First Last", and
            // the document's association starts with "Patient-Filename: (scan_ab12) /
            // <TopicID>\scan_ab12".
            return res.Title + "|" + res.IsNew + "|" + string.Join(",", res.RecipientSpecialists.Select(x => x.Email)) + "|" + res.CCPatientCombinedList + "|"
                + topic.CCReferrer + "/" + topic.CCReferrerNewEmail + "/" + topic.RecipientSpecialists + "/" + topic.CommunicationStatus + "/" + (topic.Description == "See [scan_ab12]") + "|"
                + Load(db => db.Patients.Single(p => p.PatientID == patient.PatientID).LastViewedBy == author.FirstName + " " + author.LastName) + "|"
                + Load(db => db.ImageDocuments.Single(d => d.Patient.PatientID == patient.PatientID).PatientAssociatedFilenames).StartsWith("Patient-Filename: (scan_ab12) / " + res.TopicID + "\\scan_ab12");
        }

        /// <summary>
        /// Chat_ToggleTopicStatus completed, then not; returns IsComplete and whether CloseDate is
        /// set after each.
        /// </summary>
        public static string SessionlessToggle()
        {
            User author = AddUser("g" + Tag(), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "G-" + Tag(), author);
            // A topic is created first so that there is something to toggle.
            var topic = Service(null).On_New_Topic(new Ws.SessionlessSave_TopicRequestClass { PatientId = patient.PatientID, Title = "Q", Message = "Open", AuthorEmail = author.Email });
            // Completed = true closes the topic; the reply gives its TopicID and Title.
            var res = Service(null).Chat_ToggleTopicStatus(new Ws.SessionlessToggleTopicStatusRequestClass { TopicID = topic.TopicID, Completed = true, CurrentUserEmail = author.Email });
            var closed = Load(db => db.Topics.Single(t => t.TopicID == topic.TopicID));
            // Completed = null rather than false is the value sent to reopen the topic; the test
            // expects IsComplete False and no CloseDate afterwards.
            Service(null).Chat_ToggleTopicStatus(new Ws.SessionlessToggleTopicStatusRequestClass { TopicID = topic.TopicID, Completed = null, CurrentUserEmail = author.Email });
            var open = Load(db => db.Topics.Single(t => t.TopicID == topic.TopicID));
            // The TopicID at the front changes from run to run, so the test only checks the end of
            // the string.
            return res.TopicID + "/" + res.Title + "|" + closed.IsComplete + "/" + closed.CloseDate.HasValue + "|" + open.IsComplete + "/" + open.CloseDate.HasValue;
        }

        /// <summary>
        /// AssociateFilesWithPatient copies the patient's recent upload into the topic's folder
        /// and records it; a second call finds nothing left to associate. A file missing on disk
        /// is skipped.
        /// </summary>
        public static string SessionlessAssociateFiles()
        {
            User author = AddUser("f" + Tag(), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "F-" + Tag(), author);
            var topic = Service(null).On_New_Topic(new Ws.SessionlessSave_TopicRequestClass { PatientId = patient.PatientID, Title = "Files", Message = "Upload", AuthorEmail = author.Email });
            // The upload folder is made under the system temp folder, in a subfolder per run.
            string folder = Path.Combine(Path.GetTempPath(), "ws-tests", "files-" + Tag());
            Directory.CreateDirectory(folder);
            // The file name is stored with a "VisibleID_" prefix and its extension; the
            // association the test expects names it "ImageNamed_12_storedas_34-png".
            string name = "VisibleID_ImageNamed_12_storedas_34.png";
            File.WriteAllText(folder + "\\" + name, "image");
            var doc = AddImageDocument(patient, null, null, name, null);
            // ImageFileLocation is set in a second step after the row exists; the lambda returns
            // SaveChanges' count only because Load wants a result.
            Load(db => { db.ImageDocuments.Single(d => d.PatientImageDocumentId == doc.PatientImageDocumentId).ImageFileLocation = folder; return db.SaveChanges(); });
            // The first call copies the upload and answers True; the second answers False because
            // that document is already associated.
            bool first = Service(null).AssociateFilesWithPatient(topic.TopicID);
            bool second = Service(null).AssociateFilesWithPatient(topic.TopicID);
            // This document points at a file that was never written to the folder; the third call
            // still answers False, and the file is skipped.
            var missing = AddImageDocument(patient, null, null, "VisibleID_ImageNamed_5_storedas_6.png", null);
            Load(db => { db.ImageDocuments.Single(d => d.PatientImageDocumentId == missing.PatientImageDocumentId).ImageFileLocation = folder; return db.SaveChanges(); });
            bool third = Service(null).AssociateFilesWithPatient(topic.TopicID);
            return first + "/" + second + "/" + third + "|" + File.ReadAllText(folder + "\\" + topic.TopicID + "\\" + name) + "|"
                + Load(db => db.ImageDocuments.Single(d => d.PatientImageDocumentId == doc.PatientImageDocumentId).PatientAssociatedFilenames);
        }

        /// <summary>
        /// The patient lookups by visible ID (coordinator, in a site for an administrator): each
        /// answers the referral whose document is not filled in yet.
        /// </summary>
        public static string SessionlessPatientLookup()
        {
            User coordinator = AddUser("c" + Tag(), "siteuser");
            Site site = AddSite("Lookup" + Tag());
            Patient patient = AddPatient(site, "L-" + Tag(), coordinator);
            Referral referral = AddSpecialistReferral(patient, coordinator, site);
            // The document belongs to the referral and has no file name, so the referral still
            // counts as having an open document.
            var doc = AddImageDocument(patient, referral, null, "form", null);
            // "none" here is just a value for ExcludeReferral; the Coordinator role is one the
            // lookup serves.
            var request = new Ws.SessionlessGetPatientIdByVisibleIdRequestClass { VisibleId = patient.VisibleID, ExcludeReferral = "none", Roles = new[] { "Coordinator" }, CurrentUserEmail = coordinator.Email };
            // Turns a lookup reply into one comparable line, or "null" when the lookup answered
            // nothing.
            Func<Ws.MAIDresponse, string> show = r => r == null ? "null" : r.RequestedReferralID + "/" + r.DocID + "/" + r.PatientID + "/" + r.Creator + "/" + r.Patient + "/" + r.VisibleID + "/" + r.MaskedVisibleID;
            // DocID is "1" because AddImageDocument without a father always sets DocumentID 1. The
            // names are "First Last", and the visible IDs are the referral's prefixes upper-cased
            // over the upper-cased patient VisibleID.
            string expected = referral.ReferralID + "/1/" + patient.PatientID + "/" + coordinator.FirstName + " " + coordinator.LastName + "/" + patient.FirstName + " " + patient.LastName + "/R" + patient.VisibleID.ToUpper() + "/M" + patient.VisibleID.ToUpper();
            string visible = show(Service(null).GetPatientVisibleId(request));
            string inRef = show(Service(null).FindPatientVisibleIdInRef(request));
            // The in-site lookup takes the site as a string and is asked here for the
            // Administrator role.
            var inSite = Service(null).GetPatientVisibleIdInSite(new Ws.SessionlessGetPatientIdByVisibleIdInSiteRequestClass { VisibleId = patient.VisibleID, Roles = new[] { "Administrator" }, Site = site.SiteID.ToString(), CurrentUserEmail = coordinator.Email });
            // The first two parts are booleans. The third is what the in-site lookup answered, and
            // the fourth is the expected site, referral, patient and "R" visible ID, so the test
            // can compare the two.
            return (visible == expected) + "|" + (inRef == expected) + "|" + inSite.SiteID + "/" + inSite.RequestedReferralID + "/" + inSite.PatientID + "/" + inSite.VisibleID + "|" + site.SiteID + "/" + referral.ReferralID + "/" + patient.PatientID + "/R" + patient.VisibleID.ToUpper();
        }

        /// <summary>
        /// GetPatientVisibleId once the referral's document is filled in, and for a role it does
        /// not serve: both answer nothing.
        /// </summary>
        public static string SessionlessLookupRules()
        {
            User coordinator = AddUser("r" + Tag(), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "R-" + Tag(), coordinator);
            // The referral's doctor has no site, and the document has a file, so the referral's
            // only document counts as filled in.
            AddImageDocument(patient, AddSpecialistReferral(patient, coordinator, null), null, "form", "filled.pdf");
            var request = new Ws.SessionlessGetPatientIdByVisibleIdRequestClass { VisibleId = patient.VisibleID, ExcludeReferral = "none", Roles = new[] { "Coordinator" }, CurrentUserEmail = coordinator.Email };
            var filled = Service(null).GetPatientVisibleId(request);
            // The same request is reused with only the role changed to Patient, so that the role
            // alone decides the second null.
            request.Roles = new[] { "Patient" };
            return (filled == null) + "|" + (Service(null).GetPatientVisibleId(request) == null);
        }

        /// <summary>
        /// The form lookups by document: MAID, PreOp summary, SANE, BRISATRA follow-up and intake,
        /// PreOp questionnaire, each for the patient's document.
        /// </summary>
        public static string SessionlessForms()
        {
            User author = AddUser("m" + Tag(), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "M-" + Tag(), author);
            // The middle name "Q" is what the SANE reply must give back as PatientMiddleInitial.
            Load(db => { db.Patients.Single(p => p.PatientID == patient.PatientID).MiddleName = "Q"; return db.SaveChanges(); });
            Referral referral = AddReferral(patient, author);
            // documents 0 and 1 stand for a blank SANE form: the form's document comes after one
            Add<Document>((d, db) => d.CreatedDt = d.UpdatedDt = d.DraftDtTm = DateTime.Now);
            // The father document belongs to the patient; each form row and the image document
            // below hang off it.
            var father = Add<Document>((d, db) => { d.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID); d.CreatedDt = d.UpdatedDt = d.DraftDtTm = DateTime.Now; });
            // With a father, the image document takes the father's DocumentID and links the
            // referral, so a lookup by the father's ID can find the referral.
            AddImageDocument(patient, referral, father, "form", null);
            // The tokens differ per form type, so each reply shows which token table it read from.
            Add<MaidPatient>((x, db) => { x.PatientID = patient.PatientID; x.ReferralToken = "maid-token"; });
            Add<EncryptionPatient>((x, db) => { x.PatientID = patient.PatientID; x.ReferralToken = "pqq-token"; });
            Add<SanePatient>((x, db) => { x.PatientID = patient.PatientID; x.ReferralToken = "sane-token"; });
            Add<BRISATRAFollowUpForm>((x, db) => x.Document = db.Documents.Single(d => d.DocumentID == father.DocumentID));
            Add<BRISATRAIntakeForm>((x, db) => x.Document = db.Documents.Single(d => d.DocumentID == father.DocumentID));
            Add<PreOPQuestionnaire>((x, db) => x.Document = db.Documents.Single(d => d.DocumentID == father.DocumentID));
            // One service instance serves all six lookups, each by the father's DocumentID.
            var ws = Service(null);
            var maid = ws.MedicalAidInDying(new Ws.SessionlessMAIDRequestClass { DocId = father.DocumentID });
            var pqs = ws.PreOpQuestionnaireSummaryAndRecommendations(new Ws.SessionlessPreOpQuestionnaireSummaryAndRecommendationsRequestClass { DocId = father.DocumentID });
            var sane = ws.SANE_Patient_Info_And_Lab_Marker(new Ws.SessionlessSANEFormDataRequestClass { DocId = father.DocumentID });
            var follow = ws.BRISATRA_Follow_Up(new Ws.SessionlessBRISATRAFollowUpFormDataRequestClass { DocId = father.DocumentID });
            var intake = ws.BRISATRA_Intake_Form(new Ws.SessionlessBRISATRAIntakeFormDataRequestClass { DocId = father.DocumentID });
            var pqq = ws.PreOp_Questionnaire(new Ws.SessionlessPreOpQuestionnaireRequestClass { DocId = father.DocumentID });
            // Every lookup that answers IDs must answer this document, referral and patient.
            string ids = father.DocumentID + "/" + referral.ReferralID + "/" + patient.PatientID;
            // The MAID and PreOp summary replies carry token objects, while SANE carries the token
            // as a string. The three other forms are checked only by whether the patient's last
            // name matches.
            return (maid.DocID + "/" + maid.RequestedReferralID + "/" + maid.PatientID == ids) + "/" + maid.MAIDToken.ReferralToken + "|"
                + (pqs.DocID + "/" + pqs.RequestedReferralID + "/" + pqs.PatientID == ids) + "/" + pqs.PqqToken.ReferralToken + "|"
                + (sane.DocID + "/" + sane.RequestedReferralID + "/" + sane.PatientID == ids) + "/" + sane.SANEToken + "/" + (sane.PatientFirstName == patient.FirstName) + "/" + sane.PatientMiddleInitial + "|"
                + string.Join("|", new[] { follow.PatientLastName, intake.PatientLastName, pqq.PatientLastName }.Select(x => x == patient.LastName));
        }

        /// <summary>
        /// SANE lookups: document 0 answers an empty form, an unknown document nothing (zeros),
        /// and the by-patient lookup of a patient without a SANE token -1.
        /// </summary>
        public static string SessionlessSaneRules()
        {
            var ws = Service(null);
            // Document 0 answers a blank form with PatientID 0 and an empty token and first name,
            // which gives "0//".
            var blank = ws.SANE_Patient_Info_And_Lab_Marker(new Ws.SessionlessSANEFormDataRequestClass { DocId = 0 });
            // A document that does not exist also answers PatientID 0, but with a null token
            // rather than an empty one.
            var unknown = ws.SANE_Patient_Info_And_Lab_Marker(new Ws.SessionlessSANEFormDataRequestClass { DocId = 987654 });
            // The by-patient variant answers PatientID -1 when no SANE token is found.
            var noToken = ws.SANE_Patient_Info_And_Lab_Marker_Patient(new Ws.SessionlessSANEFormDataRequestClass { DocId = 987654 });
            return blank.PatientID + "/" + blank.SANEToken + "/" + blank.PatientFirstName + "|" + unknown.PatientID + "/" + (unknown.SANEToken == null) + "|" + noToken.PatientID;
        }

        /// <summary>
        /// schedulerResendAppointmentNotifications of an existing appointment by an anonymous
        /// caller, then of a missing appointment by a signed-in user; returns error/msg of each.
        /// </summary>
        public static string ResendAnonymous()
        {
            User staff = AddUser("n" + Tag(), "siteuser");
            // All the appointment's times, including the last notification, are set to the same
            // instant.
            var appointment = Add<ScheduleAppointment>((a, db) => { a.Title = "Visit"; a.User = db.Users.Single(u => u.UserID == staff.UserID); a.Date = a.TimeStart = a.TimeEnd = a.LastNotificationSent = DateTime.Now; });
            // With no signed-in user the reply sets error and msg "Not Authenticated".
            var anonymous = Service(null).schedulerResendAppointmentNotifications(new Ws.ResendAppointmentRequest { AppointmentId = appointment.ScheduleAppointmentID });
            // The ID is 1000 past the new appointment, which the test takes as missing; a
            // signed-in user then gets the "Resend Unsuccessful" message.
            var missing = Service(staff).schedulerResendAppointmentNotifications(new Ws.ResendAppointmentRequest { AppointmentId = appointment.ScheduleAppointmentID + 1000 });
            return anonymous.error + "/" + anonymous.msg + "|" + missing.error + "/" + missing.msg;
        }

        /// <summary>
        /// Get_SAFECareFormData of a patient asked anonymously, by a user of another site and by
        /// a user of the patient's site; returns the VisibleID answered to each.
        /// </summary>
        public static string SafeCarePatient()
        {
            Site site = AddSite("Clinic" + Tag());
            User staff = AddSiteStaff(site);
            User stranger = AddSiteStaff(AddSite("Other" + Tag()));
            Patient patient = AddPatient(site, "SC-" + Tag(), staff);
            // Document and referral are -1 and only the patient ID is given. A VisibleID equal to
            // the patient's is shown as "patient", so the result does not depend on the tagged ID;
            // an empty answer list shows as "".
            Func<User, string> visible = u => string.Join(",", Service(u).Get_SAFECareFormData(new Ws.MAIDRequestClass { DocumentId = -1, PatientId = patient.PatientID, ReferralId = -1 })
                .Answers.Where(a => a.DbFieldId == "VisibleID").Select(a => a.Value == patient.VisibleID ? "patient" : a.Value));
            // The expected "||patient" means that only the user of the patient's site gets the
            // VisibleID.
            return visible(null) + "|" + visible(stranger) + "|" + visible(staff);
        }

        /// <summary>
        /// Get_MAIDChecklistForPrescribedMedicationData of a patient asked anonymously and by a
        /// user of the patient's site; returns whether each answered and the VisibleID answered.
        /// </summary>
        public static string MaidChecklistPatient()
        {
            Site site = AddSite("Clinic" + Tag());
            User staff = AddSiteStaff(site);
            Patient patient = AddPatient(site, "MC-" + Tag(), staff);
            Func<User, string> visible = u =>
            {
                var res = Service(u).Get_MAIDChecklistForPrescribedMedicationData(new Ws.MAIDRequestClass { DocumentId = -1, PatientId = patient.PatientID, ReferralId = -1 });
                // An anonymous caller gets a null reply here, not an empty answer list, so null is
                // shown as "null" before Answers is read.
                return res == null ? "null" : string.Join(",", res.Answers.Where(a => a.DbFieldId == "VisibleID").Select(a => a.Value == patient.VisibleID ? "patient" : a.Value));
            };
            return visible(null) + "|" + visible(staff);
        }

        /// <summary>
        /// Get_MAIDFormData and Get_MAIDChecklistForPrescribedMedicationData of a patient asked by
        /// a user of another site and by a user of the patient's site; returns the VisibleID that
        /// each loader answered to each.
        /// </summary>
        public static string MaidFormPatient()
        {
            Site site = AddSite("Clinic" + Tag());
            User staff = AddSiteStaff(site);
            User stranger = AddSiteStaff(AddSite("Other" + Tag()));
            Patient patient = AddPatient(site, "MF-" + Tag(), staff);
            Func<Ws.MAIDRequestClass, string> visible = res => string.Join(",", res.Answers.Where(a => a.DbFieldId == "VisibleID").Select(a => a.Value == patient.VisibleID ? "patient" : a.Value));
            // Both loaders are asked with the same request shape, and their answers are joined
            // with "/"; "/" alone means that neither gave a VisibleID.
            Func<User, string> both = u => visible(Service(u).Get_MAIDFormData(new Ws.MAIDRequestClass { DocumentId = -1, PatientId = patient.PatientID, ReferralId = -1 }))
                + "/" + visible(Service(u).Get_MAIDChecklistForPrescribedMedicationData(new Ws.MAIDRequestClass { DocumentId = -1, PatientId = patient.PatientID, ReferralId = -1 }));
            return both(stranger) + "|" + both(staff);
        }

        // A MAID form request for the patient with the given field id/value pairs as its answers.
        static Ws.MAIDRequestClass MaidAnswers(Patient patient, params string[] fieldValues)
        {
            // fieldValues is read in pairs of id and value; ("FirstAssessorName", "Dr A",
            // "Locked", "True") gives two answers. An odd count throws IndexOutOfRangeException at
            // i + 1.
            var answers = new List<Ws.MAIDRequestClass.MAIDAnswers>();
            for (int i = 0; i < fieldValues.Length; i += 2)
                answers.Add(new Ws.MAIDRequestClass.MAIDAnswers { DbFieldId = fieldValues[i], Value = fieldValues[i + 1], SectionId = "iInfo" });
            return new Ws.MAIDRequestClass { DocumentId = -1, PatientId = patient.PatientID, ReferralId = -1, Answers = answers };
        }

        /// <summary>
        /// Submit_MAIDChecklistForPrescribedMedication for a patient by a user of another site;
        /// returns whether it answered and how many documents the patient has.
        /// </summary>
        public static string MaidChecklistSaveOtherSite()
        {
            Site site = AddSite("Clinic" + Tag());
            User staff = AddSiteStaff(site);
            User stranger = AddSiteStaff(AddSite("Other" + Tag()));
            Patient patient = AddPatient(site, "MS-" + Tag(), staff);
            // The saver is called by a user of another site; the expected "null|0" means that it
            // answered nothing and stored no document for the patient.
            var res = Service(stranger).Submit_MAIDChecklistForPrescribedMedication(MaidAnswers(patient, "FirstAssessorName", "Dr A"));
            return (res == null ? "null" : "saved") + "|" + Load(db => db.Documents.Count(d => d.Patient.PatientID == patient.PatientID));
        }

        /// <summary>
        /// Submit_MAIDChecklistForPrescribedMedication by a user of the patient's site with an
        /// assessor name and the lock flag among the answers; returns the stored name and lock.
        /// </summary>
        public static string MaidChecklistLockAnswer()
        {
            Site site = AddSite("Clinic" + Tag());
            User staff = AddSiteStaff(site);
            Patient patient = AddPatient(site, "ML-" + Tag(), staff);
            // The answers try to set Locked to "True" next to an ordinary field.
            var res = Service(staff).Submit_MAIDChecklistForPrescribedMedication(MaidAnswers(patient, "FirstAssessorName", "Dr A", "Locked", "True"));
            // The stored checklist is found through the DocumentId that the save answered; the
            // test expects "Dr A/False", so the name is stored but the lock is not.
            var saved = Load(db => db.MAIDChecklistForPrescribedMedications.Single(c => c.Document.DocumentID == res.DocumentId));
            return saved.FirstAssessorName + "/" + saved.Locked;
        }

        /// <summary>
        /// Submit_BRISATRAFollowUpForm by a user of the patient's site with a pain score and the
        /// lock flag among the answers; returns the stored score and lock.
        /// </summary>
        public static string BrisatraFollowUpLockAnswer()
        {
            Site site = AddSite("Clinic" + Tag());
            User staff = AddSiteStaff(site);
            Patient patient = AddPatient(site, "BL-" + Tag(), staff);
            var answers = new List<Ws.BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers>
            {
                new Ws.BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "LowBackPain", Value = "7", SectionId = "iInfo" },
                new Ws.BRISATRAFollowUpFormDataRequestClass.BRISATRAFollowUpFormAnswers { DbFieldId = "Locked", Value = "True", SectionId = "iInfo" }
            };
            // -1 document and referral IDs are the same shape the MAID saves use; the expected
            // "7/False" means that the score is stored and the lock answer is not.
            var res = Service(staff).Submit_BRISATRAFollowUpForm(new Ws.BRISATRAFollowUpFormDataRequestClass { DocumentId = -1, PatientId = patient.PatientID, ReferralId = -1, Answers = answers });
            var saved = Load(db => db.BRISATRAFollowUpForms.Single(f => f.Document.DocumentID == res.DocumentId));
            return saved.LowBackPain + "/" + saved.Locked;
        }
    }

    /// <summary>
    /// The fixture hands "so_test_ws_sessionless" to WsHost; as an xUnit class fixture, one
    /// instance is shared by every test in SessionlessTests.
    /// </summary>
    public class SessionlessHost : WsHost { public SessionlessHost() : base("so_test_ws_sessionless") { } }

    public class SessionlessTests : IClassFixture<SessionlessHost>
    {
        readonly SessionlessHost _Site;
        public SessionlessTests(SessionlessHost site) { _Site = site; }

        [Fact]
        public void NewTopicStoresItsListsAndAssociatesTheNamedFile()
        {
            // Parts in order: title, IsNew, answered specialists, the combined patient CC list
            // (the address twice), the stored referrer CC/"New"/specialists/status/description
            // match, the last viewer match, and the association prefix match.
            Assert.Equal("Pain|True|sp1@example.test,sp2@example.test|pat@example.test, pat@example.test|ref@example.test/New/sp1@example.test,sp2@example.test/Open/True|True|True", _Site.Run("SessionlessNewTopic"));
        }

        [Fact]
        public void ToggleClosesAndReopensTheTopic()
        {
            // Only the end is checked because the reply begins with the TopicID, which changes
            // from run to run.
            Assert.EndsWith("/Q|True/True|False/False", _Site.Run("SessionlessToggle"));
        }

        [Fact]
        public void FilesAreCopiedToTheTopicOnceAndMissingFilesSkipped()
        {
            string r = _Site.Run("SessionlessAssociateFiles");
            // The beginning gives the three call results, the copied content "image" and the
            // association's converted file name, which is followed by the TopicID.
            Assert.StartsWith("True/False/False|image|Patient-Filename: (ImageNamed_12_storedas_34-png) / ", r);
            Assert.EndsWith("VisibleID_ImageNamed_12_storedas_34.png.FileLocation: Specialist-Files-uploaded-by-127.0.0.1", r);
        }

        [Fact]
        public void PatientLookupsAnswerTheReferralWithAnOpenDocument()
        {
            string[] r = _Site.Run("SessionlessPatientLookup").Split('|');
            // The third part, the in-site reply, must equal the fourth, the expected IDs, while
            // the first two must both be True.
            Assert.Equal(new[] { "True", "True", r[3] }, r.Take(3).ToArray());
        }

        [Fact]
        public void FilledDocumentOrOtherRoleFindsNothing()
        {
            Assert.Equal("True|True", _Site.Run("SessionlessLookupRules"));
        }

        [Fact]
        public void FormLookupsAnswerThePatientAndTokens()
        {
            Assert.Equal("True/maid-token|True/pqq-token|True/sane-token/True/Q|True|True|True", _Site.Run("SessionlessForms"));
        }

        [Fact]
        public void SaneLookupWithoutDocumentOrTokenAnswersEmpty()
        {
            // "0//" is the blank form for document 0, "0/True" the unknown document with a null
            // token, and "-1" the by-patient lookup.
            Assert.Equal("0//|0/True|-1", _Site.Run("SessionlessSaneRules"));
        }

        [Fact]
        public void ResendNeedsASignedInUser()
        {
            Assert.Equal("True/Not Authenticated|True/Resend Unsuccessful. Please contact an administrator for help.", _Site.Run("ResendAnonymous"));
        }

        [Fact]
        public void SafeCarePatientDataOnlyForTheSitesUsers()
        {
            // Empty for the anonymous caller and the other site's user; "patient" only for the
            // site's own user.
            Assert.Equal("||patient", _Site.Run("SafeCarePatient"));
        }

        [Fact]
        public void MaidChecklistNeedsASignedInUser()
        {
            // The anonymous caller gets a null reply, while the site's user gets the VisibleID.
            Assert.Equal("null|patient", _Site.Run("MaidChecklistPatient"));
        }

        [Fact]
        public void MaidFormAndChecklistPatientDataOnlyForTheSitesUsers()
        {
            // The other site's user gets nothing from either loader; the site's user gets the
            // VisibleID from both.
            Assert.Equal("/|patient/patient", _Site.Run("MaidFormPatient"));
        }

        [Fact]
        public void OtherSiteUserCannotSaveAMaidChecklistForThePatient()
        {
            Assert.Equal("null|0", _Site.Run("MaidChecklistSaveOtherSite"));
        }

        [Fact]
        public void MaidChecklistAnswersCannotSetTheLock()
        {
            Assert.Equal("Dr A/False", _Site.Run("MaidChecklistLockAnswer"));
        }

        [Fact]
        public void BrisatraFollowUpAnswersCannotSetTheLock()
        {
            Assert.Equal("7/False", _Site.Run("BrisatraFollowUpLockAnswer"));
        }
    }
}
