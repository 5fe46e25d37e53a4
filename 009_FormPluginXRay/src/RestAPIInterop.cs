/*
 * Stores X-ray form submissions keyed by a post id and finds them again. CreateXray parses a JSON
 * request and files a document on the referral with that post id in one unit of work. It saves
 * that document to get its DocumentID, then stores the XRay row, pointing at that ID, in a second
 * unit of work. HasXrayWithPostID returns the XRayID of a stored X-ray with a given post id, or
 * -1. CreateDocument is the shared helper that builds and adds a Document but leaves saving to its
 * caller.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using SecondOpinion;
using System.Data;
using Newtonsoft.Json;

namespace FormPlugin_XRay
{
    public class RestAPIInterop
    {
        public int HasXrayWithPostID(String postID)
        {
            // -1 means no X-ray carries this post id; if several do, FirstOrDefault returns just
            // one of them.
            int response = -1;
            var unitOfWork = new UnitOfWorkScope();

            try
            {
                XRay r = unitOfWork.DbContext.XRays.Where(x => x.PostID == postID).FirstOrDefault();
                if (r != null)
                {
                    response = r.XRayID;
                }
                return response;
            }
            finally
            {
                if (unitOfWork != null) unitOfWork.Dispose();
            }
        }

        /// <summary>
        /// Sets both timestamps to now, takes the file name and description from the document type
        /// looked up by GUID, and adds the document to unitOfWork without saving, so the caller
        /// must call SaveChanges before reading DocumentID, as CreateXray does.
        /// </summary>
        protected Document CreateDocument(SecondOpinion.UnitOfWorkScope unitOfWork, string documentTypeGUID, string tags, Referral referral, Patient patient, User author, string parentIDType = null)
        {
            var document = unitOfWork.DbContext.Create<Document>();

            document.CreatedDt = document.UpdatedDt = DateTime.Now;
            document.Referral = referral;
            document.Patient = patient;
            document.Author = author;

            document.DocumentType = SecondOpinionBus.Instance.Dal.GetDocumentTypeByDocumentTypeGUID(documentTypeGUID, parentIDType);

            document.FileName = document.DocumentType.Name;
            document.Tags = tags;
            document.Description = document.FileName;

            unitOfWork.DbContext.Add(document);

            return document;
        }

        /// <summary>
        /// Shape of the JSON text that CreateXray deserializes with Json.NET.
        /// </summary>
        public class XrayRequest
        {
            public string PostID { get; set; }
            public int PatientID { get; set; }
            public string LNMP { get; set; }
            public string FormType { get; set; }
            public string HealthFacility { get; set; }
            public string WardOp { get; set; }
            public string MOInCharge { get; set; }
            public string PrevXRays { get; set; }
            public string XRayRequested { get; set; }
            public string History { get; set; }
            public string HistOfMineWork { get; set; }
            public string HistOfMineWorkOther { get; set; }
            public DateTime DateTime { get; set; }
        }

        /// <summary>
        /// Files the form as a document on the referral with a matching post id, then stores the
        /// X-ray, and returns the new XRayID, or -1 when no referral has this post id.
        /// </summary>
        public int CreateXray(string xrayRequest)
        {
            int response = -1;
            XrayRequest oXrayRequest = JsonConvert.DeserializeObject<XrayRequest>(xrayRequest);

            var unitOfWork = new SecondOpinion.UnitOfWorkScope();
            int documentID;
            try
            {
                // An unknown PatientID yields null here, and the document is then filed with no
                // patient.
                var patient = unitOfWork.DbContext.Patients.FirstOrDefault(x => x.PatientID == oXrayRequest.PatientID);
                // If no referral has this post id, nothing is filed or stored and -1 is returned.
                var referral = unitOfWork.DbContext.Referrals.Where(x => x.PostID == oXrayRequest.PostID).FirstOrDefault();
                if (referral == null) return response;
                var document = CreateDocument(unitOfWork, "259dd4e2-d508-4b84-87b5-c201c20c0094", "", referral, patient, referral.Author);
                // Replaces the current-time stamps set by CreateDocument so the document dates
                // match the referral's creation time.
                document.CreatedDt = document.UpdatedDt = referral.CreatedDt;

                unitOfWork.SaveChanges();
                response = documentID = document.DocumentID;
            }
            finally
            {
                if (unitOfWork != null) unitOfWork.Dispose();
            }

            // Opened only after the document is saved, since the XRay needs its DocumentID; an
            // exception here leaves that document saved and passes to the caller.
            var xrayUnitOfWork = new UnitOfWorkScope();
            try
            {
                var xray = xrayUnitOfWork.DbContext.Create<XRay>(); ;
                xray.LNMP = oXrayRequest.LNMP;
                xray.FormType = oXrayRequest.FormType;
                xray.HealthFacility = oXrayRequest.HealthFacility;
                xray.HistOfMineWork = oXrayRequest.HistOfMineWork;
                xray.HistOfMineWorkOther = oXrayRequest.HistOfMineWorkOther;
                xray.History = oXrayRequest.History;
                xray.MOInCharge = oXrayRequest.MOInCharge;
                xray.PrevXRays = oXrayRequest.PrevXRays;
                xray.WardOp = oXrayRequest.WardOp;
                xray.XRayRequested = oXrayRequest.XRayRequested;
                xray.PostID = oXrayRequest.PostID;

                xray.DocumentID = documentID;

                xrayUnitOfWork.DbContext.Add(xray);

                xrayUnitOfWork.SaveChanges();
                // Overwrites the DocumentID held in response, so on success callers receive the
                // new XRayID.
                response = xray.XRayID;
            }
            finally
            {
                if (xrayUnitOfWork != null) xrayUnitOfWork.Dispose();
            }
            return response;
        }
    }
}
