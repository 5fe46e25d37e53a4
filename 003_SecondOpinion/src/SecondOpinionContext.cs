/*
 * Entity Framework entity classes for chat: a ChatThread row in chatthread owns its recipients,
 * messages and per-user read markers, while ChatMessage and ChatThreadUserRead point back to it
 * through ChatThreadID plus a virtual navigation property that EF can lazy-load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

namespace SecondOpinion
{
    [Table("chatthreaduserread")]
    [Serializable]
    public class ChatThreadUserRead
    {
        [Key]
        public int ChatThreadUserReadID { get; set; }
        public int ChatThreadID { get; set; }
        public int UserID { get; set; }
        /// <summary>
        /// Nullable, so a read marker can exist with no message recorded as read.
        /// </summary>
        public Nullable<int> LastReadMessageID { get; set; }
        public Nullable<DateTime> LastReadDateTime { get; set; }

        public virtual ChatThread ChatThread { get; set; }
    }

    [Table("chatthread")]
    [Serializable]
    public class ChatThread
    {
        /// <summary>
        /// Starts each navigation collection empty, so code can add recipients, messages or read
        /// markers to a new thread before it is saved without a null check.
        /// </summary>
        public ChatThread()
        {
            this.Recipients = new HashSet<ChatThreadRecipient>();
            this.Messages = new HashSet<ChatMessage>();
            this.UserReads = new HashSet<ChatThreadUserRead>();
        }

        [Key]
        public int ChatThreadID { get; set; }
        public int ThreadType { get; set; }
        public string Title { get; set; }
        public string RecipientSignature { get; set; }
        /// <summary>
        /// MaxLength limits both the column size and EF validation to 64 characters.
        /// </summary>
        [MaxLength(64)]
        public string RecipientSignatureHash { get; set; }
        public int CreatedByUserID { get; set; }
        public DateTime CreatedDt { get; set; }

        public virtual ICollection<ChatThreadRecipient> Recipients { get; set; }
        public virtual ICollection<ChatMessage> Messages { get; set; }
        public virtual ICollection<ChatThreadUserRead> UserReads { get; set; }
    }

    [Table("chatmessage")]
    [Serializable]
    public class ChatMessage
    {
        [Key]
        public int ChatMessageID { get; set; }
        public int ChatThreadID { get; set; }
        public int SenderUserID { get; set; }
        public string MessageText { get; set; }
        public DateTime CreatedDt { get; set; }

        public virtual ChatThread ChatThread { get; set; }
    }
}
