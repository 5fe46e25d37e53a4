/*
 * Builds a zip archive of patient documents for the logged-in user and streams it to the browser
 * as a download. ProcessRequest reads a comma-separated list of typed IDs from the request.
 * CreateExportZipFileData turns that list into a tree of ExportZipData nodes, checking access and
 * public-view filters along the way. FillExportZipData places each existing file under its site,
 * patient and optional referral folder. AddFilesToZipStream then walks the tree recursively and
 * writes each file as a zip entry. The per-request database scope, context and cached user are
 * held in fields, so ProcessRequest must set them before anything else runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using System.Linq.Expressions;
using SecondOpinion.ws;

namespace SecondOpinion
{
    /// <summary>
    /// Session state is needed because the current user is found through the "UserID" session
    /// value; IsReusable is false, so every request gets a fresh instance and its cached fields.
    /// </summary>
    public class ZipHandler : IHttpHandler, IRequiresSessionState, IReadOnlySessionState
    {
        /// <summary>
        /// Created at the start of each request; every entity lookup, including the current user,
        /// goes through its DbContext.
        /// </summary>
        private UnitOfWorkScope _unitOfWork;
        private ISecondOpinionBus _Bus;
        /// <summary>
        /// Kept so GetCurrentUser can reach the session after ProcessRequest has stored the
        /// context.
        /// </summary>
        private HttpContext _context;
        private utility _ws;

        /// <summary>
        /// Built lazily on first access to IllegalChars and then reused for the life of the
        /// handler.
        /// </summary>
        private IList<string> _IllegalChars = null;

        /// <summary>
        /// These characters are each replaced with "-" in document descriptions before they become
        /// file names inside the archive.
        /// </summary>
        public IList<string> IllegalChars
        {
            get
            {
                if (_IllegalChars == null)
                {
                    _IllegalChars = new List<string>();
                    _IllegalChars.Add("<");
                    _IllegalChars.Add(">");
                    _IllegalChars.Add(":");
                    _IllegalChars.Add(@"""");
                    _IllegalChars.Add(@"“");
                    _IllegalChars.Add("/");
                    _IllegalChars.Add(@"\");
                    _IllegalChars.Add("|");
                    _IllegalChars.Add("?");
                    _IllegalChars.Add("*");
                }

                return _IllegalChars;
            }
        }

        /// <summary>
        /// Replaces characters one at a time in list order. For example, "Lab: A/B?" becomes "Lab-
        /// A-B-". Only descriptions pass through here; folder names are used as built.
        /// </summary>
        private string SanitizeText(string s) {
            var replaceValue = "-";

            foreach (var illegalChar in IllegalChars) {
                s = s.Replace(illegalChar, replaceValue);
            }

            return s;
        }

        /// <summary>
        /// Adds a numbered suffix until the name is not yet in usedFilesNames, then records it. For
        /// example, with "Report.pdf" already used, "Report" plus ".pdf" gives "Report_0.pdf", and
        /// the next call gives "Report_1.pdf". The list is shared by reference across calls, so the
        /// caller decides the scope in which names must be unique.
        /// </summary>
        private string GetUniqueFilenameWithExtension(string filename, string extension, ref List<string> usedFilesNames) {
   
            string newFilename = filename + extension;
            int ctr = 0;
            while (usedFilesNames.Contains(newFilename)) {
                newFilename = filename + "_" + ctr.ToString() + extension;
                ctr++;
            }

            usedFilesNames.Add(newFilename);

            return newFilename;
        }

        /// <summary>
        /// Writes one zip entry per file in each node, then recurses into child nodes with the
        /// growing path. For example, the site "Main" and the patient "Ann Lee (7)" yield the
        /// prefix "Main/Ann Lee (7)/".
        /// </summary>
        private void AddFilesToZipStream(Dictionary<string, ExportZipData> exportZipData, ZipOutputStream zipOutputStream, HttpResponse Response, bool flushAutomatically, string dirPrefix = "") {
            /*
             * dirPrefix is the prefix of the virtual relative directory - passed as the first parameter in the constructor of ZipEntry
             */
            
            foreach (var iter in exportZipData) {
                // The key is used as the folder name. Zip entry paths use forward slashes, and the
                // trailing "/" makes each file land inside this folder.
                string dirName = dirPrefix + iter.Key + "/";

                // Uniqueness only applies within one folder, so the same description in two
                // folders keeps the same name. The date prefix is added after this check.
                List<string> usedFilesNames = new List<string>();
                foreach (var file in iter.Value.Files) {
                    FileInfo fileInfo = new FileInfo(file.Location);

                    string description = SanitizeText(file.Description);
                    string newFileName = GetUniqueFilenameWithExtension(description, fileInfo.Extension, ref usedFilesNames);

                    // Prefix by data time created
                    string filenameWithDT = file.DateTimeCreated.ToString("MM-dd-yyyy_HH_mm") + "_" + newFileName;

                    // The final entry name looks like "Main/Ann Lee
                    // (7)/03-15-2021_14_05_Report.pdf" for a file created then.
                    ZipEntry zipEntry = new ZipEntry(dirName + filenameWithDT);

                    Stream fileStream = File.OpenRead(file.Location);

                    // The entry size is taken from the file length before PutNextEntry writes the
                    // entry header.
                    zipEntry.Size = fileStream.Length;
                    zipOutputStream.PutNextEntry(zipEntry);

                    byte[] buffer = new byte[4096];

                    // Copies in 4096-byte chunks so the whole file is never held in memory; Read
                    // returns 0 at end of file, which ends the loop.
                    int bytesLeft = fileStream.Read(buffer, 0, buffer.Length);
                    while (bytesLeft > 0) {
                        zipOutputStream.Write(buffer, 0, bytesLeft);
                        bytesLeft = fileStream.Read(buffer, 0, buffer.Length);

                        // Copying stops when the browser disconnects, so no more of the file is
                        // read.
                        if (!Response.IsClientConnected) {
                            break;
                        }
                        // In streaming mode, each chunk is pushed to the client as it is written
                        // rather than buffered by the response.
                        if (flushAutomatically) {
                            Response.Flush();
                        }
                    }

                    fileStream.Close();
                    zipOutputStream.CloseEntry();
                }

                // Child folders, such as a site's patients or a patient's referrals, are handled
                // by the same method with this folder as their prefix.
                if (iter.Value.Directories.Count > 0) {
                    AddFilesToZipStream(iter.Value.Directories, zipOutputStream, Response, flushAutomatically, dirName);
                }
            }
           
        }

        /// <summary>
        /// Sets up the per-request state first, because CurrentUser and every database lookup
        /// depend on _context and _unitOfWork. It then sends the download headers, builds the file
        /// tree, writes the archive and ends the response.
        /// </summary>
        public void ProcessRequest(HttpContext context) {
             
            _unitOfWork = new UnitOfWorkScope();
            _ws = new utility();
            _Bus = SecondOpinionBus.Instance;
            
            _context                    = context;
            HttpResponse Response       = context.Response;

            Response.ContentType        = "application/zip";

            // The download name is stamped with the server's local time, for example
            // "Export_03-15-2021_14_05.zip".
            var filename = "Export_" + DateTime.Now.ToString("MM-dd-yyyy_HH_mm") + ".zip";

            Response.AppendHeader("content-disposition", "attachment; filename=\"" + filename  + "\"");
            Response.CacheControl       = "Private";
            // Marks the response private and sets it to expire three minutes after it is served.
            Response.Cache.SetExpires(DateTime.Now.AddMinutes(3));

            // When true, the archive is written straight to the response output. When false, it is
            // built in memoryStream first so that a Content-Length header can be sent.
            bool flushOutputAutomatically   = true;
            ZipOutputStream zipOutputStream;
            MemoryStream memoryStream       = new MemoryStream();

            
            if (flushOutputAutomatically) {
                zipOutputStream = new ZipOutputStream(Response.OutputStream);
            }
            else {
                zipOutputStream = new ZipOutputStream(memoryStream);
            }

            // SharpZipLib accepts compression levels 0 to 9.
            zipOutputStream.SetLevel(3);

            // The expected format is items joined by commas, each shaped like "Patient_42".
            string exportList               = context.Request.Params["exportList"];
            Dictionary<string, ExportZipData> exportZipData = CreateExportZipFileData(exportList);
          
            AddFilesToZipStream(exportZipData, zipOutputStream, Response, flushOutputAutomatically);
            
            // Closing writes the zip central directory; without it, the archive cannot be opened.
            // It must happen before the buffered bytes are read below.
            zipOutputStream.Close();

            if (!flushOutputAutomatically) {
                byte[] bytesInStream        = memoryStream.ToArray();

                Response.AddHeader("Content-Length", bytesInStream.Length.ToString());
                Response.BinaryWrite(bytesInStream);
            }

            Response.Flush();
            // Ends the request once all archive bytes have been flushed, so nothing else is
            // appended to the download.
            Response.End();
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Holds one file to export: its path on disk, its creation time, used as the name prefix,
        /// and its description, used for the name itself.
        /// </summary>
        private class SOFileInfo{
            public string Location { get; set; }
            public DateTime DateTimeCreated { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// One folder in the archive tree. Files go directly into the folder, and Directories holds
        /// child folders keyed by their folder names. The constructor creates both collections, so
        /// they can be added to right away.
        /// </summary>
        private class ExportZipData {
            public string DirectoryName { get; set; }
            public List<SOFileInfo> Files { get; set; }
            public Dictionary<string, ExportZipData> Directories { get; set; }

            public ExportZipData() {
                Files = new List<SOFileInfo>();
                Directories = new Dictionary<string, ExportZipData>();
            }
       }

        /// <summary>
        /// Adds document d to the tree under site, patient and, when r is not null, referral
        /// folders, creating folders as needed. Documents whose file is missing on disk are skipped
        /// without notice. For example, a document with no referral goes to "Main/Ann Lee (7)/".
        /// </summary>
        private void FillExportZipData(Dictionary<string, ExportZipData> exp, Patient p, Referral r, Document d) {
            var path = "";
            
            // Community files and patient documents are stored in different places, so the path
            // comes from a different bus call for each.
            if (d.CommFile != null) {                
                path = _Bus.GetCommunityFilePathName(d.CommFile, DocumentVersionOptions.Original);
            }
            else {
                path = _Bus.GetDocumentPathName(p.PatientID, d.FileName);
            }

            if (File.Exists(path)) {
                string siteDirName = p.Site.Name;
                string patDirName = p.FirstName + " " + p.LastName + " (" + p.VisibleID + ")";
                var refDirName = "";
                if (r != null) {
                    // The referral folder name joins the summary with its creation time to the
                    // second, for example "Consult [03-15-2021_14_05_09]".
                    refDirName = r.Summary + " [" + r.CreatedDt.ToString("MM-dd-yyyy_HH_mm_ss") + "]";
                }

                // The Select builds a new node that shares the existing node's Files list and
                // Directories dictionary. Adding to siteExpZipData below still changes the tree
                // held in exp.
                var siteExpZipData = exp
                                            .Where(x => x.Key == siteDirName)
                                            .Select(xs => new ExportZipData() { DirectoryName = xs.Value.DirectoryName,
                                                                                Directories = xs.Value.Directories,
                                                                                Files = xs.Value.Files }).FirstOrDefault();

                if (siteExpZipData == null) {
                    siteExpZipData = new ExportZipData() { DirectoryName = siteDirName };
                    exp.Add(siteDirName, siteExpZipData);
                }   
                
                var patExpZipData = siteExpZipData.Directories
                                            .Where(x => x.Key == patDirName)
                                            .Select(xs => new ExportZipData() { DirectoryName = xs.Value.DirectoryName,
                                                                                Directories = xs.Value.Directories,
                                                                                Files = xs.Value.Files }).FirstOrDefault();
                
                if (patExpZipData == null) {
                    patExpZipData = new ExportZipData() { DirectoryName = patDirName };
                    siteExpZipData.Directories.Add(patDirName, patExpZipData);
                }

                // An empty referral folder name means the document belongs directly to the patient
                // folder.
                if (string.IsNullOrEmpty(refDirName)) {
                    patExpZipData.Files.Add(new SOFileInfo() {  Location = path, 
                                                                Description = d.Description, 
                                                                DateTimeCreated = d.CreatedDt });
                }
                else {
                    // The match here is on DirectoryName rather than the key. Both hold
                    // refDirName, because refDirName is used for both when the node is added.
                    var refExpZipData = patExpZipData.Directories
                                            .Where(x => x.Value.DirectoryName == refDirName)
                                            .Select(xs => new ExportZipData() { DirectoryName = xs.Value.DirectoryName,
                                                                                Directories = xs.Value.Directories,
                                                                                Files = xs.Value.Files }).FirstOrDefault();
                    
                    if (refExpZipData == null) {
                        refExpZipData = new ExportZipData() { DirectoryName = refDirName };
                        patExpZipData.Directories.Add(refDirName, refExpZipData);
                    }

                    refExpZipData.Files.Add(new SOFileInfo() {  Location = path, 
                                                                Description = d.Description, 
                                                                DateTimeCreated = d.CreatedDt });
                }
            }
        }

        /// <summary>
        /// Returns an empty tree when no user is logged in, which yields an empty archive. Each
        /// item is split at "_" into a type and an integer ID. Types other than the four handled
        /// below are ignored. The same document requested twice, say through its patient and by
        /// itself, is added twice and gets a numbered name.
        /// </summary>
        private Dictionary<string, ExportZipData> CreateExportZipFileData(string csvExporting) {

            Dictionary<string, ExportZipData> exportZipData = new Dictionary<string, ExportZipData>();

            if (UserIsAuthenticated()) {

                string[] exportList = csvExporting.Split(',');

                foreach (string item in exportList) {

                    var tmpValue = item.Split('_');

                    string objType = tmpValue[0];
                    // int.Parse throws on a missing or non-numeric ID, and a missing "_" throws
                    // IndexOutOfRangeException, so one malformed item fails the whole request.
                    int objectID = int.Parse(tmpValue[1]);  

                    switch (objType) {
                        // Exports the requested site plus the sites returned by
                        // getSiteDescendents. Access is checked only on the requested site.
                        case "Site"                 :   var siteObject = _unitOfWork.DbContext.Sites
                                                            .Where(x => x.SiteID == objectID)
                                                            .FirstOrDefault();

                                                        if (siteObject != null && _Bus.UserHasAccessToSite(CurrentUser, siteObject)) {
                                                            var descSites = _Bus.getSiteDescendents(siteObject, CurrentUser, false);
                                                            descSites.Add(siteObject);

                                                            foreach (Site site in descSites) {

                                                                foreach (Patient patient in site.Patients.Where(x => ShouldIncludeByViewOnlyPublic(x)) ) {

                                                                    // Documents tied to a referral are left out here
                                                                    // because they are added below under their referral
                                                                    // folder; without this filter they would appear
                                                                    // twice.
                                                                    foreach (Document document in patient.Documents.Where(x => x.Referral == null && ShouldIncludeByViewOnlyPublic(x))) {                                           
                                                                        FillExportZipData(exportZipData, patient, null, document);
                                                                    }
                                                            
                                                                    foreach (var referral in patient.Referrals.Where(x => ShouldIncludeByViewOnlyPublic(x))) {
                                                                        foreach (Document document in referral.Documents.Where(x => ShouldIncludeByViewOnlyPublic(x))) {
                                                                            FillExportZipData(exportZipData, patient, referral, document);
                                                                        }                                    
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        break;
                        // Exports all the patient's standalone documents plus each included
                        // referral's documents, applying the same public-view filter as the site
                        // case.
                        case "Patient"              :   var patObject = _unitOfWork.DbContext.Patients
                                                            .Where(x => x.PatientID == objectID)
                                                            .FirstOrDefault();

                                                        if (patObject != null && _Bus.UserHasAccessToPatient(CurrentUser, patObject)) {
                                                            foreach (Document document in patObject.Documents.Where(x => x.Referral == null && ShouldIncludeByViewOnlyPublic(x))) {                                           
                                                                FillExportZipData(exportZipData, patObject, null, document);
                                                            }
                                                            
                                                            foreach (Referral referral in patObject.Referrals.Where(x => ShouldIncludeByViewOnlyPublic(x))) {
                                                                foreach (Document document in referral.Documents.Where(x => ShouldIncludeByViewOnlyPublic(x))) {
                                                                    FillExportZipData(exportZipData, patObject, referral, document);
                                                                }                                    
                                                            }
                                                        }

                                                        break;
                        case "Referral"             :   var refObject = _unitOfWork.DbContext.Referrals
                                                            .Where(x => x.ReferralID == objectID)
                                                            .FirstOrDefault();

                                                        // Access for a referral is decided by access to its
                                                        // patient.
                                                        if (refObject != null && _Bus.UserHasAccessToPatient(CurrentUser, refObject.Patient)) {
                                                            foreach (Document document in refObject.Documents.Where(x => ShouldIncludeByViewOnlyPublic(x))) {
                                                                FillExportZipData(exportZipData, refObject.Patient, refObject, document);
                                                            }
                                                        }
                           
                                                        break;
                        case "Document"             :   var docObject = _unitOfWork.DbContext.Documents
                                                            .Where(x => x.DocumentID == objectID)
                                                            .FirstOrDefault();

                                                        if (docObject != null && _Bus.UserHasAccessToPatient(CurrentUser, docObject.Patient)) {

                                                            // A single document goes under its referral folder
                                                            // if it has one, otherwise straight into the patient
                                                            // folder. No public-view filter is applied in this
                                                            // case.
                                                            FillExportZipData(exportZipData, docObject.Patient, docObject.Referral, docObject);
                                                        }

                                                        break;
                    }
                }
            }

            return exportZipData;
        }

        /// <summary>
        /// Users flagged ViewOnlyPublicAttr only get patients whose view status is not None. All
        /// other users get every patient. The two overloads below apply the same rule to documents
        /// and referrals.
        /// </summary>
        private bool ShouldIncludeByViewOnlyPublic(Patient patient) {
            
			if (CurrentUser.ViewOnlyPublicAttr) {
				return _Bus.GetPublicPrivateViewStatus(patient) != PublicPrivateViewStatus.None;
			}
			return true;            
        }
        private bool ShouldIncludeByViewOnlyPublic(Document document) {

            if (CurrentUser.ViewOnlyPublicAttr) {
                return _Bus.GetPublicPrivateViewStatus(document) != PublicPrivateViewStatus.None;
            }
			return true;			
        }

        private bool ShouldIncludeByViewOnlyPublic(Referral referral) {

			if (CurrentUser.ViewOnlyPublicAttr) {
				return _Bus.GetPublicPrivateViewStatus(referral) != PublicPrivateViewStatus.None;
			}
			return true;			
        }

        private User _CurrentUser { get; set; }

        /// <summary>
        /// Looked up once and then cached. A null result is not cached, so the lookup is repeated
        /// while no user is found.
        /// </summary>
        private User CurrentUser
        {
            get
            {
                if (_CurrentUser == null) {
                    _CurrentUser = GetCurrentUser();
                }
                return _CurrentUser;
            }
        }

        /// <summary>
        /// Returns null when the session has no "UserID" or when no matching user row exists.
        /// </summary>
        private User GetCurrentUser(){
            
            if (_context.Session["UserID"] != null){
                var userID = Convert.ToInt32(_context.Session["UserID"]);
                return _unitOfWork.DbContext.Users.Where(x => x.UserID == userID).FirstOrDefault();
            }
            else
                return null;
        }

        private bool UserIsAuthenticated(){
            return (CurrentUser != null);
        }
    }
}
