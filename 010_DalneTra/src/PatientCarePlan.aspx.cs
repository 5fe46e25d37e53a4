/*
 * Entity class that data annotations map to the patientcareplan table, keyed by PatientCarePlanID
 * and holding a DocumentID. Its other columns are all strings and mostly come in pairs of a value
 * and its description, such as ChlCult with ChlCultDesc and MedFoll with MedFollDes. Three
 * free-text columns close the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SecondOpinion;

namespace DalneTra
{
    [Serializable]
    [System.ComponentModel.DataAnnotations.Schema.Table("patientcareplan")]
    public class PatientCarePlan : BaseQAProperties
    {
        #region Members
        [System.ComponentModel.DataAnnotations.Key()]
        public int PatientCarePlanID { get; set; }
        public int DocumentID { get; set; }
        public string STInfTests { get; set; }
        public string STInfTDesc { get; set; }
        public string UrineTsts { get; set; }
        public string UrineTDesc { get; set; }
        public string ChlCult { get; set; }
        public string ChlCultDesc { get; set; }
        public string NAASwab { get; set; }
        public string NAASwabDesc { get; set; }
        /// <summary>
        /// AddSerRec's description column is ASerRecDesc, and AddSerRecTimes further down belongs
        /// to the same group.
        /// </summary>
        public string AddSerRec { get; set; }
        public string ASerRecDesc { get; set; }
        public string MedFoll { get; set; }
        public string MedFollDes { get; set; }
        public string SndCase { get; set; }
        public string SndCaseDesc { get; set; }
        public string AddServ { get; set; }
        public string AddServDesc { get; set; }
        public string PlanOfCare { get; set; }
        public string AddSerRecTimes { get; set; }
        public string SerologyClerifyDates { get; set; }

        #endregion

        /// <summary>
        /// Explicit parameterless constructor, the form Entity Framework uses to create instances
        /// when it reads rows.
        /// </summary>
        public PatientCarePlan() { }
    }
}
