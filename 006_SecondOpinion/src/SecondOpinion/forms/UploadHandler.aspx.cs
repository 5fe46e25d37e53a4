/*
 * Receives an uploaded file over HTTP, either as a raw octet-stream body or as the first file of a
 * multipart form. It writes the file to a path from ws.utility, at an offset derived from the
 * chunk index. Query-string values pick the owning object and user, and auth is set on the utility
 * before any path or write call. After the last chunk it calls uploadComplete and, on success,
 * looks up the matching Document or CommunityFile id. Responses are JSON-RPC style bodies: the id
 * (or -1) on success, or HTTP 500 with code 100 after logging.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using SecondOpinion.ws;
using System.Linq.Expressions;
using System.Web.Services;
using System.IO;

namespace SecondOpinion.forms
{
    [WebService(Namespace = "http://service.example")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class UploadHandler : IHttpHandler, IRequiresSessionState
    {      
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                
                // A missing chunk or chunks value defaults to 0, so a single-part upload is chunk
                // 0 of 0; a non-numeric value throws into the outer catch.
                int chunk = context.Request["chunk"] != null ? int.Parse(context.Request["chunk"]) : 0;
                int chunks = context.Request["chunks"] != null ? int.Parse(context.Request["chunks"]) : 0;
                string originalFileName = context.Request["name"] != null ? context.Request["name"] : "";
                // Slashes, backslashes and single quotes are stripped from the client-supplied
                // name, so only a bare file name reaches the path and FileInfo steps.
                originalFileName = originalFileName.Replace("/", "").Replace("\'", "").Replace("\\", "");
                Byte[] theFileData = null;

                if (context.Request.ContentType == "application/octet-stream" && context.Request.ContentLength > 0)
                {
                    theFileData = new byte[context.Request.InputStream.Length];
                    context.Request.InputStream.Read(theFileData, 0, theFileData.Length);
                }
                //if file pasted (not plupload). we submit multipart. FileData only
                else if (context.Request.ContentType.Contains("multipart/form-data") && context.Request.Files.Count > 0 && context.Request.Files[0].ContentLength > 0)
                {
                    theFileData = new byte[context.Request.Files[0].InputStream.Length];
                    context.Request.Files[0].InputStream.Read(theFileData, 0, theFileData.Length);
                    // The name parameter wins; the posted file's own name is used only when no
                    // name was sent.
                    if (originalFileName == String.Empty)
                    {
                        originalFileName = context.Request.Files[0].FileName;
                    }
                }

                // When neither body type matched, nothing further runs and no response body is
                // written.
                if (theFileData != null)
                {
                    try
                    {
                        mdlUpload uploadModel = new mdlUpload();

                        string IdType = context.Request.QueryString["IdType"];
                        string patId = context.Request.QueryString["patId"];
                        string objId = context.Request.QueryString["objId"];
                        string userId = context.Request.QueryString["userId"];
                        string propagate = context.Request.QueryString["propagate"];
                        string containername = context.Request.QueryString["containername"];
                        ws.utility wsutility = new utility();
                        ws.utility.HttpContextInfo httpcontextinfo = new ws.utility.HttpContextInfo();

                        // Auth must be set before getUploadPath and UploadFile run; a missing
                        // soauth or a non-numeric userId throws into the inner catch.
                        httpcontextinfo.soauth = context.Request["soauth"].ToString();
                        httpcontextinfo.UserId = int.Parse(userId);
                        wsutility.setAuth(httpcontextinfo);

                        // A community file container is redirected to its Site: IdType becomes
                        // "Site" and objId becomes the owning site's id, while an unmatched id
                        // keeps the given objId with IdType still "Site".
                        if (IdType.ToLower() == "communityfilecontainer")
                        {
                            using (var db = new UnitOfWorkScope())
                            {
                                IdType = "Site";
                                int objIdAsInt = int.Parse(objId);
                                CommunityFile dCaseCommunityFile = db.DbContext.CommunityFiles.Where(x => x.CommunityFileID == objIdAsInt).FirstOrDefault();
                                if (dCaseCommunityFile != null)
                                    objId = dCaseCommunityFile.Site.SiteID.ToString();
                            }
                        }


                        FileInfo orginalFileInfo = new FileInfo(originalFileName);
                        // Only the first chunk gets a new name: 32 hex digits of a GUID plus the
                        // original extension, so "scan.pdf" becomes "<32 hex>.pdf"; later chunks
                        // pass an empty name to getUploadPath.
                        string guidedFileName = chunk == 0 ? Guid.NewGuid().ToString("N") + orginalFileInfo.Extension : "";
                        string fpath = wsutility.getUploadPath(guidedFileName, "", IdType, int.Parse(objId), "", "", originalFileName, int.Parse(userId));
                        // The stored name is the last segment of the returned path, split on
                        // either separator, and it is used again for completion and the database
                        // lookup.
                        string[] pr = fpath.Split('\\', '/');
                        uploadModel.GUIDFileName = pr[pr.Length - 1];

                        // The offset is chunk times 1 MiB, so chunk 3 starts at 3145728; the long
                        // literal keeps the product in 64 bits.
                        long start = 0;
                        if (chunk > 0)
                        {
                            //we are assuming the max chunk size = 1MB 
                            start = chunk * 1048576L;
                        }

                        wsutility.UploadFile(theFileData, start, fpath);
                        bool complete = false; //set to true at completion (last call)

                        // With chunks = 5, completion runs on chunk 4 (the last of 0..4); when
                        // chunks is 0, only chunk 0 satisfies chunk == chunks.
                        if (chunks != 0)
                        {
                            if (chunk == chunks - 1)
                                complete = wsutility.uploadComplete("", uploadModel.GUIDFileName, int.Parse(propagate));
                        }
                        else
                        {
                            if (chunk == chunks)
                                complete = wsutility.uploadComplete("", uploadModel.GUIDFileName, int.Parse(propagate));
                        }

                        // The client gets -1 when the upload is not yet complete or no matching
                        // record is found.
                        int fileId = -1;
                        if (complete)
                        {
                            using (var db = new UnitOfWorkScope())
                            {
                                int intUserId = -1;
                                if (int.TryParse(userId, out intUserId) && intUserId > 0)
                                {
                                    // The newest Document by this author with the stored name
                                    // wins; otherwise it falls back to a CommunityFile of that
                                    // name, first saving the container name if one was given.
                                    Document doclist = db.DbContext.Documents.Where(x => x.Author != null && x.Author.UserID == intUserId && x.FileName == uploadModel.GUIDFileName).OrderByDescending(x => x.DocumentID).FirstOrDefault();
                                    if (doclist != null)
                                    {
                                        fileId = doclist.DocumentID;

                                    }
                                    else
                                    {
                                        CommunityFile communityFile = db.DbContext.CommunityFiles.Where(x => x.Name == uploadModel.GUIDFileName).FirstOrDefault();
                                        if (communityFile != null && !String.IsNullOrEmpty(containername))
                                        {
                                            communityFile.ContainerName = containername;
                                            db.DbContext.SaveChanges();
                                        }
                                        if (communityFile != null)
                                        {
                                            fileId = communityFile.CommunityFileID;
                                        }
                                    }
                                }

                            }
                        }

                        WriteSucessResponse(context, fileId.ToString());
                    }

                    catch (Exception ex)
                    {
                        // Walks the inner-exception chain into one log message; the client gets
                        // only code 100 with an empty message.
                        Exception current = ex;
                        string exceptionMessage = "";
                        while (current != null)
                        {
                            exceptionMessage += current.ToString() + Environment.NewLine + Environment.NewLine;
                            current = current.InnerException;
                        }
                        SecondOpinionBus.Instance.Log.Error(exceptionMessage, ex);
                        WriteErrorResponse("", context, 100);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures that arise before or around the inner block, such as bad chunk
                // numbers, and logs them the same way.
                Exception current = ex;
                string exceptionMessage = "";
                while (current != null)
                {
                    exceptionMessage += current.ToString() + Environment.NewLine + Environment.NewLine;
                    current = current.InnerException;
                }
                SecondOpinionBus.Instance.Log.Error(exceptionMessage, ex);
                WriteErrorResponse("", context, 100);
            }
        }
        /// <summary>
        /// statusCode is only the JSON error code; the HTTP status is always 500, and the response
        /// ends only when endResponse is true.
        /// </summary>
        protected void WriteErrorResponse(string message, HttpContext context, int statusCode = 100, bool endResponse = false)
        {
            context.Response.ContentType = "application/json";
            context.Response.StatusCode = 500;

            context.Response.Write("{" + "\"jsonrpc\" : \"2.0\", \"error\" : {" + "\"code\": " + statusCode.ToString() + ", \"message\": " + JsonEncode(message) + "}, \"id\" : \"id\"" + "}");
            if (endResponse)
                context.Response.End();
        }
        /// <summary>
        /// The message is JSON-encoded as a string, so fileId 42 yields "result" : "42", while null
        /// or empty yields a literal null.
        /// </summary>
        protected void WriteSucessResponse(HttpContext context, string message = null)
        {
            context.Response.ContentType = "application/json";
            string result = null;
            if (!String.IsNullOrEmpty(message))
                result = JsonEncode(message);
            else
                result = "null";

            context.Response.Write("{" + "\"jsonrpc\" : \"2.0\", \"result\" : " + result + ", \"id\" : \"id\"" + "}");
        }
        /// <summary>
        /// JavaScriptSerializer quotes and escapes strings, which keeps client text from breaking
        /// the hand-built JSON.
        /// </summary>
        protected string JsonEncode(object value)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return jSerializer.Serialize(value);
        }

        /// <summary>
        /// Returning false means an instance is not reused across requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Carries the stored file name from the path step to the completion call and the lookup.
        /// </summary>
        private sealed class mdlUpload
        {
            public string GUIDFileName;
        }
    }
}
