/*
 * Entity class for the topicmessage table: a message's text with its creation and update times,
 * linked to its author User and to its Topic.
 */
namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Serializable]
    [Table("topicmessage")]
    public class TopicMessage
    {
        [Key]
        public int TopicMessageID { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Nothing in this class sets either timestamp; the caller must fill both.
        /// </summary>
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }
        public virtual User Author { get; set; }
        public virtual Topic Topic { get; set; }
    }
}
