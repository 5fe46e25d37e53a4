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
        /// Every behaviour gets the same characteristics; only the name and the checked flag vary.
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
            User user = AddUser("q" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "Q-" + Guid.NewGuid().ToString("N").Substring(0, 4), user);
            var form = new Ws.SleepWitnessQClass
            {
                PatientID = patient.PatientID,
                IsDraft = true,
                ObservedSleep = "Snoring",
                SWBack = true,
                Behaviors = new List<Ws.SleepWitnessQClass.SleepWitnessQBehavior> { Behavior("BEHBedWetting", true) }
            };
            // The form has no DocumentID yet, so this save creates a new questionnaire and answers
            // its id.
            int id = Service(user).SaveSleepWitnessQ(form);
            var loaded = Service(user).LoadSleepWitnessQ(id);
            var wetting = loaded.Behaviors.Single(b => b.Name == "BEHBedWetting");
            bool draft = Load(db => db.SleepWitnessQs.Single(x => x.SleepWitnessQID == id).Document.isDraft);
            int documentID = Load(db => db.SleepWitnessQs.Single(x => x.SleepWitnessQID == id).Document.DocumentID);

            // Passing the stored draft's DocumentID makes the second save update the same
            // questionnaire; "again == id" checks this.
            form.DocumentID = documentID;
            form.IsDraft = false;
            // Unchecking the only behaviour should remove its stored row, so behaviorKept is
            // expected to be False.
            form.Behaviors = new List<Ws.SleepWitnessQClass.SleepWitnessQBehavior> { Behavior("BEHBedWetting", false) };
            int again = Service(user).SaveSleepWitnessQ(form);
            bool draftAfter = Load(db => db.SleepWitnessQs.Single(x => x.SleepWitnessQID == id).Document.isDraft);
            // FirstOrDefault on the projected row gives null when no behaviour row is stored.
            bool behaviorKept = Load(db => db.SleepWitnessQs.Where(x => x.SleepWitnessQID == id).Select(x => x.BEHBedWetting).FirstOrDefault() != null);

            return loaded.ObservedSleep + "|" + loaded.SWBack + "|" + wetting.IsChecked + "/" + wetting.Characteristics.HowOften + "|" + draft
                + "|" + (again == id) + "|" + draftAfter + "|" + behaviorKept;
        }
    }

    public class QuestionnaireHost : WsHost { public QuestionnaireHost() : base("so_test_ws_questionnaires") { } }

    public class QuestionnaireTests : IClassFixture<QuestionnaireHost>
    {
        readonly QuestionnaireHost _Site;
        public QuestionnaireTests(QuestionnaireHost site) { _Site = site; }

        [Fact]
        public void DraftIsStoredLoadedThenSavedFinal()
        {
            // The parts are ObservedSleep|SWBack|checked/HowOften|draft after the first save|same
            // id|draft after the second save|behaviour kept.
            Assert.Equal("Snoring|True|True/Nightly|True|True|False|False", _Site.Run("SleepWitnessQ"));
        }
    }
}
