using EHSNetVscan;
using ExifMetadata;
using log4net;
using Microsoft.AspNet.SignalR;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using Newtonsoft.Json;
using S3DSEncDec;
using MiteRen.Bus;
using MiteRen.DataModel;
using MiteRen.DataModel.Common;
using MiteRen.DataModel.Context;
using MiteRen.DataModel.Entities;
using SecondOpinion.SignalRHubs;
using DravoFen;
using Spire.Pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiteRen.Dal;
using MiteRen.DataModel.Common;
using MiteRen.DataModel.Context;
using MiteRen.DataModel.Entities;
using SecondOpinion.integrations.ElneNex;
using MiteRen.Bus;
using log4net;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region Document
        #region Rename
        public class RenameObjRequestClass
        {
            public string IDType;
            public int ID;
            public string NewName;
            public bool includeAll;
            public int siteId { get; set; }
            public string commFileContainerName { get; set; }
        }

        [WebMethod(EnableSession = true)]
        public bool RenameObj(RenameObjRequestClass request)
        {
            if (UserIsAuthenticated())
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    switch (request.IDType)
                    {
                        case "Document":
                            var aDoc = (from d in unitOfWork.DbContext.Documents where d.DocumentID == request.ID select d).FirstOrDefault();
                            if (aDoc != null)
                            {
                                aDoc.Description = request.NewName;
                                unitOfWork.DbContext.SaveChanges();
                                return true;
                            }
                            break;
                        case "CommunityFile":
                            var aFile = (from x in unitOfWork.DbContext.CommunityFiles where x.CommunityFileID == request.ID select x).FirstOrDefault();
                            if (aFile != null)
                            {
                                aFile.Description = request.NewName;
                                unitOfWork.DbContext.SaveChanges();
                                return true;
                            }
                            break;
                        case "CommunityFileContainer":
                            List<CommunityFile> aFiles = new List<CommunityFile>();
                            if (request.includeAll)
                            {
                                Site aSite = (from x in unitOfWork.DbContext.Sites where x.SiteID == request.siteId select x).FirstOrDefault();
                                IList<Site> descenddantSites = Bus.getSiteDescendents(aSite, CurrentUser, true);
                                List<int> allSiteIds = descenddantSites.Select(x => x.SiteID).ToList();
                                allSiteIds.Add(aSite.SiteID);
                                aFiles = unitOfWork.DbContext.CommunityFiles.Where(x => x.ContainerName == request.commFileContainerName && allSiteIds.Contains(x.Site.SiteID)).ToList();
                            }
                            else
                            {
                                aFiles = unitOfWork.DbContext.CommunityFiles.Where(x => x.ContainerName == request.commFileContainerName && (x.Site.SiteID == request.siteId)).ToList();
                            }
                            foreach (CommunityFile file in aFiles)
                            {
                                file.ContainerName = request.NewName;
                                unitOfWork.DbContext.SaveChanges();
                            }
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion

        [WebMethod(EnableSession = true)]
        public bool UnQuarantineObj(deleteObjSubmitRequest request)
        {
            if (UserIsAuthenticated())
            {
                AuditParams aAudit = new AuditParams();
                aAudit.Action = "Un-Quarantine";
                aAudit.Source = "Review";
                aAudit.CUID = CurrentUser.UserID;
                aAudit.CUUsername = CurrentUser.UserName;
                aAudit.ObjectType = request.idType;
                aAudit.ObjectID = request.id;
                aAudit.ObjectAddtnl = "";

                using (var unitOfWork = new UnitOfWorkScope())
                {
                    var aDoc = (from d in unitOfWork.DbContext.Documents where d.DocumentID == request.id select d).FirstOrDefault();

                    if (aDoc != null)
                    {

                        var quarantinedDocType = (from d in unitOfWork.DbContext.DocumentTypes where d.GUID == aDoc.QuarentinedDocTypeGUID select d).FirstOrDefault();

                        if (quarantinedDocType != null)
                        {
                            aDoc.DocumentType = quarantinedDocType;

                            unitOfWork.DbContext.SaveChanges();

                            if (aDoc.Patient != null)
                            {
                                aAudit.SiteID = aDoc.Patient.Site.SiteID;
                                aAudit.SiteName = aDoc.Patient.Site.Name;
                                aAudit.PatientID = aDoc.Patient.PatientID;
                                aAudit.PatientVisibleID = aDoc.Patient.VisibleID;
                            }
                            if (aDoc.Referral != null)
                            {
                                aAudit.ReferralID = aDoc.Referral.ReferralID;
                                aAudit.ReferralVisibleID = aDoc.Referral.SecondaryID;
                            }

                            Bus.AuditEntry(aAudit);

                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private string copyFile(string oldPath, string newPath)
        {
            string fileName = new FileInfo(oldPath).Name;
            if (oldPath != newPath)
            {
                DirectoryInfo oldDirInfo = Directory.GetParent(oldPath);
                string oldDir = oldDirInfo.FullName;

                DirectoryInfo newDirInfo = Directory.GetParent(newPath);
                string newDir = newDirInfo.FullName;
                if (!Directory.Exists(newDir))
                {
                    Directory.CreateDirectory(newDir);
                }

                FileInfo fInfo = new FileInfo(fileName);
                string extension = fInfo.Extension;
                string newFileName = fileName.Replace(extension, "");
                int cnt = 1;
                while (System.IO.File.Exists(Path.Combine(newDir, newFileName + extension)))
                {
                    newFileName = newFileName + "(" + cnt + ")";
                }

                string newFullFileName = newFileName + extension;
                System.IO.File.Copy(oldPath, Path.Combine(newDir, newFullFileName));
                string oldPreviewName = "preview-" + fileName;
                string newPreviewName = "preview-" + newFullFileName;
                if (System.IO.File.Exists(Path.Combine(oldDir, oldPreviewName)))
                {
                    System.IO.File.Copy(Path.Combine(oldDir, oldPreviewName), Path.Combine(newDir, newPreviewName));
                }
                string oldThumbName = "thumb-" + fileName;
                string newThumbName = "thumb-" + newFullFileName;
                if (System.IO.File.Exists(Path.Combine(oldDir, oldThumbName)))
                {
                    System.IO.File.Copy(Path.Combine(oldDir, oldThumbName), Path.Combine(newDir, newThumbName));
                }
                return newFullFileName;
            }
            else return fileName;
        }

        private void moveFile(string oldPath, string newPath)
        {
            if (oldPath != newPath)
            {
                if (!System.IO.File.Exists(oldPath))
                {
                    return;
                }

                string fileName = new FileInfo(oldPath).Name;
                DirectoryInfo oldDirInfo = Directory.GetParent(oldPath);
                string oldDir = oldDirInfo.FullName;

                DirectoryInfo newDirInfo = Directory.GetParent(newPath);
                string newDir = newDirInfo.FullName;
                if (!Directory.Exists(newDir))
                {
                    Directory.CreateDirectory(newDir);
                }
                System.IO.File.Move(oldPath, newPath);
                string oldPreviewName = "preview-" + fileName;
                if (System.IO.File.Exists(Path.Combine(oldDir, oldPreviewName)))
                {
                    System.IO.File.Move(Path.Combine(oldDir, oldPreviewName), Path.Combine(newDir, oldPreviewName));
                }
                string oldThumbName = "thumb-" + fileName;
                if (System.IO.File.Exists(Path.Combine(oldDir, oldThumbName)))
                {
                    System.IO.File.Move(Path.Combine(oldDir, oldThumbName), Path.Combine(newDir, oldThumbName));
                }
            }
        }

        private bool DoesDocumentTypeGUIDHaveParentIDType(string parentIDType, string docGUID, UnitOfWorkScope unitOfWork)
        {
            var sodt = (from x in unitOfWork.DbContext.DocumentTypes where x.ParentIDType == parentIDType && x.GUID == docGUID select x).FirstOrDefault();
            return (sodt != null || docGUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82" || docGUID == "bccb038e-8dd2-431a-aaad-99e125e352dc");
        }

        private bool canMove()
        {
            return CurrentUser.CreateAttr;
        }

        public class moveObjSubmitRequest
        {
            public string movingIdType;
            public int movingId;
            public string toIdType;
            public int toId;
            public string sourceType;
        }

        [WebMethod(EnableSession = true)]
        public bool moveObj(moveObjSubmitRequest request)
        {
            if (UserIsAuthenticated())
            {
                if (canMove())
                {
                    using (var unitOfWork = new UnitOfWorkScope())
                    {
                        int siteId = 0;
                        string siteName = "";
                        int patientId = 0;
                        string patientVisibleId = "";
                        int referralId = -1;
                        string referralVisibleId = "";
                        // Get original Object
                        bool saveOccurred = false;
                        Document referencedDocument = null;
                        Referral referencedReferral = null;
                        Patient referencedPatient = null;
                        switch (request.movingIdType)
                        {
                            case "Document":
                                referencedDocument = (from d in unitOfWork.DbContext.Documents where d.DocumentID == request.movingId select d).FirstOrDefault();
                                if (referencedDocument != null)
                                {
                                    siteId = referencedDocument.Patient.Site.SiteID;
                                    siteName = referencedDocument.Patient.Site.Name;
                                    patientId = referencedDocument.Patient.PatientID;
                                    patientVisibleId = referencedDocument.Patient.VisibleID;
                                    referralId = referencedDocument.Referral != null ? referencedDocument.Referral.ReferralID : -1;
                                    referralVisibleId = referencedDocument.Referral != null ? referencedDocument.Referral.SecondaryID : "";
                                }
                                break;
                            case "Referral":
                                referencedReferral = (from r in unitOfWork.DbContext.Referrals where r.ReferralID == request.movingId select r).FirstOrDefault();
                                if (referencedReferral != null)
                                {
                                    siteId = referencedReferral.Patient.Site.SiteID;
                                    siteName = referencedReferral.Patient.Site.Name;
                                    patientId = referencedReferral.Patient.PatientID;
                                    patientVisibleId = referencedReferral.Patient.VisibleID;
                                    referralId = referencedReferral.ReferralID;
                                    referralVisibleId = referencedReferral.SecondaryID;
                                }
                                break;
                            case "Patient":
                                referencedPatient = (from p in unitOfWork.DbContext.Patients where p.PatientID == request.movingId select p).FirstOrDefault();
                                if (referencedPatient != null)
                                {
                                    siteId = referencedPatient.Site.SiteID;
                                    siteName = referencedPatient.Site.Name;
                                    patientId = referencedPatient.PatientID;
                                    patientVisibleId = referencedPatient.VisibleID;
                                }
                                break;
                        }

                        switch (request.toIdType)
                        {
                            case "Referral":
                                if (referencedDocument == null)
                                {
                                    return false;
                                }

                                referencedReferral = (from r in unitOfWork.DbContext.Referrals where r.ReferralID == request.toId select r).FirstOrDefault();

                                if (referencedReferral == null)
                                {
                                    return false;
                                }

                                if (DoesDocumentTypeGUIDHaveParentIDType("Referral", referencedDocument.DocumentType.GUID, unitOfWork))
                                {
                                    if (!String.IsNullOrEmpty(referencedDocument.FileName) && !referencedDocument.IsExternalLink)
                                    {
                                        moveFile(Bus.GetDocumentPathName(referencedDocument.Patient.PatientID, referencedDocument.FileName),
                                            Bus.GetDocumentPathName(referencedReferral.Patient.PatientID, referencedDocument.FileName));
                                    }
                                    if (!String.IsNullOrEmpty(referencedDocument.LowResFileName) && !referencedDocument.IsExternalLink)
                                    {
                                        moveFile(Bus.GetDocumentPathName(referencedDocument.Patient.PatientID, referencedDocument.LowResFileName),
                                            Bus.GetDocumentPathName(referencedReferral.Patient.PatientID, referencedDocument.LowResFileName));
                                    }

                                    referencedDocument.Referral = referencedReferral;
                                    referencedDocument.Patient = referencedReferral.Patient;

                                    unitOfWork.DbContext.SaveChanges();
                                    saveOccurred = true;
                                }
                                break;
                            case "Patient":
                                if (referencedDocument != null)
                                {
                                    referencedPatient = (from p in unitOfWork.DbContext.Patients where p.PatientID == request.toId select p).FirstOrDefault();

                                    if (referencedPatient == null)
                                    {
                                        return false;
                                    }

                                    if (DoesDocumentTypeGUIDHaveParentIDType("Patient", referencedDocument.DocumentType.GUID, unitOfWork))
                                    {
                                        if (!String.IsNullOrEmpty(referencedDocument.FileName) && !referencedDocument.IsExternalLink)
                                        {
                                            moveFile(Bus.GetDocumentPathName(referencedDocument.Patient.PatientID, referencedDocument.FileName),
                                                Bus.GetDocumentPathName(referencedPatient.PatientID, referencedDocument.FileName));
                                        }
                                        if (!String.IsNullOrEmpty(referencedDocument.LowResFileName) && !referencedDocument.IsExternalLink)
                                        {
                                            moveFile(Bus.GetDocumentPathName(referencedDocument.Patient.PatientID, referencedDocument.LowResFileName),
                                                Bus.GetDocumentPathName(referencedPatient.PatientID, referencedDocument.LowResFileName));
                                        }

                                        referencedDocument.Referral = null;
                                        referencedDocument.Patient = referencedPatient;

                                        unitOfWork.DbContext.SaveChanges();
                                        saveOccurred = true;
                                    }
                                }
                                else if (referencedReferral != null)
                                {
                                    referencedPatient = (from p in unitOfWork.DbContext.Patients where p.PatientID == request.toId select p).FirstOrDefault();

                                    if (referencedPatient == null)
                                    {
                                        return false;
                                    }

                                    var docs = (from d in unitOfWork.DbContext.Documents where d.Referral.ReferralID == referencedReferral.ReferralID select d).ToList();
                                    
                                    foreach (var doc in docs)
                                    {
                                        if (!String.IsNullOrEmpty(doc.FileName) && !doc.IsExternalLink)
                                        {
                                            List<String> filesToMove = new List<string>();
                                            filesToMove.Add(Bus.GetDocumentPathName(doc, DocumentVersionOptions.FULLSIZE));
                                            filesToMove.Add(Bus.GetDocumentPathName(doc, DocumentVersionOptions.PREVIEW));
                                            filesToMove.Add(Bus.GetDocumentPathName(doc, DocumentVersionOptions.THUMBNAIL));
                                            foreach (var specificFile in filesToMove)
                                            {
                                                if(System.IO.File.Exists(specificFile))
                                                {
                                                    FileInfo fInfo = new FileInfo(specificFile);
                                                    moveFile(specificFile, Bus.GetDocumentPathName(referencedPatient.PatientID, fInfo.Name));
                                                    fInfo = null;
                                                }
                                            }
                                        }
                                       

                                        doc.Patient = referencedPatient;
                                    }
                                    referencedReferral.Patient = referencedPatient;
                                    
                                    unitOfWork.DbContext.SaveChanges();
                                    saveOccurred = true;
                                }

                                break;
                            case "Site":
                                if (referencedPatient == null)
                                {
                                    return false;
                                }

                                Site referencedSite = (from s in unitOfWork.DbContext.Sites where s.SiteID == request.toId select s).FirstOrDefault();


                                if (referencedSite == null)
                                {
                                    return false;
                                }

                                referencedPatient.Site = referencedSite;

                                unitOfWork.DbContext.SaveChanges();
                                saveOccurred = true;

                                SecondOpinion.integrations.ElneNex.PPPlusAPI.Bus.CreateEditPatient(referencedPatient);
                                break;
                        }
                        if (saveOccurred)
                        {
                            Bus.AuditEntry(new AuditParams()
                            {
                                Action = "Move",
                                Source = "Review",
                                CUID = CurrentUser.UserID,
                                CUUsername = CurrentUser.UserName,
                                SiteID = siteId,
                                SiteName = siteName,
                                PatientID = patientId,
                                PatientVisibleID = patientVisibleId,
                                ReferralID = referralId,
                                ReferralVisibleID = referralVisibleId,
                                ObjectType = request.movingIdType,
                                ObjectID = request.movingId,
                                ObjectAddtnl = "Moved to " + request.toIdType + ":" + request.toId
                            });
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region Communit File/Container
#if false // left out: no caller; needs FileUploadTask, StatusText, getProviderSite, getEHSSite, createFileUploadEvent and doesCommiunityFileExist, which exist nowhere
        private string preprocessFileName(string fileName, string folder, string containerName)
        {
            string newFileName = "";
            if (Bus.doesCommiunityFileExist(fileName, folder, containerName))
            {
                string fileExtension = new FileInfo(fileName).Extension;
                string fileNameBase = fileName.Replace(fileExtension, "");
                int cnt = 1;
                newFileName = Bus.doesCommiunityFileExist(fileNameBase + "(" + cnt + ")" + fileExtension, folder, containerName)
                    ? String.Format("File already exists.  Rename file or delete existing file named <span style=\"font-weight:bold;\">{0}</span>.", fileName)
                    : fileNameBase + "(" + cnt + ")" + fileExtension;
            }
            else
            {
                newFileName = fileName;
            }
            return newFileName;
        }

        private void processNewFile(string savedFileName, string folder, string preppedFileName, bool isProviderFile, string containerName)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                User currentUser = CurrentUser;
                Site aSite;
                if (isProviderFile)
                {
                    aSite = Bus.getProviderSite(currentUser);

                }
                else
                {
                    aSite = Bus.getEHSSite(currentUser);
                }
                Site dbSite = (from x in unitOfWork.DbContext.Sites where x.SiteID == aSite.SiteID select x).FirstOrDefault();

                DateTime lastModifiedDateTime = DateTime.Now;

                CommunityFile newFile = new CommunityFile();
                newFile.Name = preppedFileName;
                newFile.ContainerName = containerName;
                newFile.CreatedDt = lastModifiedDateTime;
                newFile.UpdatedDt = lastModifiedDateTime;
                newFile.Site = dbSite;
                newFile.Notes = "";
                newFile.Description = "";

                unitOfWork.DbContext.Add(newFile);

                FileUploadTask newTask = new FileUploadTask();
                newTask.StartDate = null;
                newTask.EndDate = null;
                newTask.UserID = currentUser.UserID;
                newTask.Status = StatusText.STATUS_NONE;
                newTask.FileName = newFile.Name;
                newTask.CreatedDate = lastModifiedDateTime;
                newTask.CaseFile = true;

                unitOfWork.DbContext.Add(newTask);
                unitOfWork.DbContext.SaveChanges();

                Bus.createFileUploadEvent(newTask); // create events even if not saving

                File.Delete(Path.Combine(folder + savedFileName));
                newTask.EndDate = DateTime.Now;

                if (unitOfWork.DbContext.ChangeTracker.HasChanges())
                {
                    unitOfWork.DbContext.SaveChanges();
                    var hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                    hubContext.Clients.All.UpdateReview("CommunityFileContainer", 0, aSite.SiteID);
                    hubContext.Clients.All.refreshRecentDocs(CurrentUser.UserID);
                }
            }
        }
#endif

        public class UploadDocumentLinkSubmitRequest
        {
            public Boolean IsCommunityFile;
            public String IdType;
            public int ObjectId;
            public int PatientId;
            public String URL;
            public String Description;
            public String ContainerName;
            public bool Propagate;
        }

        [WebMethod(EnableSession = true)]
        public bool UploadDocumentLink(UploadDocumentLinkSubmitRequest request)
        {
            if (UserIsAuthenticated())
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    try
                    {
                        if (request.IsCommunityFile)
                        {
                            Site aSite = null;
                            if (request.IdType.ToLower() == "site")
                            {
                                aSite = (from x in unitOfWork.DbContext.Sites where x.SiteID == request.ObjectId select x).FirstOrDefault();
                            }
                            else if (request.IdType.ToLower() == "communityfilecontainer")
                            {
                                var aFile = (from x in unitOfWork.DbContext.CommunityFiles where x.CommunityFileID == request.ObjectId select x).FirstOrDefault();
                                if (aFile != null)
                                {
                                    aSite = (from x in unitOfWork.DbContext.Sites where x.SiteID == aFile.Site.SiteID select x).FirstOrDefault();
                                }
                            }

                            CommunityFile newFile = new CommunityFile();
                            newFile.Name = request.URL;
                            newFile.Site = aSite;
                            newFile.UpdatedDt = newFile.CreatedDt = DateTime.Now;
                            newFile.propagate = request.Propagate;
                            newFile.Notes = "";
                            newFile.Description = request.Description;
                            newFile.IsExternalLink = true;
                            if (!string.IsNullOrEmpty(request.ContainerName) && !string.IsNullOrWhiteSpace(request.ContainerName))
                            {
                                newFile.ContainerName = request.ContainerName;
                            }

                            unitOfWork.DbContext.Add(newFile);
                            unitOfWork.SaveChanges();
                        }
                        else
                        {
                            var aPatient = (from x in unitOfWork.DbContext.Patients where x.PatientID == request.PatientId select x).FirstOrDefault();

                            Document newFile = new Document();
                            newFile.FileName = request.URL;
                            newFile.UpdatedDt = newFile.CreatedDt = DateTime.Now;
                            newFile.Author = CurrentUser;
                            newFile.Patient = aPatient;
                            newFile.Tags = "";
                            newFile.Notes = "";
                            newFile.Description = request.Description;
                            newFile.LaunchingUserID = 0;
                            newFile.IsExternalLink = true;
                            newFile.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("13ed4019-279e-48f9-9e40-0d7fc42b25c1", request.IdType);

                            if (request.IdType.ToLower() == "referral")
                            {
                                var referral = (from x in unitOfWork.DbContext.Referrals where x.ReferralID == request.ObjectId select x).FirstOrDefault();
                                newFile.Referral = referral;
                            }

                            unitOfWork.DbContext.Add(newFile);
                            unitOfWork.SaveChanges();
                        }
                        //refresh the sidebar for anyone viewing this case right now
                        var hubContext = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                        hubContext.Clients.All.UpdateReview(request.IdType, request.ObjectId);

                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

            }
            return false;
        }
        #endregion

    }
}
