/*
 * Entity Framework entity for a file record stored in the communityfile table, linked to one Site,
 * one owning User and any number of Comment rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("communityfile")]
    public class CommunityFile
    {
        public CommunityFile()
        {
            // Starts with an empty set so code can add comments to a new, unsaved file without a
            // null check.
            this.Comments = new HashSet<Comment>();
        }
    
        [Key]
        public int CommunityFileID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public bool propagate { get; set; }
        public bool IsExternalLink { get; set; }
        public string ContainerName { get; set; }
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }

        public virtual Site Site { get; set; }
        public virtual User MyOwner { get; set; }
        public virtual ICollection<Comment> Comments { get; set; }
    }
}
