/*
 * Serves session-enabled web methods that list a patient's earlier image documents as HTML
 * options, store and read a per-document tool-state string, record a COVID19 test result, and
 * accept captured media sent in pieces. The chunked upload spans three calls that share a
 * client-chosen upload id. SaveCapturedFileChunk appends each decoded piece to an id.bin file in
 * the Uploads folder and advances a counter kept in id.idx. GetCapturedFileChunkStatus reads that
 * counter so a client can resume. FinalizeCapturedFileChunk moves the .bin to its document path,
 * removes the .idx, saves a new Document and notifies ReviewHub clients.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using SecondOpinion.DataModel;
using SecondOpinion.Bus;
using SecondOpinion.Dal;

using System.Web.Http;
using LanraZo.Web;



using log4net;
using S3DSEncDec;




using System.Web.UI;

using System.Net.Http;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Interception;

using MySql.Data.MySqlClient;
using System.Data.Common;
using MySql.Data.Entity;

using Microsoft.AspNet.SignalR;

using SecondOpinion.SignalRHubs;


using System.Web.Configuration;

using System.Web.Caching;
using System.Net.Http.Headers;

using System.Web.Http.WebHost;
using ExifMetadata;



namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns an empty string when the user is not authenticated, the referral is not found or
        /// no image documents match; otherwise it returns one option element per image.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getDOMReferralAndPatientImages(int referralID)
        {
            string opts = "";
            if (!UserIsAuthenticated()) return opts;

            using (UnitOfWorkScope _unitOfWork = new UnitOfWorkScope())
            {
                Referral r = _unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == referralID).FirstOrDefault();
                if (r != null)
                {
                    var patID = r.Patient.PatientID;
                    /* Patient documents not attached to any referral. */
                    var patAllDocs = _unitOfWork.DbContext.Documents.Where(x =>  (x.DocumentType.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82" ||
                                                                                  x.DocumentType.GUID == "8796565b-dc2f-47ea-a1b9-3db50ea4af6a" ||
                                                                                  x.DocumentType.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc") &&
                                                                                  x.Referral == null &&
                                                                                  x.Patient != null &&
                                                                                  x.Patient.PatientID == patID).ToList();
                    /* Documents from the patient's other referrals. */
                    var resAllDocs = _unitOfWork.DbContext.Documents.Where(x =>   (x.DocumentType.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82" ||
                                                                                   x.DocumentType.GUID == "8796565b-dc2f-47ea-a1b9-3db50ea4af6a" ||
                                                                                   x.DocumentType.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc") &&
                                                                                   x.Patient != null &&
                                                                                   x.Patient.PatientID == patID &&
                                                                                   x.Referral != null &&
                                                                                   x.Referral.ReferralID != referralID).ToList();
                    // The two lists cannot overlap, because one requires no referral and the other
                    // requires a referral. Documents on the current referral itself are excluded
                    // from both.
                    var allDocs = patAllDocs.Union(resAllDocs).ToList();
                    // docIsImage runs in memory on the lists already loaded, not in the database
                    // query.
                    allDocs = allDocs.Where(d => docIsImage(d)).ToList();



                    foreach(Document d in allDocs)
                    {
                        string sURL = ResolveUrl(GetImageUrl(d));
                        string sLabel = d.Description;
                        string sCreatedDate = d.CreatedDt.ToString("g");
                        // The label is the culture's short date and time, then a break, then the
                        // description cut to 25 characters. For example, "Left hand photo taken at
                        // clinic visit" becomes "Left hand photo taken at ...". A null or empty
                        // description leaves only the date and the break.
                        string sDataImgLabel = sCreatedDate + "<br />"+
                                               HttpUtility.HtmlEncode(string.IsNullOrEmpty(sLabel) ? sLabel:
                                                     sLabel.Length>25 ? sLabel.Substring(0, 25) + "..." : sLabel
                                               );

                        // The description is encoded once, and then the whole label, including the
                        // break tag, is encoded again for the attribute. The option text is the
                        // DocumentID, so the selected value identifies the document.
                        opts += "<option data-img-label='"+HttpUtility.HtmlEncode(sDataImgLabel)+"' data-img-src='" + sURL + "'>" + d.DocumentID + "</option>";
                    }
                }
            }
            return opts;
        }

        /// <summary>
        /// Returns true only when the user is authenticated and the document exists. The stored
        /// state is replaced wholesale by request.ToolState, with no merge.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool CommitDocCSToolState(CommitDocToolStateRequest request)
        {
            bool isok = false;
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope _unitOfWork = new UnitOfWorkScope())
                {
                    Document doc = _unitOfWork.DbContext.Documents.Where(x => x.DocumentID == request.DocID).FirstOrDefault();
                    if (doc != null)
                    {
                        doc.CSToolState = request.ToolState;
                        _unitOfWork.DbContext.SaveChanges();
                        isok = true;
                    }
                }
            }
            return isok;
        }

        [WebMethod(EnableSession = true)]
        public string GetDocCSToolState(GetDocCSToolStateRequest request)
        {
            // "{}" is returned when the user is not authenticated or the document is missing. A
            // null stored state is passed through as null.
            string toolState = "{}";
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope _unitOfWork = new UnitOfWorkScope())
                {
                    Document doc = _unitOfWork.DbContext.Documents.Where(x => x.DocumentID == request.DocID).FirstOrDefault();
                    if (doc != null)
                    {
                        toolState = doc.CSToolState;
                    }
                }
            }
            return toolState;
        }



        [WebMethod(EnableSession = true)]
        public string GetVital_ComServer()
        {
            return Bus.GetVital_ComServer();
        }


        [WebMethod(EnableSession = true)]
        public DefaultSiteInfo GetUserDefaultSite()
        {
            return new DefaultSiteInfo(Bus.GetDefaultSite(CurrentUser));
        }


        /// <summary>
        /// Each site becomes Name_SiteID, for example "North_7". A name that itself contains an
        /// underscore has to be split at the last underscore.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<string> GetUserSites()
        {
            using (UnitOfWorkScope _unitOfWork = new UnitOfWorkScope())
            {
                // The user is reloaded through this unit of work rather than passing CurrentUser
                // directly.
                var _user = _unitOfWork.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();
                return Bus.GetUserAccessibleSites(_user).Select(x => x.Name + "_"+x.SiteID).ToList();
            }
        }

        [WebMethod(EnableSession = true)]
        public bool SetCorvid19Tested(SetCorvid19TestedRequest  request)
        {
            if (!UserIsAuthenticated()) return false;
            using (UnitOfWorkScope _unitOfWork = new UnitOfWorkScope())
            {
                // SingleOrDefault throws if more than one record shares the id.
                COVID19 cov19 = _unitOfWork.DbContext.COVID19s.Where(x => x.COVID19ID == request.Covid19Id).SingleOrDefault();
                if (cov19 != null)
                {
                    cov19.Tested = request.Tested;
                    cov19.TestedAddtnlInfo = request.AdditionalInfo;
                    _unitOfWork.DbContext.SaveChanges();
                    // Runs after the save and needs the record to have a Document with a Referral.
                    this.ForceReferralComplete(cov19.Document.Referral.ReferralID, string.Empty, string.Empty);
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Each chunk must arrive in order, starting at 0. Any rejection returns false and leaves
        /// both temp files unchanged.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool SaveCapturedFileChunk(SaveCapturedFileChunkRequest request)
        {
            if (!UserIsAuthenticated()) return false;
            if (request == null) return false;
            if (string.IsNullOrWhiteSpace(request.UploadId)) return false;
            if (request.ChunkIndex < 0) return false;
            if (string.IsNullOrEmpty(request.ChunkBase64)) return false;
            // 2,000,000 base64 characters decode to at most 1,500,000 bytes, because every 4
            // characters carry 3 bytes.
            if (request.ChunkBase64.Length > 2000000) return false; // base64 length safety (~1.5MB raw)

            byte[] chunk;
            try
            {
                chunk = Convert.FromBase64String(request.ChunkBase64);
            }
            catch
            {
                return false;
            }

            string tempDir = Path.Combine(SecondOpinionBus.Instance.GetDocumentPath(), "Uploads");
            Directory.CreateDirectory(tempDir);

            string tempFile = Path.Combine(tempDir, request.UploadId + ".bin");
            string idxFile  = Path.Combine(tempDir, request.UploadId + ".idx");
            // UploadId comes from the client, so an id containing ".." that resolves outside
            // Uploads is refused.
            if (!IsWithinFolder(tempDir, tempFile) || !IsWithinFolder(tempDir, idxFile)) return false;

            // A missing or unparseable .idx gives 0, so the first chunk of a new upload must be
            // index 0.
            int expected = 0;
            if (File.Exists(idxFile))
            {
                string txt = File.ReadAllText(idxFile);
                int.TryParse(txt, out expected);
            }

            // Sequential protection
            if (request.ChunkIndex != expected)
            {
                // For example, after chunks 0 and 1 the .idx holds 2, so a resent chunk 1 or a
                // skipped-ahead chunk 3 is refused. The client can ask GetCapturedFileChunkStatus
                // for the next index.
                return false;
            }

            // Append creates the .bin on the first chunk. FileShare.None makes a second writer to
            // the same upload fail while this one holds the file.
            using (FileStream fs = new FileStream(tempFile, FileMode.Append, FileAccess.Write, FileShare.None))
            {
                fs.Write(chunk, 0, chunk.Length);
            }

            // The counter advances only after the bytes are written, so it equals the number of
            // chunks stored.
            File.WriteAllText(idxFile, (expected + 1).ToString());
            return true;
        }

        /// <summary>
        /// Takes whatever the .bin holds. The chunk count in the .idx is not compared with any
        /// expected total.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool FinalizeCapturedFileChunk(FinalizeCapturedFileChunkRequest request)
        {
            if (!UserIsAuthenticated()) return false;
            if (request == null) return false;
            if (string.IsNullOrWhiteSpace(request.UploadId)) return false;

            string tempDir = Path.Combine(SecondOpinionBus.Instance.GetDocumentPath(), "Uploads");
            string tempFile = Path.Combine(tempDir, request.UploadId + ".bin");
            string idxFile  = Path.Combine(tempDir, request.UploadId + ".idx");
            if (!IsWithinFolder(tempDir, tempFile) || !IsWithinFolder(tempDir, idxFile)) return false;

            if (!File.Exists(tempFile)) return false;

            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // CreatedDatetTimeMS counts milliseconds since the Unix epoch in UTC. For example,
            // 86,400,000 gives 1970-01-02 00:00 UTC. It is used for both CreatedDt and UpdatedDt.
            var dt = epoch.AddMilliseconds(request.CreatedDatetTimeMS);

            string mime = (request.MimeType ?? "").ToLowerInvariant();
            // Any MIME type containing "image" maps to image and .jpg, so "image/png" also gets
            // .jpg. Anything else, including a missing type, maps to video and .3gp.
            string type = mime.Contains("image") ? "image" : "video";
            string ext  = mime.Contains("image") ? ".jpg" : ".3gp";

            // The "N" format gives 32 hex digits with no hyphens, for example image_ followed by
            // 32 hex digits and .jpg.
            string filename = type + "_" + Guid.NewGuid().ToString("N") + ext;

            using (UnitOfWorkScope _unitOfWork = new UnitOfWorkScope())
            {
                var patient = _unitOfWork.DbContext.Patients.FirstOrDefault(x => x.PatientID == request.PatientId);
                // This early return leaves the .bin and .idx in place, so finalizing can be
                // attempted again.
                if (patient == null || !Bus.UserHasAccessToPatient(CurrentUser, patient)) return false;

                var user = _unitOfWork.DbContext.Users.FirstOrDefault(x => x.UserID == CurrentUser.UserID);
                if (user == null) return false;

                Document doc = new Document
                {
                    FileName = filename,
                    CreatedDt = dt,
                    UpdatedDt = dt,
                    Author = user,
                    Patient = patient,
                    Description = type,
                    LaunchingUserID = user.UserID
                };

                string subarea;
                string serviceId;

                // A ReferralId of -1 or lower, or an id with no matching referral, files the
                // document under the patient. subarea and serviceId are what the hub broadcast
                // carries.
                if (request.ReferralId > -1)
                {
                    var referral = _unitOfWork.DbContext.Referrals.FirstOrDefault(x => x.ReferralID == request.ReferralId);
                    if (referral != null)
                    {
                        subarea = "Referral";
                        serviceId = referral.ReferralID.ToString();
                        doc.Referral = referral;

                        var repordDocType = _unitOfWork.DbContext.DocumentTypes
                            .FirstOrDefault(x => x.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82");
                        if (repordDocType != null) doc.DocumentType = repordDocType;
                    }
                    else
                    {
                        subarea = "Patient";
                        serviceId = patient.PatientID.ToString();
                    }
                }
                else
                {
                    subarea = "Patient";
                    serviceId = patient.PatientID.ToString();
                }

                // This fallback type covers patient-level documents and referral documents whose
                // type row was not found. If this row is also missing, DocumentType stays null.
                if (doc.DocumentType == null)
                {
                    var imgDocType = _unitOfWork.DbContext.DocumentTypes
                        .FirstOrDefault(x => x.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc");
                    if (imgDocType != null) doc.DocumentType = imgDocType;
                }

                // The path is built from the document's fields, so it is computed only after the
                // referral and type are set.
                var path = Bus.GetDocumentPathName(doc, DocumentVersionOptions.Original);
                var fInfo = new FileInfo(path);
                if (!fInfo.Directory.Exists) Directory.CreateDirectory(fInfo.Directory.FullName);

                // atomic move
                try
                {
                    // File.Move does not overwrite, so an existing target is deleted first. If the
                    // move throws, the file is copied with overwrite and the temp file is deleted.
                    if (File.Exists(path)) File.Delete(path);
                    File.Move(tempFile, path);
                }
                catch
                {
                    File.Copy(tempFile, path, true);
                    File.Delete(tempFile);
                }

                // Failure to delete the counter is ignored, because the data file has already been
                // moved.
                try { if (File.Exists(idxFile)) File.Delete(idxFile); } catch { }

                // The document row is saved only after its file is in place.
                _unitOfWork.DbContext.Add(doc);
                _unitOfWork.SaveChanges();

                Bus.CreateDocumentPreviewAndThumbnail(doc, false);

                var context = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                // The update goes to every connected client, not only to those viewing this
                // patient or referral.
                context.Clients.All.UpdateReview(subarea, serviceId);

                return true;
            }
        }

        /// <summary>
        /// Returns the next expected chunk index, which equals the number of chunks stored. It
        /// returns 0 for a blank id, a path outside Uploads, a missing .idx or unreadable content.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public int GetCapturedFileChunkStatus(string uploadId)
        {
            if (string.IsNullOrWhiteSpace(uploadId)) return 0;

            string tempDir = Path.Combine(SecondOpinionBus.Instance.GetDocumentPath(), "Uploads");
            Directory.CreateDirectory(tempDir);

            string idxFile = Path.Combine(tempDir, uploadId + ".idx");
            if (!IsWithinFolder(tempDir, idxFile)) return 0;
            if (!File.Exists(idxFile)) return 0;

            int v = 0;
            int.TryParse(File.ReadAllText(idxFile), out v);
            return v;
        }

        /// <summary>
        /// GetFullPath resolves ".." segments before the prefix test. The trailing separator stops
        /// a sibling such as Uploads2 from matching Uploads, and the comparison ignores case.
        /// </summary>
        private static bool IsWithinFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

    }
}
