/*
 * Entity mapped to bulletinboarduserread that records, for a user and a template, whether it was
 * read and when.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("bulletinboarduserread")]
    public class BulletinBoardUserRead
    {
        public BulletinBoardUserRead()
        {
            
        }

        [Key]
        public int BulletinBoardUserReadId { get; set; }
        public int UserId { get; set; }
        public int TemplateId { get; set; }
        public bool IsRead { get; set; }
        /// <summary>
        /// This DateTime is non-nullable, so every row carries a time even when IsRead is false.
        /// </summary>
        public DateTime ReadDateTime { get; set; }

    }
}
