/*
 * Builds a flat response for one X-ray form. The constructor opens its own unit of work to find
 * the document the X-ray points to and copies that document's own ID and its referral, patient and
 * author IDs. It then copies the form's text fields straight from the XRay after that unit of work
 * is disposed, so only the ID fields depend on the database.
 */
using System.Linq;

namespace FormPlugin_XRay.RESTApi
{
    public class XRRACResponse
    {
        public class XRayFormResponse
        {
            public int DocumentID { get; set; }
            public int ReferralID { get; set; }
            public int PatientID { get; set; }
            public int Author_UserID { get; set; }
            public string FormType { get; set; }
            public string LNMP { get; set; }
            public string HealthFacility { get; set; }
            public string WardOp { get; set; }
            public string MOInCharge { get; set; }
            public string PrevXRays { get; set; }
            public string XRayRequested { get; set; }
            public string History { get; set; }
            public string HistOfMineWork { get; set; }
            public string HistOfMineWorkOther { get; set; }

            public XRayFormResponse(XRay x)
            {
                using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    // ToList loads the documents before the DocumentID filter runs, so the match
                    // happens in memory; when nothing matches, DocumentID, ReferralID, PatientID
                    // and Author_UserID all stay 0.
                    var document = unitOfWork.DbContext.Documents.ToList().Where(doc => doc.DocumentID == x.DocumentID).FirstOrDefault();
                    if (document != null)
                    {
                        DocumentID = document.DocumentID;
                        // Referral, Patient and Author are read while the unit of work is still
                        // open; a document with no patient leaves PatientID at 0.
                        ReferralID = document.Referral.ReferralID;
                        PatientID = document.Patient != null ? document.Patient.PatientID : 0;
                        Author_UserID = document.Author.UserID;
                    }
                }
                // These fields come from x whether or not a matching document was found.
                FormType = x.FormType;
                LNMP = x.LNMP;
                HealthFacility = x.HealthFacility;
                WardOp = x.WardOp;
                MOInCharge = x.MOInCharge;
                PrevXRays = x.PrevXRays;
                XRayRequested = x.XRayRequested;
                History = x.History;
                HistOfMineWork = x.HistOfMineWork;
                HistOfMineWorkOther = x.HistOfMineWorkOther;
            }
        }
    }
}
