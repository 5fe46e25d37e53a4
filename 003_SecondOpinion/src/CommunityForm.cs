/*
 * Entity mapped to the communityform table and keyed by CommunityFormID. It holds a flag, a
 * document type identifier string, creation and update timestamps, and a link to a Site.
 */
using System;
using System.Security.Principal;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using System.Xml.Serialization;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("communityform")]
    public class CommunityForm
    {
        [Key]
        
        public int CommunityFormID { get; set; }

        public bool propagate { get; set; }
        public string DocumentTypeGUID { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }




        /// <summary>
        /// Declared virtual so Entity Framework can override it in a proxy for lazy loading. No
        /// foreign key property is declared, so the key column comes from model conventions.
        /// </summary>
        public virtual Site Site { get; set; }


    }
}
