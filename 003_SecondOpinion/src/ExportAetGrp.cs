using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    /// <summary>
    /// The export AE title group (PACS resource) of a site (Site.ExportAetGrp), as the MAID site
    /// list (utility GetMAIDSites) reads it.
    /// </summary>
    [Serializable]
    [Table("exportaetgrp")]
    public class ExportAetGrp
    {
        [Key]
        public int RsID { get; set; }
        public int MaxFreeCacheToUseMB { get; set; }
    }
}
