/*
 * Covers saving and loading patient questionnaires through the web service, and who may reach
 * them. Scenarios store a form as staff of the patient's site. They read the answers back through
 * the Load methods or straight from the stored rows, and save again over the same DocumentID to
 * update it. The access scenarios repeat loads and saves as an anonymous caller, a user of another
 * site, the site's staff and the patient's portal user, in a fixed order. The results are folded
 * into one '|'-separated string, which QuestionnaireTests compares through the shared
 * QuestionnaireHost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SecondOpinion;
using Xunit;
using Ws = SecondOpinion.ws.utility;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// Builds one behaviour with fixed characteristics: severe, "Nightly", "2". Only the name
        /// and IsChecked vary, so the loaded HowOften can be checked as "Nightly".
        /// </summary>
        static Ws.SleepWitnessQClass.SleepWitnessQBehavior Behavior(string name, bool isChecked)
        {
            return new Ws.SleepWitnessQClass.SleepWitnessQBehavior
            {
                Name = name,
                IsChecked = isChecked,
                Characteristics = new Ws.SleepWitnessQClass.SleepWitnessQBehavior.Characteristic { IsSevere = true, HowOften = "Nightly", Times = "2" }
            };
        }

        /// <summary>
        /// SaveSleepWitnessQ of a new draft on a patient with one behaviour, then LoadSleepWitnessQ;
        /// then the same form saved final with the behaviour unchecked. Returns the loaded answers,
        /// the stored draft flag after each save and whether the behaviour row is still stored.
        /// </summary>
        public static string SleepWitnessQ()
        {
            Site site = AddSite("Clinic");
            User user = AddSiteStaff(site);
            Patient patient = AddPatient(site, "Q-" + Guid.NewGuid().ToString("N").Substring(0, 4), user);
            // The first save is a draft with one checked behaviour. The same object is changed and
            // saved again below, so PatientID, ObservedSleep and SWBack carry over into the second
            // save.
            var form = new Ws.SleepWitnessQClass
            {
                PatientID = patient.PatientID,
                IsDraft = true,
                ObservedSleep = "Snoring",
                SWBack = true,
                Behaviors = new List<Ws.SleepWitnessQClass.SleepWitnessQBehavior> { Behavior("BEHBedWetting", true) }
            };
            // The answered int is the form's id. It is used for the load and for every later row
            // read.
            int id = Service(user).SaveSleepWitnessQ(form);
            var loaded = Service(user).LoadSleepWitnessQ(id);
            // Single throws unless exactly one loaded behaviour has this name.
            var wetting = loaded.Behaviors.Single(b => b.Name == "BEHBedWetting");
            bool draft = Load(db => db.SleepWitnessQs.Single(x => x.SleepWitnessQID == id).Document.isDraft);
            // Setting this DocumentID on the form makes the second save go over the same document.
            // The test expects that save to answer the same id, so again == id is True.
            int documentID = Load(db => db.SleepWitnessQs.Single(x => x.SleepWitnessQID == id).Document.DocumentID);

            form.DocumentID = documentID;
            form.IsDraft = false;
            // This is the final save, with the behaviour unchecked. After it, the test expects
            // isDraft False and no stored BEHBedWetting (behaviorKept False).
            form.Behaviors = new List<Ws.SleepWitnessQClass.SleepWitnessQBehavior> { Behavior("BEHBedWetting", false) };
            int again = Service(user).SaveSleepWitnessQ(form);
            bool draftAfter = Load(db => db.SleepWitnessQs.Single(x => x.SleepWitnessQID == id).Document.isDraft);
            // The selected value is null both when the row has no BEHBedWetting and when no row
            // matches, so neither case throws.
            bool behaviorKept = Load(db => db.SleepWitnessQs.Where(x => x.SleepWitnessQID == id).Select(x => x.BEHBedWetting).FirstOrDefault() != null);

            // For the expected run this reads "Snoring|True|True/Nightly|True|True|False|False".
            // That is the loaded answers, the draft flag after the first save, the same-id check,
            // then the draft flag and behaviour after the second save.
            return loaded.ObservedSleep + "|" + loaded.SWBack + "|" + wetting.IsChecked + "/" + wetting.Characteristics.HowOften + "|" + draft
                + "|" + (again == id) + "|" + draftAfter + "|" + behaviorKept;
        }

        /// <summary>
        /// LoadSleepWitnessQ of a saved form asked anonymously, by a user of another site, by a
        /// user of the patient's site and by the patient's own portal user; returns the
        /// ObservedSleep answered to each.
        /// </summary>
        public static string SleepWitnessQAccess()
        {
            Site site = AddSite("Clinic");
            User staff = AddSiteStaff(site);
            User stranger = AddSiteStaff(AddSite("Other"));
            User patientUser = AddUser("p" + Tag(), "patientuser");
            Patient patient = AddPatient(site, "W-" + Tag(), staff);
            // The form is saved before the portal user is linked to the patient, so the link
            // exists only for the loads below.
            int id = Service(staff).SaveSleepWitnessQ(new Ws.SleepWitnessQClass { PatientID = patient.PatientID, IsDraft = true, ObservedSleep = "Snoring" });
            // Load needs a value back, so the lambda returns the result of SaveChanges after
            // linking the portal user to the patient.
            Load(db => { db.Patients.Single(p => p.PatientID == patient.PatientID).PatientUser = db.Users.Single(u => u.UserID == patientUser.UserID); return db.SaveChanges(); });
            // A null answer is shown as "null", and load(null) asks through Service(null). The
            // expected result is "null|null|Snoring|Snoring".
            Func<User, string> load = u => { var q = Service(u).LoadSleepWitnessQ(id); return q == null ? "null" : q.ObservedSleep; };
            return load(null) + "|" + load(stranger) + "|" + load(staff) + "|" + load(patientUser);
        }

        /// <summary>
        /// A sleep record, a sleep-wake and a CRT intake questionnaire of a patient, saved by staff of
        /// the patient's clinic, then loaded by staff of another clinic and by that staff; returns
        /// whether each load answered.
        /// </summary>
        public static string QuestionnaireLoadsOfOtherPatient()
        {
            Site site = AddSite("Clinic");
            // stranger is staff of a second site, with no tie to this patient.
            User staff = AddSiteStaff(site), stranger = AddSiteStaff(AddSite("Other"));
            Patient patient = AddPatient(site, "Q-" + Tag(), staff);
            int record = Service(staff).SaveSleepRecord(new Ws.SleepRecordClass { PatientID = patient.PatientID, IsDraft = true });
            int sleepWake = Service(staff).SaveSleepWakeQ(new Ws.SleepWakeQClass { PatientID = patient.PatientID, IsDraft = true });
            int intake = Service(staff).SaveCRTIntakeQ(new Ws.CRTIntakeQClass { PatientID = patient.PatientID, IsDraft = true });
            // Each load is shown as whether it answered non-null, for the record, sleep-wake and
            // intake forms in that order, e.g. "False,False,False" for the stranger.
            Func<User, string> load = u => (Service(u).LoadSleepRecord(record) != null) + "," + (Service(u).LoadSleepWakeQ(sleepWake) != null) + "," + (Service(u).LoadCRTIntakeQ(intake) != null);
            return load(stranger) + "|" + load(staff);
        }

        /// <summary>
        /// A sleep witness questionnaire, a sleep record, a sleep-wake, a CRT intake and a bilingual
        /// speech questionnaire of a patient, saved by staff of the patient's clinic, then saved again over their documents with new
        /// answers by staff of another clinic and by that staff; returns whether each save answered
        /// the form's id and the stored answers after it.
        /// </summary>
        public static string QuestionnaireSavesOverOtherPatient()
        {
            Site site = AddSite("Clinic");
            User staff = AddSiteStaff(site), stranger = AddSiteStaff(AddSite("Other"));
            Patient patient = AddPatient(site, "Q-" + Tag(), staff);
            int witness = Service(staff).SaveSleepWitnessQ(new Ws.SleepWitnessQClass { PatientID = patient.PatientID, IsDraft = true, ObservedSleep = "a" });
            int record = Service(staff).SaveSleepRecord(new Ws.SleepRecordClass { PatientID = patient.PatientID, IsDraft = true, TotalSleepTime = "a" });
            int sleepWake = Service(staff).SaveSleepWakeQ(new Ws.SleepWakeQClass { PatientID = patient.PatientID, IsDraft = true, SleepProblem = "a" });
            int intake = Service(staff).SaveCRTIntakeQ(new Ws.CRTIntakeQClass { PatientID = patient.PatientID, IsDraft = true, MainConcern = "a" });
            int speech = Service(staff).SaveBiSpeechQ(new Ws.BiSpeechQClass { PatientID = patient.PatientID, IsDraft = true, IllnessesOrHealthConcerns = "a" });
            // Document ids are read from the stored rows so that the later saves can name each
            // document without a PatientID.
            int witnessDoc = Load(db => db.SleepWitnessQs.Single(x => x.SleepWitnessQID == witness).Document.DocumentID);
            int recordDoc = Load(db => db.SleepRecords.Single(x => x.SleepRecordID == record).Document.DocumentID);
            int sleepWakeDoc = Load(db => db.SleepWakeQuestionnaires.Single(x => x.SleepWakeQID == sleepWake).Document.DocumentID);
            int intakeDoc = Load(db => db.CRTIntakeQuestionnaires.Single(x => x.CRTIntakeQID == intake).Document.DocumentID);
            int speechDoc = Load(db => db.BilingualSpeechQuestionnaires.Single(x => x.BiSpeechQID == speech).Document.DocumentID);
            // Saves all five forms over their documents with a new answer and shows whether each
            // answered its original id. It then reads every stored answer after all five saves.
            Func<User, string, string> save = (u, answer) =>
                (Service(u).SaveSleepWitnessQ(new Ws.SleepWitnessQClass { DocumentID = witnessDoc, IsDraft = true, ObservedSleep = answer }) == witness) + ","
                + (Service(u).SaveSleepRecord(new Ws.SleepRecordClass { DocumentID = recordDoc, IsDraft = true, TotalSleepTime = answer }) == record) + ","
                + (Service(u).SaveSleepWakeQ(new Ws.SleepWakeQClass { DocumentID = sleepWakeDoc, IsDraft = true, SleepProblem = answer }) == sleepWake) + ","
                + (Service(u).SaveCRTIntakeQ(new Ws.CRTIntakeQClass { DocumentID = intakeDoc, IsDraft = true, MainConcern = answer }) == intake) + ","
                + (Service(u).SaveBiSpeechQ(new Ws.BiSpeechQClass { DocumentID = speechDoc, IsDraft = true, IllnessesOrHealthConcerns = answer }) == speech) + ";"
                + Load(db => db.SleepWitnessQs.Single(x => x.SleepWitnessQID == witness).ObservedSleep) + ","
                + Load(db => db.SleepRecords.Single(x => x.SleepRecordID == record).TotalSleepTime) + ","
                + Load(db => db.SleepWakeQuestionnaires.Single(x => x.SleepWakeQID == sleepWake).SleepProblem) + ","
                + Load(db => db.CRTIntakeQuestionnaires.Single(x => x.CRTIntakeQID == intake).MainConcern) + ","
                + Load(db => db.BilingualSpeechQuestionnaires.Single(x => x.BiSpeechQID == speech).IllnessesOrHealthConcerns);
            // The stranger saves first, so the stored values must still be "a" before the staff's
            // saves store "c". The expected result therefore holds a,a,a,a,a after the stranger
            // and c,c,c,c,c after the staff.
            return save(stranger, "b") + "|" + save(staff, "c");
        }
    }

    public class QuestionnaireHost : WsHost { public QuestionnaireHost() : base("so_test_ws_questionnaires") { } }

    /// <summary>
    /// xUnit builds one QuestionnaireHost and shares it across the four tests of this class.
    /// </summary>
    public class QuestionnaireTests : IClassFixture<QuestionnaireHost>
    {
        readonly QuestionnaireHost _Site;
        public QuestionnaireTests(QuestionnaireHost site) { _Site = site; }

        [Fact]
        public void DraftIsStoredLoadedThenSavedFinal()
        {
            Assert.Equal("Snoring|True|True/Nightly|True|True|False|False", _Site.Run("SleepWitnessQ"));
        }

        [Fact]
        public void LoadAnswersOnlyTheSitesUsersAndThePatient()
        {
            Assert.Equal("null|null|Snoring|Snoring", _Site.Run("SleepWitnessQAccess"));
        }

        [Fact]
        public void OtherQuestionnairesLoadOnlyForTheSitesUsers()
        {
            Assert.Equal("False,False,False|True,True,True", _Site.Run("QuestionnaireLoadsOfOtherPatient"));
        }

        [Fact]
        public void SavesOverAFormNeedAccessToItsPatient()
        {
            Assert.Equal("False,False,False,False,False;a,a,a,a,a|True,True,True,True,True;c,c,c,c,c", _Site.Run("QuestionnaireSavesOverOtherPatient"));
        }
    }
}
