/*
 * Entity Framework entity for table sopsitecodeasset, keyed by an int, holding a site code,
 * contacts stored as JSON text, account details, status flags, two timestamps and a link to an
 * SOPLog entry.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("sopsitecodeasset")]
    public class SOPSiteCodeAsset
    {
        public SOPSiteCodeAsset()
        {
        }

        [Key]
        public int SOPSiteCodeAssetID { get; set; }
        public string SiteCode { get; set; }
        public string ContactsJSON { get; set; }
        /// <summary>
        /// Column added by the SOPSiteCodeAssetUnknown migration as non-nullable.
        /// </summary>
        public bool IsUnknown { get; set; }
        public string AccountEmail { get; set; }
        public string AccountPhone { get; set; }
        public string AccountName { get; set; }
        public bool IsContactsPending { get; set; }
        public DateTime LastSentEmailToCorp { get; set; }
        public DateTime ExpirationDt { get; set; }
        public virtual SOPLog LastLog { get; set; }
    }
}
