/*
 * Runs the chat-topic web-service scenarios and checks their answers. Each public method of this
 * Scenarios part sets up users, a site and a patient, and calls service methods on a service got
 * through Service for a given user. It reads the stored rows back through Load and folds
 * everything into one '|'-separated string. ChatTopicTests asks its shared ChatTopicHost to Run a
 * scenario by name and compares that string with a literal. The order of the parts in each
 * returned string and in each expected literal must therefore match.
 */
using System;
using System.Linq;
using SecondOpinion;
using Xunit;
using Ws = SecondOpinion.ws.utility;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// Save_Topic on a patient, then Save_TopicMessages; returns the new topic's answer, the
        /// stored messages in order and what Get_TopicMessages gives the author and a user of no
        /// site.
        /// </summary>
        public static string ChatTopic()
        {
            // Names take six hex characters of a fresh GUID (four for the patient label), so each
            // run makes distinct users and patients. The outsider gets a different role string
            // from the author.
            User author = AddUser("t" + Guid.NewGuid().ToString("N").Substring(0, 6), "serviceadmin");
            User outsider = AddUser("o" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "T-" + Guid.NewGuid().ToString("N").Substring(0, 4), author);

            // This answer's Title and StatusText form the first part of the result. The test
            // expects Description "First note" to be stored as the first message, ahead of "Second
            // note".
            var topic = Service(author).Save_Topic(new Ws.Save_TopicRequestClass { PatientId = patient.PatientID, Title = "Follow-up", Description = "First note" });
            bool saved = Service(author).Save_TopicMessages(new Ws.Save_TopicMessagesRequestClass { TopicId = topic.TopicId, Message = "Second note" });

            // Ordering by TopicMessageID makes the joined list read in insertion order, e.g.
            // "First note,Second note".
            string stored = string.Join(",", Load(db => db.TopicMessages.Where(m => m.Topic.TopicID == topic.TopicId).OrderBy(m => m.TopicMessageID).Select(m => m.Message).ToList()));
            var forAuthor = Service(author).Get_TopicMessages(new Ws.Get_TopicMessagesRequestClass { TopicId = topic.TopicId });
            // Only the outsider's message count goes into the result, and the test expects 0 for a
            // user of no site.
            var forOutsider = Service(outsider).Get_TopicMessages(new Ws.Get_TopicMessagesRequestClass { TopicId = topic.TopicId });
            // Each of the author's messages is shown as Message/flag, where the flag is whether
            // AuthorUserId matches the author. This gives e.g. "First note/True,Second note/True".
            return topic.Title + "/" + topic.StatusText + "|" + saved + "|" + stored + "|"
                + string.Join(",", forAuthor.OrderBy(m => m.TopicMessageId).Select(m => m.Message + "/" + (m.AuthorUserId == author.UserID))) + "|" + forOutsider.Count;
        }

        /// <summary>
        /// ToggleTopicStatus twice on a new topic; returns the stored IsComplete after each.
        /// </summary>
        public static string ToggleTopic()
        {
            User author = AddUser("g" + Guid.NewGuid().ToString("N").Substring(0, 6), "serviceadmin");
            Patient patient = AddPatient(AddSite("Clinic"), "G-" + Guid.NewGuid().ToString("N").Substring(0, 4), author);
            var topic = Service(author).Save_Topic(new Ws.Save_TopicRequestClass { PatientId = patient.PatientID, Title = "Question", Description = "Open it" });
            // Each toggle is followed by a fresh read of IsComplete, so the pair shows the stored
            // flag after one toggle and after two: True, then False.
            Service(author).ToggleTopicStatus(new Ws.ToggleTopicStatusRequestClass { TopicId = topic.TopicId });
            bool first = Load(db => db.Topics.Single(t => t.TopicID == topic.TopicId).IsComplete);
            Service(author).ToggleTopicStatus(new Ws.ToggleTopicStatusRequestClass { TopicId = topic.TopicId });
            return first + "|" + Load(db => db.Topics.Single(t => t.TopicID == topic.TopicId).IsComplete);
        }

        /// <summary>
        /// Save_Topic without a title stores nothing and answers the empty topic (-1).
        /// </summary>
        public static string TopicWithoutTitle()
        {
            User author = AddUser("n" + Guid.NewGuid().ToString("N").Substring(0, 6), "serviceadmin");
            Patient patient = AddPatient(AddSite("Clinic"), "N-" + Guid.NewGuid().ToString("N").Substring(0, 4), author);
            // Title is empty. The result pairs the answered TopicId with the number of topics
            // stored for this patient, and the test expects "-1|0".
            var topic = Service(author).Save_Topic(new Ws.Save_TopicRequestClass { PatientId = patient.PatientID, Title = "", Description = "No title" });
            return topic.TopicId + "|" + Load(db => db.Topics.Count(t => t.Patient.PatientID == patient.PatientID));
        }

        /// <summary>
        /// Save_BroadcastTopicMessage of a text with a link to one patient; returns the message
        /// stored in the patient's new topic.
        /// </summary>
        public static string BroadcastLink()
        {
            User author = AddUser("b" + Guid.NewGuid().ToString("N").Substring(0, 6), "serviceadmin");
            Patient patient = AddPatient(AddSite("Clinic"), "B-" + Guid.NewGuid().ToString("N").Substring(0, 4), author);
            // PatientIds holds this one patient's id as a string. The test expects the link in
            // Description to come back wrapped in a single anchor with target _blank.
            Service(author).Save_BroadcastTopicMessage(new Ws.Save_BroadcastTopicMessageRequestClass { PatientId = patient.PatientID, PatientIds = new System.Collections.Generic.List<string> { patient.PatientID.ToString() }, Title = "News", Description = "See http://example.test/info today" });
            // Single also requires exactly one message stored across the patient's topics; two
            // stored rows would throw here instead of answering.
            return Load(db => db.TopicMessages.Single(m => m.Topic.Patient.PatientID == patient.PatientID).Message);
        }

        /// <summary>
        /// Get_BroadcastPrintInfo of the second of two broadcasts of one author; returns the
        /// title it answers.
        /// </summary>
        public static string BroadcastPrintInfo()
        {
            User author = AddSiteStaff(AddSite("Clinic"));
            // Each call to add stores one broadcast and derives Message from the title, e.g.
            // "First news text". The author is looked up in the context that the Add callback
            // receives.
            Func<string, BroadcastMessage> add = title => Add<BroadcastMessage>((m, db) =>
            {
                m.Title = title;
                m.Message = title + " text";
                m.Author = db.Users.Single(u => u.UserID == author.UserID);
                m.CreatedDt = m.UpdatedDt = DateTime.Now;
            });
            add("First news");
            BroadcastMessage second = add("Second news");
            // Two broadcasts are stored, so answering the first one would not match the expected
            // title. The second one's BroadcastMessageID goes in the TopicId field of a
            // Get_TopicMessagesRequestClass.
            return Service(author).Get_BroadcastPrintInfo(new Ws.Get_TopicMessagesRequestClass { TopicId = second.BroadcastMessageID }).Title;
        }
    }

    /// <summary>
    /// Passes WsHost a name string of its own, distinct from the names of the other test classes'
    /// hosts.
    /// </summary>
    public class ChatTopicHost : WsHost { public ChatTopicHost() : base("so_test_ws_chat") { } }

    /// <summary>
    /// xUnit builds one ChatTopicHost for this class and hands the same instance to each test's
    /// constructor, so all five scenarios run on one host.
    /// </summary>
    public class ChatTopicTests : IClassFixture<ChatTopicHost>
    {
        readonly ChatTopicHost _Site;
        public ChatTopicTests(ChatTopicHost site) { _Site = site; }

        [Fact]
        public void TopicAndMessagesAreStoredAndShownOnlyToUsersWithAccess()
        {
            Assert.Equal("Follow-up/Open|True|First note,Second note|First note/True,Second note/True|0", _Site.Run("ChatTopic"));
        }

        [Fact]
        public void ToggleClosesAndReopensTheTopic()
        {
            Assert.Equal("True|False", _Site.Run("ToggleTopic"));
        }

        [Fact]
        public void TopicWithoutTitleIsRefused()
        {
            Assert.Equal("-1|0", _Site.Run("TopicWithoutTitle"));
        }

        [Fact]
        public void BroadcastLinkIsAnchoredOnce()
        {
            Assert.Equal("See <a href=\"http://example.test/info\" target=\"_blank\">http://example.test/info</a> today", _Site.Run("BroadcastLink"));
        }

        [Fact]
        public void BroadcastPrintInfoIsOfTheAskedBroadcast()
        {
            Assert.Equal("Second news", _Site.Run("BroadcastPrintInfo"));
        }
    }
}
