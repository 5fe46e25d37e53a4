/*
 * Serves stored files over HTTP after working out which record a request names and checking that
 * the caller may see it. ProcessRequest reads its parameters from an encrypted 'encodedparams'
 * value or from the plain query string. It identifies the caller by session or by a token row,
 * then branches on document, community file, bulletin-board image or peer-review image to get an
 * original path, a path to send and a display name. The path to send may be a tiny or medium
 * rendition or a file-type icon. ConfigureResponse sets the headers, and the file goes out through
 * RangeDownload, which honors a single byte range, or, for .sov files, as a JPEG drawn by
 * CreateECG using the name stored in PatientName.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using S3DSEncDec;
using System.Data.Entity;

namespace MiteRen
{
    /// <summary>
    /// HTTP handler with read-only session access. IsReusable returns false, so ASP.NET does not
    /// reuse an instance and the PatientName set during one request is not carried into another.
    /// </summary>
    public class documenthandler : IHttpHandler, IReadOnlySessionState
    {
        /// <summary>
        /// Type GUID a document must carry for the bbid branch to find it; it is compared inside
        /// the database query.
        /// </summary>
        private const string BulletinBoardImageDocumentTypeGuid = "06cb33d2-7f9e-4ac0-8dba-c2534b77da15";
        /// <summary>
        /// Type GUID a peer-review document must carry, compared case-insensitively; any other type
        /// gives 404.
        /// </summary>
        private const string PeerReviewImageDocumentTypeGuid = "9fb0e638-399e-44f1-a91f-4ab496f5b5b8";

        /// <summary>
        /// Label for the ECG image. Each branch of ProcessRequest sets it before CreateECG reads
        /// it, so it must be assigned before the .sov rendering step.
        /// </summary>
        public string PatientName;

        public void ProcessRequest(HttpContext context)
        {
            // Request[...] also looks in form, cookie and server variables, so the encrypted
            // bundle need not arrive in the query string.
            string encodedParams = RequestParams.GetRequestParam<string>(context, "encodedparams") as string;
            RequestParams allRequestParams;

            if (!string.IsNullOrEmpty(encodedParams))
            {
                var s3ds = new S3DS();
                // URL decoding turns '+' into a space, so spaces are turned back into '+' before
                // decryption. The decrypted text is then parsed as a query string.
                var decryptedParams = s3ds.DecryptData(encodedParams.Replace(" ", "+"));

                allRequestParams = new RequestParams(HttpUtility.ParseQueryString(decryptedParams));
            }
            else
            {
                // Without an encrypted bundle, the plain query string supplies the same keys.
                allRequestParams = new RequestParams(context.Request.QueryString);
            }

            // The first non-empty id wins, in the order did, cfid, bbid, prdocid. For example, a
            // request with both did=5 and prdocid=7 takes the ordinary document path, which skips
            // the peer-review checks and headers.
            var idType = IDType.Document;
            bool peerReviewSafeRequest = false;

            if (!string.IsNullOrEmpty(allRequestParams.did))
            {
                idType = IDType.Document;
            }
            else if (!string.IsNullOrEmpty(allRequestParams.cfid))
            {
                idType = IDType.CommunityFile;
            }
            else if (!string.IsNullOrEmpty(allRequestParams.bbid))
            {
                idType = IDType.BulletinBoardImage;
            }
            else if (!string.IsNullOrEmpty(allRequestParams.prdocid))
            {
                idType = IDType.Document;
                // Marks the peer-review route. It reuses IDType.Document but is handled by its own
                // block in the switch and gets no-store headers later.
                peerReviewSafeRequest = true;
            }
            else
            {
                // A request with no recognised id parameter at all is answered with 500, not 400.
                context.Response.StatusCode = 500;
                context.ApplicationInstance.CompleteRequest();
                return;
            }

            // The switch fills these four values, and they are checked after the unit of work is
            // disposed.
            int id = 0;
            string fileName = null;
            string pathName = null;
            string thumbNailFilePath = null;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                // A session user takes precedence; the token is consulted only when the session
                // holds no UserID.
                User user = GetCurrentUser(context);
                if (user == null)
                {
                    if (!string.IsNullOrEmpty(allRequestParams.token))
                    {
                        // The token row yields a user id. FirstOrDefault returns 0 when no row
                        // matches, so only positive ids are loaded.
                        var tokenUsrId = unitOfWork.DbContext.Tokens.Where(u => u.myToken == allRequestParams.token).Select(u => u.UserId).FirstOrDefault();
                        if (tokenUsrId > 0)
                        {
                            user = unitOfWork.DbContext.Users.Where(u => u.UserID == tokenUsrId).FirstOrDefault();
                        }
                    }
                    if (user == null)
                    {
                        // Neither the session nor the token produced a user.
                        context.Response.StatusCode = 403;
                        context.ApplicationInstance.CompleteRequest();
                        return;
                    }
                }


                //if we get a Document ID, then check if Document is related to CommunityFile
                bool communityFileOfPatientDocument = false;
                // Pre-check for plain document ids: a document whose type GUID equals the fixed
                // value is served from its linked community file instead.
                if (idType == IDType.Document && !peerReviewSafeRequest)
                {
                    if (!int.TryParse(allRequestParams.did, out id))
                    {
                        context.Response.StatusCode = 500;
                        context.ApplicationInstance.CompleteRequest();
                        return;
                    }
                    Document document = MiteRenBus.Instance.Dal.GetDocumentByDocumentID(id);
                    if (document != null && document.DocumentType != null)
                    {
                        if (document.DocumentType.GUID == "b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad")
                        {
                            // Patient access is checked here because the community-file branch
                            // below skips its own access check in this case.
                            if (!MiteRenBus.Instance.UserHasAccessToPatient(user, document.Patient))
                            {
                                context.Response.StatusCode = 403;
                                context.ApplicationInstance.CompleteRequest();
                                return;
                            }

                            //if Document is an images or document of a CommunityFile, then query CommunityFile to obtain file information instead of Document
                            communityFileOfPatientDocument = true;
                            // The flag set above lets the CommunityFile case bypass
                            // UserHasAccessToCommunityFile. cfid is overwritten so that branch
                            // parses the linked file's id rather than the request's.
                            idType = IDType.CommunityFile;
                            id = document.CommFile.CommunityFileID;
                            allRequestParams.cfid = id.ToString();
                        }
                    }
                }

                switch (idType)
                {
                    case IDType.Document:
                        if (peerReviewSafeRequest)
                        {
                            // An id that fails to parse, or is zero or negative, is rejected with
                            // 400, unlike the 500 used for the other id parameters.
                            if (!int.TryParse(allRequestParams.prdocid, out id) || id <= 0)
                            {
                                context.Response.StatusCode = 400;
                                context.ApplicationInstance.CompleteRequest();
                                return;
                            }

                            // Include loads the document and its type in the same query, so the
                            // GUID comparison below needs no further loading.
                            var peerReviewDocument = unitOfWork.DbContext.PeerReviewDocuments.Include("Document.DocumentType")
                                .FirstOrDefault(x => x.DocumentID == id);
                            if (peerReviewDocument == null ||
                                peerReviewDocument.Document == null ||
                                peerReviewDocument.Document.DocumentType == null ||
                                !string.Equals(peerReviewDocument.Document.DocumentType.GUID, PeerReviewImageDocumentTypeGuid, StringComparison.OrdinalIgnoreCase))
                            {
                                context.Response.StatusCode = 404;
                                context.ApplicationInstance.CompleteRequest();
                                return;
                            }

                            // Access is decided per review, through the PeerReviewID of the
                            // matched row, not per patient.
                            if (!PeerReviewAccessPolicy.CanAccessReview(unitOfWork, user, peerReviewDocument.PeerReviewID))
                            {
                                context.Response.StatusCode = 403;
                                context.ApplicationInstance.CompleteRequest();
                                return;
                            }

                            // Only common raster image extensions are served on this route. A null
                            // file name gives an empty extension and fails the check.
                            var peerReviewDocumentExtension = Path.GetExtension(peerReviewDocument.Document.FileName ?? string.Empty);
                            if (!IsAllowedPeerReviewImageExtension(peerReviewDocumentExtension))
                            {
                                context.Response.StatusCode = 404;
                                context.ApplicationInstance.CompleteRequest();
                                return;
                            }

                            // The original and the sent file are the same here, so the size
                            // parameter is ignored on this route.
                            pathName = GetPeerReviewImagePathName(peerReviewDocument.Document);
                            thumbNailFilePath = pathName;
                            fileName = peerReviewDocument.Document.FileName;
                            PatientName = "Peer Review";
                            break;
                        }

                        if (!int.TryParse(allRequestParams.did, out id))
                        {
                            context.Response.StatusCode = 500;
                            context.ApplicationInstance.CompleteRequest();
                            return;
                        }

                        var document = MiteRenBus.Instance.Dal.GetDocumentByDocumentID(id);
                        if (document == null)
                        {
                            context.Response.StatusCode = 404;
                            context.ApplicationInstance.CompleteRequest();
                            return;
                        }

                        if (!MiteRenBus.Instance.UserHasAccessToPatient(user, document.Patient))
                        {
                            context.Response.StatusCode = 403;
                            context.ApplicationInstance.CompleteRequest();
                            return;
                        }

                        // The original path is always computed, because the icon fallback takes
                        // its file type from it and the final existence check requires it.
                        pathName = MiteRenBus.Instance.GetDocumentPathName(document, DocumentVersionOptions.Original);
                        fileName = document.FileName;
                        PatientName = document.Patient.FirstName + " " + document.Patient.LastName;

                        // size 't' selects the tiny rendition and 'm' the medium one; any other
                        // value, including none, sends the original. For example, a PDF with no
                        // tiny rendition falls back to the mapped File-pdf.png icon.
                        if (allRequestParams.size == "t")
                        {
                            thumbNailFilePath = MiteRenBus.Instance.GetDocumentPathName(document, DocumentVersionOptions.Tiny);
                            //if tiny thumbnail not exists, then use the file type icon
                            if (!File.Exists(thumbNailFilePath))
                                thumbNailFilePath = context.Server.MapPath(GetIconByFileType(pathName));
                        }
                        else if (allRequestParams.size == "m")
                        {
                            thumbNailFilePath = MiteRenBus.Instance.GetDocumentPathName(document, DocumentVersionOptions.Medium);
                            //if medium image not exists, then use the file type icon
                            if (!File.Exists(thumbNailFilePath))
                                thumbNailFilePath = context.Server.MapPath(GetIconByFileType(pathName));
                        }
                        else
                        {
                            thumbNailFilePath = pathName;
                        }
                        break;
                    case IDType.CommunityFile:
                        if (!int.TryParse(allRequestParams.cfid, out id))
                        {
                            context.Response.StatusCode = 500;
                            context.ApplicationInstance.CompleteRequest();
                            return;
                        }
                        var communityFile = unitOfWork.DbContext.CommunityFiles.Where(c => c.CommunityFileID == id).FirstOrDefault();
                        if (communityFile == null)
                        {
                            context.Response.StatusCode = 404;
                            context.ApplicationInstance.CompleteRequest();
                            return;
                        }

                        // Skipped when the document pre-check has already verified patient access
                        // for this file.
                        if (!communityFileOfPatientDocument && !MiteRenBus.Instance.UserHasAccessToCommunityFile(user, communityFile))
                        {
                            context.Response.StatusCode = 403;
                            context.ApplicationInstance.CompleteRequest();
                            return;
                        }

                        pathName = MiteRenBus.Instance.GetCommunityFilePathName(communityFile, DocumentVersionOptions.Original);
                        fileName = communityFile.Name;
                        // The display name comes from the owner when the file has no site, and
                        // from the site name otherwise.
                        PatientName = (communityFile.Site == null ? communityFile.MyOwner.FirstName + " " + communityFile.MyOwner.LastName : communityFile.Site.Name);

                        if (allRequestParams.size == "t")
                        {
                            //for an external link use the icon of its document type, else use the tiny version
                            if (communityFile.IsExternalLink)
                            {
                                // For an external link, both the original and the sent path are
                                // replaced by the large icon of a fixed document type, so the
                                // existence checks below test the icon. If that type row is
                                // missing, the request ends with 404.
                                var documentType = unitOfWork.DbContext.DocumentTypes.FirstOrDefault(x => x.GUID == "13ed4019-279e-48f9-9e40-0d7fc42b25c1");
                                if (documentType == null)
                                {
                                    context.Response.StatusCode = 404;
                                    context.ApplicationInstance.CompleteRequest();
                                    return;
                                }

                                thumbNailFilePath = pathName = context.Server.MapPath("~/images/" + documentType.LargeIcon);
                            }
                            else
                            {
                                thumbNailFilePath = MiteRenBus.Instance.GetCommunityFilePathName(communityFile, DocumentVersionOptions.Tiny);
                                //if tiny thumbnail not exists, then use the file type icon
                                if (!File.Exists(thumbNailFilePath))
                                    thumbNailFilePath = context.Server.MapPath(GetIconByFileType(pathName));
                            }
                        }
                        else if (allRequestParams.size == "m")
                        {
                            thumbNailFilePath = MiteRenBus.Instance.GetCommunityFilePathName(communityFile, DocumentVersionOptions.Medium);
                            //if medium image not exists, then use the file type icon
                            if (!File.Exists(thumbNailFilePath))
                                thumbNailFilePath = context.Server.MapPath(GetIconByFileType(pathName));
                        }
                        else
                        {
                            thumbNailFilePath = pathName;
                        }
                        break;
                    case IDType.BulletinBoardImage:
                        if (!int.TryParse(allRequestParams.bbid, out id))
                        {
                            context.Response.StatusCode = 500;
                            context.ApplicationInstance.CompleteRequest();
                            return;
                        }

                        // The query filters on both the id and the type GUID, so an id that
                        // belongs to another kind of document yields 404 here.
                        var bulletinBoardImage = unitOfWork.DbContext.Documents.Include("DocumentType")
                            .Where(x => x.DocumentID == id && x.DocumentType.GUID == BulletinBoardImageDocumentTypeGuid)
                            .FirstOrDefault();
                        if (bulletinBoardImage == null)
                        {
                            context.Response.StatusCode = 404;
                            context.ApplicationInstance.CompleteRequest();
                            return;
                        }

                        // Only the file-name part of the stored name is used, placed under the
                        // BulletinBoardImages folder.
                        pathName = GetBulletinBoardImagePathName(context, bulletinBoardImage);
                        thumbNailFilePath = pathName;
                        fileName = bulletinBoardImage.FileName;
                        PatientName = "Bulletin Board";

                        break;

                }
            }

            // An empty path also gives 404; the path helpers return an empty string for invalid
            // input.
            if (string.IsNullOrEmpty(pathName) || !File.Exists(pathName))
            {
                context.Response.StatusCode = 404;
                context.ApplicationInstance.CompleteRequest();
                return;
            }

            if (string.IsNullOrEmpty(thumbNailFilePath) || !File.Exists(thumbNailFilePath))
            {
                context.Response.StatusCode = 404;
                context.ApplicationInstance.CompleteRequest();
                return;
            }

            // The stored name's extension decides the route: .sov keeps the stored name, and
            // anything else takes the name of the file actually sent, so the headers match it.
            // Example: scan.pdf with size=t and no tiny rendition sends File-pdf.png, served as
            // image/png.
            var extension = Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
            if (extension != ".sov")
            {
                fileName = new FileInfo(thumbNailFilePath).Name;
                extension = Path.GetExtension(fileName).ToLowerInvariant();
            }

            // Peer-review images get no-cache, no-store and zero max-age on top of the private
            // one-minute policy ConfigureResponse set, plus nosniff.
            ConfigureResponse(context, fileName, extension, allRequestParams.downloadFile);
            if (peerReviewSafeRequest)
            {
                context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                context.Response.Cache.SetNoStore();
                context.Response.Cache.SetMaxAge(TimeSpan.Zero);
                context.Response.AddHeader("X-Content-Type-Options", "nosniff");
            }

            if (extension == ".sov") // Full Disclosure Signal Image
            {
                thumbNailFilePath = pathName; // always use original if this is signal

                // Defaults used when speed or style is absent or not a valid short; for example,
                // speed=abc keeps 3.
                short speed = 3;
                short style = 1;
                short parsedValue;

                if (!string.IsNullOrEmpty(allRequestParams.speedS) && short.TryParse(allRequestParams.speedS, out parsedValue))
                    speed = parsedValue;

                if (!string.IsNullOrEmpty(allRequestParams.styleS) && short.TryParse(allRequestParams.styleS, out parsedValue))
                    style = parsedValue;

                // The rendered JPEG is held fully in memory, so its length is known and sent as
                // Content-Length before the bytes are written.
                var bytesCreated = CreateECG(thumbNailFilePath, speed, allRequestParams.size, style);
                context.Response.BufferOutput = false;
                context.Response.AddHeader("Content-Length", bytesCreated.Length.ToString());
                context.Response.OutputStream.Write(bytesCreated, 0, bytesCreated.Length);
                context.ApplicationInstance.CompleteRequest();
            }
            else
                RangeDownload(thumbNailFilePath, context);

        }

        /// <summary>
        /// Resets the response and sets the shared headers: short private caching, a content type
        /// from the extension, and a Content-Disposition of attachment when downloadFile is true or
        /// inline otherwise.
        /// </summary>
        private static void ConfigureResponse(HttpContext context, string filename, string fileExtension, bool downloadFile)
        {
            var response = context.Response;
            response.Clear();
            response.BufferOutput = false;

            response.Cache.SetCacheability(HttpCacheability.Private);
            response.Cache.SetMaxAge(TimeSpan.FromMinutes(1));
            response.Cache.SetValidUntilExpires(true);

            response.ContentType = GetContentType(fileExtension);

            // Path.GetFileName drops any directory part, and quotes, CR and LF are removed so the
            // name stays one quoted header value. A null name becomes 'document'.
            var safeFileName = Path.GetFileName(filename ?? "document").Replace("\"", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
            if (downloadFile)
            {
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + safeFileName + "\"");
            }
            else
            {
                response.AddHeader("Content-Disposition", "inline; filename=\"" + safeFileName + "\"");
            }
        }

        /// <summary>
        /// Builds the storage path for a bulletin-board image. It returns an empty string for a
        /// null context or document, a non-positive id or an empty name, and the caller turns that
        /// into 404.
        /// </summary>
        private static string GetBulletinBoardImagePathName(HttpContext context, Document document)
        {
            if (context == null || document == null || document.DocumentID <= 0)
            {
                return string.Empty;
            }

            // Only the final name segment is kept, so a stored name like 'x/y.png' maps to
            // BulletinBoardImages/y.png under the document root.
            var fileName = Path.GetFileName(document.FileName ?? string.Empty);
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }

            return Path.Combine(
                MiteRenBus.Instance.GetDocumentPath(),
                "BulletinBoardImages",
                fileName);
        }

        /// <summary>
        /// Same scheme as GetBulletinBoardImagePathName, but under PeerReviewImages and without
        /// needing a context.
        /// </summary>
        private static string GetPeerReviewImagePathName(Document document)
        {
            if (document == null || document.DocumentID <= 0)
            {
                return string.Empty;
            }

            var fileName = Path.GetFileName(document.FileName ?? string.Empty);
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }

            return Path.Combine(
                MiteRenBus.Instance.GetDocumentPath(),
                "PeerReviewImages",
                fileName);
        }

        /// <summary>
        /// Case-insensitive allowlist for the peer-review route: '.PNG' passes, while '.svg' and an
        /// empty extension fail.
        /// </summary>
        private static bool IsAllowedPeerReviewImageExtension(string extension)
        {
            return string.Equals(extension, ".jpg", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(extension, ".jpeg", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(extension, ".png", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(extension, ".gif", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(extension, ".webp", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(extension, ".bmp", StringComparison.OrdinalIgnoreCase);
        }


        #region RangeDownload

        /// <summary>
        /// Sends the file with 200, or with 206 for one satisfiable 'bytes=' range. Multiple ranges
        /// and malformed or out-of-range specs get 416. A Range header that does not start with
        /// 'bytes=' is ignored and the whole file is sent.
        /// </summary>
        private void RangeDownload(string fullpath, HttpContext context)
        {
            var response = context.Response;
            var request = context.Request;
            FileInfo fileinfo = new FileInfo(fullpath);
            if (!fileinfo.Exists)
            {
                response.StatusCode = 404;
                context.ApplicationInstance.CompleteRequest();
            }
            else
            {
                long fileSize = fileinfo.Length;
                response.BufferOutput = false;
                response.AddHeader("Accept-Ranges", "bytes");

                // An empty file has no valid byte positions, so it is sent whole with length 0
                // before any range is read.
                if (fileSize == 0)
                {
                    response.StatusCode = 200;
                    response.AddHeader("Content-Length", "0");
                    context.ApplicationInstance.CompleteRequest();
                    return;
                }

                long rangeStart = 0;
                long rangeEnd = fileSize - 1;
                string rangeHeader = request.Headers["Range"];

                if (!string.IsNullOrEmpty(rangeHeader) && rangeHeader.StartsWith("bytes=", StringComparison.OrdinalIgnoreCase))
                {
                    // The text after the 6-character 'bytes=' prefix, for example '100-199'.
                    string rangeSpec = rangeHeader.Substring(6).Trim();
                    if (rangeSpec.Contains(","))
                    {
                        SendRangeNotSatisfiable(context, fileSize);
                        return;
                    }

                    int dashIndex = rangeSpec.IndexOf('-');
                    if (dashIndex < 0)
                    {
                        SendRangeNotSatisfiable(context, fileSize);
                        return;
                    }

                    string startPart = rangeSpec.Substring(0, dashIndex).Trim();
                    string endPart = rangeSpec.Substring(dashIndex + 1).Trim();

                    // The suffix form '-N' asks for the last N bytes. For a 1000-byte file, '-300'
                    // gives 700-999, and '-5000' is clamped to the whole file, 0-999.
                    if (string.IsNullOrEmpty(startPart))
                    {
                        if (!long.TryParse(endPart, out long suffixLength) || suffixLength <= 0)
                        {
                            SendRangeNotSatisfiable(context, fileSize);
                            return;
                        }

                        if (suffixLength > fileSize)
                        {
                            suffixLength = fileSize;
                        }

                        rangeStart = fileSize - suffixLength;
                        rangeEnd = fileSize - 1;
                    }
                    else
                    {
                        // Start form 'S-' or 'S-E'. An open end runs to the last byte; for
                        // example, '100-' on 1000 bytes gives 100-999.
                        if (!long.TryParse(startPart, out rangeStart))
                        {
                            SendRangeNotSatisfiable(context, fileSize);
                            return;
                        }

                        if (!string.IsNullOrEmpty(endPart))
                        {
                            if (!long.TryParse(endPart, out rangeEnd))
                            {
                                SendRangeNotSatisfiable(context, fileSize);
                                return;
                            }
                        }
                        else
                        {
                            rangeEnd = fileSize - 1;
                        }
                    }

                    // A start at or past the end, such as '1000-' on 1000 bytes, or an end before
                    // the start cannot be satisfied.
                    if (rangeStart < 0 || rangeStart >= fileSize || rangeEnd < rangeStart)
                    {
                        SendRangeNotSatisfiable(context, fileSize);
                        return;
                    }

                    // An end past the file is clamped: '900-5000' on 1000 bytes becomes 900-999,
                    // which is 100 bytes.
                    if (rangeEnd >= fileSize)
                    {
                        rangeEnd = fileSize - 1;
                    }

                    long contentLength = rangeEnd - rangeStart + 1;
                    response.StatusCode = 206;
                    response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", rangeStart, rangeEnd, fileSize));
                    response.AddHeader("Content-Length", contentLength.ToString());
                    // TransmitFile streams only contentLength bytes starting at rangeStart,
                    // matching the Content-Range header.
                    response.TransmitFile(fullpath, rangeStart, contentLength);
                }
                else
                {
                    response.StatusCode = 200;
                    response.AddHeader("Content-Length", fileSize.ToString());
                    response.TransmitFile(fullpath);
                }

                context.ApplicationInstance.CompleteRequest();

            }

        }

        /// <summary>
        /// Ends the request with 416 and reports the full size in Content-Range, so the client can
        /// retry with a valid range.
        /// </summary>
        private static void SendRangeNotSatisfiable(HttpContext context, long size)
        {
            context.Response.StatusCode = 416;
            context.Response.AddHeader("Content-Range", "bytes */" + size);
            context.ApplicationInstance.CompleteRequest();
        }



        #endregion


        /// <summary>
        /// Maps the original file's extension, case-insensitively, to an app-relative icon path;
        /// callers pass the result to Server.MapPath. Unlisted extensions, such as '.zip', get the
        /// generic icon.
        /// </summary>
        private string GetIconByFileType(string originalPathname)
        {
            var fileInfo = new FileInfo(originalPathname);
            var extension = fileInfo.Extension.ToLowerInvariant();

            //a default icon
            var thumbnailtPath = @"~/images/fileTypes/File-Generic.png";

            switch (extension)
            {
                case ".avi":
                case ".mpg":
                case ".mpeg":
                    thumbnailtPath = @"~/images/fileTypes/File-avi2.png";
                    break;

                case ".3gp":
                case ".mp4":
                    thumbnailtPath = @"~/images/fileTypes/File-mp4.png";
                    break;

                case ".mp3":
                    thumbnailtPath = @"~/images/fileTypes/File-mp3.png";
                    break;

                case ".txt":
                    thumbnailtPath = @"~/images/fileTypes/File-txt.png";
                    break;

                case ".rtf":
                    thumbnailtPath = @"~/images/fileTypes/File-rtf.png";
                    break;

                case ".pdf":
                    thumbnailtPath = @"~/images/fileTypes/File-pdf.png";
                    break;

                case ".ppt":
                case ".pptx":
                    thumbnailtPath = @"~/images/fileTypes/File-ppt.png";
                    break;

                case ".doc":
                case ".docx":
                    thumbnailtPath = @"~/images/fileTypes/File-doc.png";
                    break;

                case ".xls":
                case ".xlsx":
                    thumbnailtPath = @"~/images/fileTypes/File-xls.png";
                    break;
            }

            return thumbnailtPath;
        }

        /// <summary>
        /// Abort callback required by Image.GetThumbnailImage; returning false lets thumbnail
        /// creation go ahead.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Draws the .sov signal file through ECGGraph with the given style, speed and PatientName,
        /// then encodes it as JPEG, shrunk to 128 by 128 when size is 't'.
        /// </summary>
        private byte[] CreateECG(string fName, short speed, string size, short style)
        {
            ECGGraph grfECG = new ECGGraph();

            try
            {
                grfECG.Style = style;
                grfECG.Speed = speed;
                grfECG.PatienName = PatientName;
                grfECG.EcgFile = fName;

                // Update runs after all properties are set, since imgECG is read right after it.
                grfECG.Update();

                if (size == "t")
                {
                    using (Image miniECGimg = grfECG.imgECG.GetThumbnailImage(128, 128, new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback), IntPtr.Zero))
                    {
                        return imageToByteArray(miniECGimg);
                    }

                }
                else
                {
                    return imageToByteArray(grfECG.imgECG);
                }
            }
            finally
            {
                // The bytes have already been copied when finally runs, so disposing the rendered
                // image here does not affect the returned array.
                if (grfECG.imgECG != null)
                    grfECG.imgECG.Dispose();
            }

        }

        /// <summary>
        /// Always encodes as JPEG, which matches the image/jpeg content type GetContentType gives
        /// .sov files.
        /// </summary>
        private byte[] imageToByteArray(Image imageIn)
        {
            using (var ms = new MemoryStream())
            {
                imageIn.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns a MIME type for an extension with or without its dot; for example, '.JPG'
        /// becomes 'jpg' and maps to image/jpeg. Anything unlisted, including mp3 and txt, falls
        /// back to application/octet-stream.
        /// </summary>
        private static string GetContentType(string extension)
        {
            //replace any the dot '.' from the filename
            extension = (extension ?? string.Empty).Replace(".", string.Empty).ToLowerInvariant();

            // 'sov' maps to image/jpeg because .sov files are sent as rendered JPEG images.
            if (extension == "jpeg" || extension == "jpg" || extension == "sov")
            {
                return @"image/jpeg";
            }
            else if (extension == "gif")
            {
                return "image/gif";
            }
            else if (extension == "png")
            {
                return "image/png";
            }
            else if (extension == "webp")
            {
                return "image/webp";
            }
            else if (extension == "bmp")
            {
                return "image/bmp";
            }
            else if (extension == "tab" || extension == "csv" || extension == "xls" || extension == "xlsx")
            {
                return "application/vnd.ms-excel";
            }

            else if (extension == "doc" || extension == "docx")
            {
                return "application/msword";
            }
            else if (extension == "avi")
            {
                return "video/avi";
            }
            else if (extension == "pdf")
            {
                return "application/pdf";
            }
            else if (extension == "3gp")
            {
                return "video/3gpp";
            }
            else if (extension == "mp4")
            {
                return "video/mp4";
            }

            return "application/octet-stream";
        }

        /// <summary>
        /// Reads UserID from the read-only session and loads that user. It returns null when the
        /// session holds none, and ProcessRequest then tries the token.
        /// </summary>
        private User GetCurrentUser(HttpContext context)
        {
            if (context.Session["UserID"] != null)
            {
                int userID = Convert.ToInt32(context.Session["UserID"]);

                return MiteRenBus.Instance.Dal.GetUserByUserID(userID);
            }

            return null;
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        #region Nested type: RequestParams

        /// <summary>
        /// Holds the recognised request keys after parsing. It is built from either the decrypted
        /// bundle or the plain query string, and the document pre-check rewrites cfid.
        /// </summary>
        public class RequestParams
        {
            private string _bbid;
            private string _prdocid;
            private string _did;
            private string _cfid;
            private string _size;
            private string _speedS;
            private string _styleS;
            private bool _downloadFile;
            private string _token;

            public string bbid
            {
                get { return _bbid; }
                set { _bbid = value; }
            }

            public string prdocid
            {
                get { return _prdocid; }
                set { _prdocid = value; }
            }

            public string did
            {
                get { return _did; }
                set { _did = value; }
            }

            public string cfid
            {
                get { return _cfid; }
                set { _cfid = value; }
            }

            public string size
            {
                get { return _size; }
                set { _size = value; }
            }

            public string speedS
            {
                get { return _speedS; }
                set { _speedS = value; }
            }

            public string styleS
            {
                get { return _styleS; }
                set { _styleS = value; }
            }

            public bool downloadFile
            {
                get { return _downloadFile; }
                set { _downloadFile = value; }
            }

            public string token
            {
                get { return _token; }
                set { _token = value; }
            }

            /// <summary>
            /// Missing keys stay null. 'speed' and 'style' are stored in speedS and styleS, and
            /// downloadFile is true only for exactly '1'.
            /// </summary>
            public RequestParams(NameValueCollection allParams)
            {
                bbid = allParams.Get("bbid");
                prdocid = allParams.Get("prdocid");
                did = allParams.Get("did");
                cfid = allParams.Get("cfid");
                size = allParams.Get("size");
                speedS = allParams.Get("speed");
                styleS = allParams.Get("style");
                downloadFile = (allParams.Get("downloadFile") == "1");
                token = allParams.Get("token");
            }

            /// <summary>
            /// Returns the raw value when T is string and an int when T is int. It returns null
            /// when the parameter is absent or T is any other type, and int.Parse throws on
            /// non-numeric input.
            /// </summary>
            public static object GetRequestParam<T>(HttpContext context, string param)
            {
                if (context.Request[param] != null)
                {

                    if (typeof(T) == typeof(string))
                    {
                        return context.Request[param].ToString();
                    }
                    else if (typeof(T) == typeof(int))
                    {
                        return int.Parse(context.Request[param].ToString());
                    }
                }

                return null;
            }


        }

        #endregion


    }
}
