/*
 * Entity Framework entity for a row of the topic table: a discussion with its author, patient and
 * messages, plus string columns of addresses to copy in. Three unmapped properties wrap those
 * address columns in TopicEmailList objects, built once per instance, that write changes back into
 * the mapped strings.
 */
namespace SecondOpinion
{
    using System;
    using System.Collections.Generic;

    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("topic")]
    [Serializable]
    public class Topic
    {
        /// <summary>
        /// Messages starts as an empty set so a new topic can take messages before it is saved.
        /// </summary>
        public Topic()
        {
            this.Messages = new HashSet<TopicMessage>();
        }

        [Key]
        public int TopicID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool IsComplete { get; set; }
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }
        public System.DateTime? CloseDate { get; set; }
        public string CCReferrer { get; set; }
        public string CCReferrerNewEmail { get; set; }
        public string CCPatient { get; set; }
        public string CCPatientNewEmail { get; set; }
        public string RecipientSpecialists { get; set; }
        public string CommunicationStatus { get; set; }
        public string CoordinatorCommunicationStatus { get; set; }
        public string ERNotes { get; set; }
        public bool? IgnoreNotificationsForPatient { get; set; }

        /// <summary>
        /// The email columns above as lists (ws/utility.ChatTopics); made on first use, kept in memory.
        /// </summary>
        [NonSerialized] TopicEmailList _CCReferrersArray, _CCPatientsArray, _RecipientSpecialistsArray;
        /// <summary>
        /// The list is built from the column's value at first access, so a later direct assignment
        /// to CCReferrer is not seen by a list already built. The list writes its text back through
        /// the first callback and a new address into CCReferrerNewEmail through the second. After
        /// binary deserialization the cached field is null, so the list is rebuilt from the current
        /// string.
        /// </summary>
        [NotMapped]
        public TopicEmailList CCReferrersArray { get { return _CCReferrersArray ?? (_CCReferrersArray = new TopicEmailList(CCReferrer, x => CCReferrer = x, x => CCReferrerNewEmail = x)); } }
        [NotMapped]
        public TopicEmailList CCPatientsArray { get { return _CCPatientsArray ?? (_CCPatientsArray = new TopicEmailList(CCPatient, x => CCPatient = x, x => CCPatientNewEmail = x)); } }
        /// <summary>
        /// Passes null for the new-email callback; Topic has no NewEmail column for specialists.
        /// </summary>
        [NotMapped]
        public TopicEmailList RecipientSpecialistsArray { get { return _RecipientSpecialistsArray ?? (_RecipientSpecialistsArray = new TopicEmailList(RecipientSpecialists, x => RecipientSpecialists = x, null)); } }

        public virtual Patient Patient { get; set; }

        public virtual User Author { get; set; }
        public virtual ICollection<TopicMessage> Messages { get; set; }
    }
}
