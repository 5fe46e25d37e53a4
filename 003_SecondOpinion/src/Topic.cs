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
        /// Starts with an empty message set so messages can be added to a new topic without a null
        /// check.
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

        /// <summary>
        /// Virtual so Entity Framework can lazy-load the linked records.
        /// </summary>
        public virtual Patient Patient { get; set; }

        public virtual User Author { get; set; }
        public virtual ICollection<TopicMessage> Messages { get; set; }
    }
}
