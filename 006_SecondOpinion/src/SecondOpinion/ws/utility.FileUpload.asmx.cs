/*
 * Web service methods let an authenticated user reserve a server file for an upload, write its
 * bytes in chunks, and then finish it; two further helpers update patient records and run XSL
 * transforms. getUploadPath records an Upload row, creates an empty file and returns that file's
 * full path. UploadFile or UploadFile2 then write chunks to that path, but only when
 * IsReservedUploadPath finds a matching Upload row authored by the session user.
 * UploadCompleteNew2 finds the finished upload, virus-scans it, turns it into a Document or a
 * CommunityFile, deletes the Upload row and sends a review update over SignalR. Each database step
 * runs in its own UnitOfWorkScope, which is disposed when the method leaves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using SecondOpinion.DataModel;
using Microsoft.AspNet.SignalR;
using LevDan.Exif;
using System.Globalization;
using Microsoft.CSharp.RuntimeBinder;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Completes an upload reserved by getUploadPath and filled by the chunk methods. Returns
        /// true after the Upload row is converted and a review update is pushed to connected
        /// clients. Returns false when the caller is unauthenticated, UserID names another user, no
        /// upload is found, a community file fails the virus scan, or any step throws; the
        /// exception is logged.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool UploadCompleteNew2(string Filename, string Checksum, string IdType, int Id, int UserID, int propagate = 0)
        {
            UnitOfWorkScope scope;
            User currentUser;
            User tempCurrentUser;
            UploadManagerInfo uploadInfo;
            DocumentType quarentDocType;
            VScan.VScanResponse vscanresponse;
            quarentDocType = null;
            Document newDoc = null;
            CommunityFile communityFile;
            ExifTag e = null;
            bool valid = true;
            DateTime dt;
            bool success;

            if (UserIsAuthenticated())
            {
                scope = new UnitOfWorkScope();
                try
                {
                    currentUser = CurrentUser;
                    // A positive UserID must match the session user, while zero or a negative
                    // value means acting as the session user. So the lookup below can only swap in
                    // a copy of the same user loaded within this scope.
                    if (UserID > 0 && UserID != currentUser?.UserID)
                    {
                        return false;
                    }
                    if (UserID > 0)
                    {
                        tempCurrentUser = scope.DbContext.Users.FirstOrDefault(x => x.UserID == UserID);
                        if (tempCurrentUser != null)
                        {
                            currentUser = tempCurrentUser;
                        }
                    }
                    // When FindUpload returns null, the try block ends without returning. The
                    // scope is disposed, and the method logs and returns false at the bottom.
                    uploadInfo = FindUpload(Filename, Checksum, IdType, Id, currentUser);
                    if (uploadInfo != null)
                    {
                        if (uploadInfo.Upload != null)
                        {
                            // The scan runs on the file on disk before any record is created. A
                            // positive result only selects the quarantine document type here; each
                            // branch below decides what to do with an infected file.
                            vscanresponse = VScan.DoScan(uploadInfo.Upload.UploadPath);
                            if (vscanresponse.hasVirus)
                            {
                                quarentDocType = scope.DbContext.DocumentTypes.Where(d => d.GUID == "36ede044-4bf0-4e83-99d3-587e760df89a").FirstOrDefault();
                            }
                            // An upload without a Site becomes a Document, and one with a Site
                            // becomes a CommunityFile.
                            if (uploadInfo.Upload.Site == null)
                            {
                                newDoc = new Document();
                                newDoc.FileName = uploadInfo.Upload.Filename;
                                newDoc.CreatedDt = uploadInfo.Upload.CreatedDt;
                                newDoc.UpdatedDt = uploadInfo.Upload.UpdatedDt;
                                newDoc.Author = uploadInfo.Upload.Author;
                                newDoc.Patient = uploadInfo.Upload.Patient;
                                newDoc.Tags = uploadInfo.Upload.Tags;
                                newDoc.Notes = uploadInfo.Upload.Notes;
                                newDoc.Description = uploadInfo.Upload.Description;
                                newDoc.LaunchingUserID = uploadInfo.Upload.LaunchingUserID;
                                if (uploadInfo.Upload.Referral != null)
                                {
                                    newDoc.Referral = uploadInfo.Upload.Referral;
                                }
                                valid = true;
                                // Reading the tag throws for files without EXIF data or without
                                // this tag. Any exception just leaves valid false, so the document
                                // keeps the upload's CreatedDt.
                                try
                                {
                                    var e1 = new ExifTagCollection(uploadInfo.Upload.UploadPath);
                                    e = e1[0x9003];
                                }
                                catch (Exception)
                                {
                                    valid = false;
                                }
                                if (valid)
                                {
                                    // The tag text must match the EXIF form exactly: a four-digit
                                    // year, two-digit month and day separated by colons, then a
                                    // 24-hour time. Any other text makes TryParseExact fail, and
                                    // CreatedDt is left unchanged.
                                    success = DateTime.TryParseExact(e.Value,
                                  "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture,
                                  DateTimeStyles.None, out dt);
                                    if (success)
                                    {
                                        newDoc.CreatedDt = dt;
                                    }
                                }
                                // An infected document is still stored, but under the quarantine
                                // type, and the GUID of its intended type is kept in
                                // QuarentinedDocTypeGUID.
                                if (quarentDocType == null)
                                {
                                    newDoc.DocumentType = uploadInfo.Upload.DocumentType;
                                }
                                else
                                {
                                    newDoc.DocumentType = quarentDocType;
                                    newDoc.QuarentinedDocTypeGUID = uploadInfo.Upload.DocumentType.GUID;
                                }
                                // Adding the document and removing the Upload row go through the
                                // same SaveChanges call. The preview and thumbnail are created
                                // only after that save, so they work from the saved document.
                                scope.DbContext.Add(newDoc);
                                scope.DbContext.Remove(uploadInfo.Upload);
                                scope.SaveChanges();

                                Bus.Log.Info("utility.asmx=>uploadCompleteNew=>CreateDocumentPreviewAndThumbnail starting");
                                Bus.CreateDocumentPreviewAndThumbnail(newDoc, true);
                                Bus.Log.Info("utility.asmx=>uploadCompleteNew=>CreateDocumentPreviewAndThumbnail done");
                            }
                            else
                            {
                                communityFile = new CommunityFile();
                                communityFile.Name = uploadInfo.Upload.Filename;
                                communityFile.CreatedDt = uploadInfo.Upload.CreatedDt;
                                communityFile.UpdatedDt = uploadInfo.Upload.UpdatedDt;
                                communityFile.Site = uploadInfo.Upload.Site;
                                // propagate arrives as an int; only the value 1 sets the community
                                // file's flag to true.
                                communityFile.propagate = propagate==1;
                                communityFile.Notes = uploadInfo.Upload.Notes;
                                communityFile.Description = uploadInfo.Upload.Description;
                                // Unlike documents, an infected community file is rejected. The
                                // method returns false before anything is added or removed, so the
                                // Upload row stays in the database.
                                if (quarentDocType != null) { return false; }
                                scope.DbContext.Add(communityFile);
                                scope.DbContext.Remove(uploadInfo.Upload);
                                scope.SaveChanges();

                                Bus.CreateCommunityFilePreviewAndThumbnail(communityFile);
                            }
                        }
                        // The broadcast runs whenever FindUpload returned something, including
                        // when uploadInfo.Upload is null and nothing was converted.
                        var review = Microsoft.AspNet.SignalR.GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();
                        review.Clients.All.UpdateReview(IdType, Id);
                        Bus.Log.Info("utility.asmx=>uploadCompleteNew=> true");
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Bus.Log.Info("utility.asmx=>uploadCompleteNew=> error: " + ex) ;
                    return false;
                }
                finally
                {
                    // scope is assigned before the try, so it is disposed here on every path out
                    // of the try, including the early returns.
                    scope?.Dispose();
                }
            }
            Bus.Log.Info("utility.asmx=>uploadCompleteNew=> false");
            return false;
        }

        /// <summary>
        /// Reserves a destination file for a new upload and returns its full server path. If the
        /// same author already has an Upload that matches, it returns that Upload's path instead,
        /// which lets the client keep writing to the same file. Returns an empty string when
        /// unauthenticated or when UserID names another user. Exceptions are not caught here, but
        /// the finally block still disposes the scope.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getUploadPath(string Filename, string Checksum, string IdType, int Id, string Tags, string Notes, string Description, int UserID)
        {
            Upload  newUpload = new Upload();
            UnitOfWorkScope scope;
            User tempCurrentUser;
            if (UserIsAuthenticated())
            {
                scope = new UnitOfWorkScope();
                try
                {
                    User usingUser = CurrentUser;
                    if (UserID > 0 && UserID != usingUser?.UserID)
                    {
                        return "";
                    }
                    if (UserID > 0)
                    {
                        tempCurrentUser = scope.DbContext.Users.FirstOrDefault(x => x.UserID == UserID);
                        if (tempCurrentUser != null)
                        {
                            usingUser = tempCurrentUser;
                        }
                    }
                    // An existing upload is matched on the first non-empty key, in the order
                    // checksum, then file name, then description, and always only for the same
                    // author. For example, when a checksum is given, a file with the same name but
                    // a different checksum is not matched.
                    if (!string.IsNullOrEmpty(Checksum))
                    {
                        newUpload = scope.DbContext.Uploads.Where(u => u.CheckSum == Checksum && u.Author.UserID == usingUser.UserID).FirstOrDefault();
                    }
                    else if (!string.IsNullOrEmpty(Filename))
                    {
                        newUpload = scope.DbContext.Uploads.Where(u => u.Filename == Filename && u.Author.UserID == usingUser.UserID).FirstOrDefault();
                    }
                    else
                    {
                        newUpload = scope.DbContext.Uploads.Where(u => u.Description == Description && u.Author.UserID == usingUser.UserID).FirstOrDefault();
                    }
                    if (newUpload != null)
                    { return newUpload.UploadPath; }
                    newUpload = new Upload();

                    newUpload.Author = usingUser;
                    newUpload.CheckSum = Checksum;
                    newUpload.CreatedDt = DateTime.Now;
                    newUpload.UpdatedDt = newUpload.CreatedDt;
                    newUpload.Tags = Tags;
                    newUpload.Notes = Notes;
                    newUpload.Description = Description;


                    // IdType is compared case-insensitively, and a null IdType throws here. Each
                    // kind picks its folder and a fixed document type by GUID. All document types
                    // are loaded into memory before the filter runs.
                    if (IdType.ToLower() == "patient")
                    {
                        newUpload.UploadPath = Bus.GetDocumentPathName(Id, "");
                        newUpload.DocumentType = scope.DbContext.DocumentTypes.ToList().Where(d => d.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc").FirstOrDefault();
                        newUpload.Patient = Bus.Dal.GetPatientByPatientID(Id);

                    }
                    else if (IdType.ToLower() == "referral")
                    {
                        // A referral's file goes into its patient's document folder, and that
                        // patient is also set as the upload's patient.
                        newUpload.UploadPath = Bus.GetDocumentPathName(Bus.Dal.GetReferralByReferralID(Id).Patient.PatientID, "");
                        newUpload.DocumentType = scope.DbContext.DocumentTypes.ToList().Where(d => d.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82").FirstOrDefault();
                        newUpload.Referral = Bus.Dal.GetReferralByReferralID(Id);
                        newUpload.Patient = newUpload.Referral.Patient;

                    }
                    else if (IdType.ToLower() == "site")
                    {
                        if (Id == -1)
                        {   //user's hub private folder
                            newUpload.UploadPath = Bus.GetCommunityFilePathName(Id, "", usingUser.UserID);
                            newUpload.Site = null;
                        }
                        else
                        {   //site's private hub folder
                            newUpload.UploadPath = Bus.GetCommunityFilePathName(Id, "", -1);
                            newUpload.Site = scope.DbContext.Sites.Where(s => s.SiteID == Id).FirstOrDefault();
                        }
                        newUpload.DocumentType = scope.DbContext.DocumentTypes.ToList().Where(d => d.GUID == "2e8fb4d0-1735-42c6-b05c-6c3d90c331b9").FirstOrDefault();

                    }
                    // Only the last path segment of the client-supplied name is kept, so directory
                    // parts sent by the client never reach the path built below.
                    Filename = Path.GetFileName(Filename);
                    FileInfo fileInfo = new FileInfo(Filename);
                    string ext = fileInfo.Extension;
                    string Filenamewoext = fileInfo.Name.Substring(0, fileInfo.Name.Length - ext.Length);
                    if (System.IO.File.Exists(newUpload.UploadPath + Filename))
                    {//existing filename - create a new one
                        // Candidate names have the form name(n).ext, with n counting up from 0
                        // until a free name is found. For example, report.pdf becomes
                        // report(0).pdf when only report.pdf exists.
                        int i = 0;
                        string offset = $"({i})";
                        Filename = $"{Filenamewoext}{offset}{ext}";
                        while (System.IO.File.Exists(newUpload.UploadPath + Filename))
                        {
                            Filename = $"{Filenamewoext}{offset}{ext}";
                            offset = $"({i++})";
                        }
                    }
                    if (!System.IO.Directory.Exists(newUpload.UploadPath))
                    {
                        System.IO.Directory.CreateDirectory(newUpload.UploadPath);
                    }
                    // An empty file is created at once to claim the name, so a later call for the
                    // same name sees that it exists and picks another. File.Create returns an open
                    // stream, which is closed straight away so the chunk methods can open the
                    // file.
                    var file = System.IO.File.Create(Path.Combine(newUpload.UploadPath, Filename));
                    file.Close();
                    newUpload.Filename = Filename;
                    // UploadPath is replaced with the full file path. This exact string is what
                    // IsReservedUploadPath compares against, and the client must send it with each
                    // chunk.
                    newUpload.UploadPath = Path.Combine(newUpload.UploadPath, Filename);
                    scope.DbContext.Add(newUpload);
                    scope.SaveChanges();
                    return newUpload.UploadPath;
                }
                finally { scope?.Dispose(); }
            }
            return "";
        }

        /// <summary>
        /// Writes one chunk at Offset into a file reserved by the session user and returns the
        /// file's length afterwards, which the client can use as its next offset. Returns 0 when
        /// unauthenticated, when the path is not reserved, or when opening fails. If writing fails
        /// after the file opened, the length at that point is returned.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public long UploadFile2(byte[] buffer, long Offset, string UploadPath)
        {
            long i = 0;
            if (UserIsAuthenticated())
            {
                System.IO.FileStream Stream = null;
                try
                {
                    if (!IsReservedUploadPath(UploadPath))
                    {
                        return i;
                    }
                    // FileMode.Open needs the file to exist already, which getUploadPath ensures
                    // by creating it empty. FileShare.Read lets others read the file but not write
                    // to it while the chunk is written.
                    Stream = new System.IO.FileStream(UploadPath, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
                    Stream.Seek(Offset, System.IO.SeekOrigin.Begin);
                    Stream.Write(buffer, 0, buffer.Length);
                    i = Stream.Length;
                    Stream.Close();
                    Stream = null;
                }
                catch (Exception)
                {
                    if (Stream != null)
                    {
                        i = Stream.Length;
                        Stream.Close();
                        Stream = null;
                    }
                }
            }
            return i;
        }

        /// <summary>
        /// Works like UploadFile2 but reports only success or failure. An Offset of 0 first
        /// recreates the file, which empties it, so restarting at zero discards any bytes written
        /// earlier.
        /// </summary>
        [WebMethod]
        public bool UploadFile(byte[] buffer, long Offset, string UploadPath)
        {
            if (UserIsAuthenticated())
            {
                try
                {
                    if (!IsReservedUploadPath(UploadPath))
                        return false;
                    if (Offset == 0)
                        System.IO.File.Create(UploadPath).Close();
                    using (System.IO.FileStream Stream = new System.IO.FileStream(UploadPath, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read))
                    {
                        Stream.Seek(Offset, System.IO.SeekOrigin.Begin);
                        Stream.Write(buffer, 0, buffer.Length);
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// A path is accepted only if an Upload row stores exactly this path and was authored by
        /// the session user. A null or empty path is rejected before the database is queried. Once
        /// UploadCompleteNew2 removes the Upload row, the path no longer passes.
        /// </summary>
        private bool IsReservedUploadPath(string uploadPath)
        {
            if (string.IsNullOrEmpty(uploadPath))
            {
                return false;
            }
            int userId = CurrentUser.UserID;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Uploads.Where(u => u.UploadPath == uploadPath && u.Author.UserID == userId).FirstOrDefault() != null;
            }
        }

        /// <summary>
        /// Creates or updates the patient identified by OEMRpid and links it to a site found by
        /// cleaned name, creating the site when CreateSiteIfDNE is set. Returns true after the
        /// patient is passed to ZimbraLink. Returns false when unauthenticated or on any exception;
        /// saves made earlier in the method are not undone by this.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool updatePatient(string VisibleID, int OEMRpid, string Firstname, string Lastname, string DOB, string Gender, string Email, bool CreateSiteIfDNE, string SiteName)
        {
            if (UserIsAuthenticated())
            {
                try
                {
                    using (UnitOfWorkScope scope = new UnitOfWorkScope())
                    {
                        // All sites are loaded and both names pass through ToCleanString, so the
                        // match runs in memory. If nothing matches and CreateSiteIfDNE is false,
                        // mySite stays null and the patient's Site is set to null below.
                        Site mySite = scope.DbContext.Sites.ToList().Where(s => s.Name.ToCleanString() == SiteName.ToCleanString()).FirstOrDefault();
                        if (mySite == null)
                        {
                            if (CreateSiteIfDNE == true)
                            {
                                mySite = scope.DbContext.Create<Site>();
                                mySite.Name = SiteName;
                                mySite.Password = "";
                                mySite.Status = "Active";
                                mySite.CreatedDt = DateTime.Now;
                                mySite.UpdatedDt = DateTime.Now;
                                scope.DbContext.Add(mySite);
                                scope.SaveChanges();
                            }
                        }
                        // All patients are loaded so OEMRpid is matched in memory. With no match,
                        // a new patient is created with the session user as author.
                        Patient myPatient = scope.DbContext.Patients.ToList().Where(p => p.OEMRpid == OEMRpid).FirstOrDefault();
                        if (myPatient == null)
                        {
                            myPatient = scope.DbContext.Create<Patient>();
                            myPatient.CreatedDt = DateTime.Now;
                            myPatient.Author = CurrentUser;
                            scope.DbContext.Add(myPatient);
                        }
                        // The old email is captured before any change, so the check after saving
                        // can tell whether the address changed.
                        string email = myPatient.Email;
                        myPatient.UpdatedDt = DateTime.Now;
                        myPatient.Locked = false;
                        myPatient.VisibleID = VisibleID;
                        myPatient.FirstName = Firstname;
                        myPatient.LastName = Lastname;
                        myPatient.OEMRpid = OEMRpid;
                        //hmm... hacky
                        DateTime tempDOB;
                        // When DOB cannot be parsed, TryParse leaves tempDOB as DateTime.MinValue,
                        // and that value is stored.
                        DateTime.TryParse(DOB, out tempDOB);
                        myPatient.DateOfBirth = tempDOB;

                        myPatient.Gender = Gender;
                        myPatient.Site = mySite;
                        // An empty Email keeps the stored address, so this method cannot clear it.
                        if (!String.IsNullOrEmpty(Email))
                        {
                            myPatient.Email = Email;
                        }
                        scope.SaveChanges();
                        // A changed email is copied to the linked patient user account in a second
                        // save.
                        if (email != myPatient.Email)
                        {
                            if (myPatient.PatientUser != null)
                            {
                                myPatient.PatientUser.Email = myPatient.Email;
                                scope.SaveChanges();
                            }
                        }
                        var l = new ZimbraLink();
                        l.createZimbraContact(myPatient);
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;

        }

        /// <summary>
        /// Web Service Method that retrieves the XSL from a URL
        /// and processes it to transform a remote xml document.
        /// </summary>
        /// <param name="XSLWebaddress">URL to resource containing the XSL. </param>
        /// <param name="XMLWebaddress"> URL to resource containing the XML for the transform.</param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public string XSLTransform(string XSLWebaddress, string XMLWebaddress)
        {
            // Any failure is caught and returns an empty string, the same value an unauthenticated
            // caller gets. This covers an unreachable address, invalid XSL or XML, and file
            // errors.
            try
            {
                if (!UserIsAuthenticated())
                {
                    return "";
                }

                // The result is written to a file in the folder named by the temp environment
                // variable and then read back as a string. The file name is a new GUID, so
                // separate calls write to different files.
                string strOutput = System.Environment.GetEnvironmentVariable("temp") + "\\" + Guid.NewGuid().ToString();

                //Use the XSLTransform Object.
                System.Xml.Xsl.XslCompiledTransform myXSLTransform = new System.Xml.Xsl.XslCompiledTransform();

                // DTDs are skipped rather than processed or rejected, so documents that declare
                // one still load. The same settings are used for both the stylesheet and the
                // input.
                System.Xml.XmlReaderSettings xmlSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore };

                // XmlReader.Create with a string treats it as a URI, so either argument can be a
                // web address or a local path.
                using (System.Xml.XmlReader xslReader = System.Xml.XmlReader.Create(XSLWebaddress, xmlSettings))
                {
                    myXSLTransform.Load(xslReader);
                }

                using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(XMLWebaddress, xmlSettings))
                using (System.IO.StreamWriter outputWriter = new System.IO.StreamWriter(strOutput))
                {
                    // The using blocks close the writer when Transform finishes, so all output is
                    // written to the temp file before it is read back.
                    myXSLTransform.Transform(new System.Xml.XPath.XPathDocument(xmlReader), null, outputWriter);
                }

                //Create reader to extract process.
                System.IO.StreamReader myStreamObj = new System.IO.StreamReader(strOutput);

                //Read the data from the object.
                string strProcessed = myStreamObj.ReadToEnd();

                //Close the stream.
                myStreamObj.Close();

                return strProcessed;
             


            }
            catch (Exception )
            {
                return "";
            }

        }

    }
}
