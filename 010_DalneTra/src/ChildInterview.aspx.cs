/*
 * Entity class that data annotations map to the childinterview table, keyed by ChildInterviewID,
 * holding a DocumentID and four string columns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SecondOpinion;

namespace DalneTra
{
    [Serializable]
    [System.ComponentModel.DataAnnotations.Schema.Table("childinterview")]
    public class ChildInterview : BaseQAProperties
    {
        #region Members
        [System.ComponentModel.DataAnnotations.Key()]
        public int ChildInterviewID { get; set; }
        public int DocumentID { get; set; }
        public string MedInfDisc { get; set; }
        public string MedInfDesc { get; set; }
        public string MedInfChild { get; set; }
        public string InfChDSANE { get; set; }

        /// <summary>
        /// Explicit parameterless constructor, the form Entity Framework uses to create instances
        /// when it reads rows.
        /// </summary>
        public ChildInterview() { }
        #endregion
    }
}
