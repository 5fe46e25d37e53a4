/*
 * Entity Framework entity mapped to the xray table: one row per X-Ray form, keyed by XRayID. It is
 * linked to its document by DocumentID, and the form answers and PostID are stored as strings.
 * Serializable allows instances in binary-serialized state.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace FormPlugin_XRay {
    [Serializable]
    [Table("xray")]
    public class XRay {
        public XRay() {
        }

        [Key]
        public int XRayID { get; set; }
        public int DocumentID { get; set; }
        public String FormType { get; set; }
        public String LNMP { get; set; }
        public String HealthFacility { get; set; }
        public String WardOp { get; set; }
        public String MOInCharge { get; set; }
        public String PrevXRays { get; set; }
        public String XRayRequested { get; set; }
        public String History { get; set; }
        public String HistOfMineWork { get; set; }
        public String HistOfMineWorkOther { get; set; }
        public String PostID { get; set; }
    }
}
