/*
 * Finishes a client upload by turning the caller's stored Upload row into either a Document tied
 * to a referral or patient, or a CommunityFile, and then tells ReviewHub clients to refresh. Both
 * web methods find the Upload by checksum, or by filename when no checksum is given. Each scans
 * the file for viruses, copies the row's fields into the new entity and swaps the Upload for it in
 * one SaveChanges inside a UnitOfWorkScope. uploadComplete builds previews and thumbnails in a
 * long-running background task, while uploadCompleteNew builds them inside the request through Bus
 * and logs its outcome. Each returns true only when an upload was found and converted, and any
 * exception becomes false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Services;
using Microsoft.AspNet.SignalR;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using log4net;
using SecondOpinion.SignalRHubs;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns false when the session is not authenticated, when no matching upload exists,
        /// when an infected file would become a community file, or when any step throws. In the
        /// last case the catch discards the exception without logging it.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool uploadComplete(string Checksum, string filename = "", int propagate = 0)
        {
            if (UserIsAuthenticated())
            {
                var upload = new Upload();
                using (var uow = new UnitOfWorkScope())
                {
                    try
                    {
                        // The checksum wins whenever it is non-empty, and the filename is used
                        // only as a fallback. Either way the query is limited to uploads authored
                        // by the current user, so one user can never complete another user's
                        // upload. When several rows match, FirstOrDefault picks one of them.
                        if (!string.IsNullOrEmpty(Checksum))
                        {
                            upload = uow.DbContext.Uploads.Where(u => u.CheckSum == Checksum &&
                                                                      u.Author.UserID == CurrentUser.UserID).FirstOrDefault();
                        }
                        else
                        {
                            upload = uow.DbContext.Uploads.Where(u => u.Filename == filename &&
                                                                      u.Author.UserID == CurrentUser.UserID).FirstOrDefault();
                        }

                        // A null result skips all the work, and the method falls through to the
                        // final return false.
                        if (upload != null)
                        {
                            // idtype and id name the record that ReviewHub clients are told to
                            // refresh: Referral, Patient or Site, together with its numeric ID as
                            // a string.
                            var idtype = "";
                            var id = "";

                            // The scan runs on the stored file before any entity is built. If it
                            // reports a virus but no DocumentType with that GUID exists,
                            // quarentineDocType stays null and the file is handled as if it were
                            // clean.
                            DocumentType quarentineDocType = null;
                            if(VScan.DoScan(upload.UploadPath).hasVirus)
                            {
                                
                                quarentineDocType = uow.DbContext.DocumentTypes.Where(d => d.GUID == "36ede044-4bf0-4e83-99d3-587e760df89a").FirstOrDefault();
                            }

                            // Default Action (Handles Referral) - put it into PreviewQueue
                            if (upload.Site == null && Bus.GetCommunityFilePathName(-1, upload.Filename, upload.Author.UserID) != upload.UploadPath)
                            { 
                                // This branch runs only when the upload has no Site and its path
                                // differs from the user's personal community path for site -1. An
                                // upload whose path equals that personal path falls to the
                                // CommunityFile branch even though it has no Site.
                                var document = new Document();
                                document.FileName = upload.Filename;
                                document.CreatedDt = upload.CreatedDt;
                                document.UpdatedDt = upload.UpdatedDt;
                                document.Author = upload.Author;
                                document.Patient = upload.Patient;
                                document.Tags = upload.Tags;
                                document.Notes = upload.Notes;
                                // The description is prefixed with "Processing ", whereas
                                // uploadCompleteNew copies it unchanged.
                                document.Description = "Processing " + upload.Description;
                                document.LaunchingUserID = upload.LaunchingUserID;

                                // A referral takes priority for the notification target. Without
                                // one, upload.Patient must be set, or reading PatientID throws and
                                // the catch returns false.
                                if (upload.Referral != null)
                                {
                                    document.Referral = upload.Referral;
                                    idtype = "Referral";
                                    id = upload.Referral.ReferralID.ToString();
                                }
                                else
                                {
                                    idtype = "Patient";
                                    id = upload.Patient.PatientID.ToString();
                                }

                                // Use preview queue and get created date if we can get it from exif
                                LevDan.Exif.ExifTag tag = null;
                                bool exifFailed = false;
                                // Any failure while reading the file's EXIF data is swallowed
                                // here, so files that are not images still get through. The
                                // document then keeps the upload's CreatedDt.
                                try
                                {
                                    LevDan.Exif.ExifTagCollection tagCollection = new LevDan.Exif.ExifTagCollection(upload.UploadPath);
                                    // This reads the tag at 0x9003, which holds a text timestamp
                                    // in the exact format parsed below.
                                    tag = tagCollection[0x9003];

                                }
                                catch (Exception ex)
                                {
                                    exifFailed = true;
                                }

                                if (exifFailed == false && tag != null)
                                {
                                    // On some anonymous photos this could be null and throw an exception
                                    DateTime createDate;
                                    var success = DateTime.TryParseExact(tag.Value, "yyyy:MM:dd HH:mm:ss",
                                                                         CultureInfo.InvariantCulture, DateTimeStyles.None,
                                                                         out createDate);
                                    // A value that fails to parse leaves CreatedDt as it was
                                    // copied from the upload.
                                    if (success)
                                    {
                                        document.CreatedDt = createDate;
                                    }
                                }

                                // An infected document takes the quarantine type, and its intended
                                // type's GUID is kept in QuarentinedDocTypeGUID so the original
                                // type stays recorded.
                                if (quarentineDocType == null) { document.DocumentType = upload.DocumentType; } else 
                                {
                                    document.DocumentType = quarentineDocType;
                                    document.QuarentinedDocTypeGUID = upload.DocumentType.GUID;
                                }

                                // The Add and the Remove are committed by a single SaveChanges, so
                                // the Document replaces the Upload in one save.
                                uow.DbContext.Add(document);
                                uow.DbContext.Remove(upload);
                                uow.SaveChanges();

                                // The ID is read only after SaveChanges. Only this number, and not
                                // the entity, is captured by the background task, because the
                                // UnitOfWorkScope is disposed as soon as the method returns.
                                var aDocId = document.DocumentID;

                                // LongRunning gives the preview and thumbnail work its own thread,
                                // so the web method returns without waiting for it. Any exception
                                // inside that task is never seen by this method's catch.
                                Task.Factory.StartNew(() => CreateDocumentPreviewAndThumbnail_ObjectScope(aDocId, idtype, id), CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default); 
                            }
                            else
                            {
                                // Else put it into a CommunityFile and delete the upload.
                                var comFile = new CommunityFile();
                                comFile.Name = upload.Filename;
                                comFile.CreatedDt = upload.CreatedDt;
                                comFile.UpdatedDt = upload.UpdatedDt;
                                comFile.Site = upload.Site;
                                comFile.propagate = propagate == 1;
                                comFile.Notes = upload.Notes;
                                comFile.Description = "Processing " + upload.Description;
                                // An infected community upload returns false here, before anything
                                // is saved, so the Upload row remains in place.
                                if (quarentineDocType != null) { return false; }

                                idtype = "Site";
                                // This is "-1" only on the personal-path route, where the upload
                                // has no Site.
                                id = upload.Site == null ? "-1" : upload.Site.SiteID.ToString();

                                // With no site, the community file is owned by the upload's
                                // author.
                                if (id == "-1")
                                {
                                    comFile.MyOwner = upload.Author;
                                }

                                uow.DbContext.Add(comFile);
                                uow.DbContext.Remove(upload);
                                uow.SaveChanges();

                                var aComId = comFile.CommunityFileID;

                                Task.Factory.StartNew(() => CreateCommunityFilePreviewAndThumbnail_ObjectScope(aComId, idtype, id), CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                            }

                            // Personal community files, where id is "-1", send no notification.
                            // Every other conversion broadcasts UpdateReview to all ReviewHub
                            // clients, not only to this user.
                            if (id != "-1")
                            {
                                var context = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                                context.Clients.All.UpdateReview(idtype, id);
                            }

                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This variant takes an explicit UserID and converts every upload without a Site into a
        /// Document. It creates previews synchronously and logs its result through Bus.Log.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool uploadCompleteNew(string Checksum, int UserID, string filename = "", int propagate = 0)
        {
            if (UserIsAuthenticated())
            {
                var upload = new Upload();
                using (var uow = new UnitOfWorkScope())
                {
                    try
                    {
                        User usingUser = CurrentUser;

                        // A positive UserID must match the session user. For example, 42 with
                        // session user 42 continues, while 42 with session user 7 returns false.
                        // When CurrentUser is null, the lifted comparison is unequal and the
                        // method also returns false. Zero or a negative value skips this check and
                        // uses CurrentUser.
                        if (UserID > 0 && UserID != usingUser?.UserID)
                        {
                            return false;
                        }

                        if (UserID > 0)
                        {
                            // The user is reloaded from this unit of work's context when found.
                            // Otherwise the session's CurrentUser object is kept.
                            var usingUserFromDb = uow.DbContext.Users.Where(x => x.UserID == UserID).FirstOrDefault();
                            if (usingUserFromDb != null)
                            {
                                usingUser = usingUserFromDb;
                            }
                        }

                        if (!string.IsNullOrEmpty(Checksum))
                        {
                            upload = uow.DbContext.Uploads.Where(u => u.CheckSum == Checksum &&
                                                                      u.Author.UserID == usingUser.UserID).FirstOrDefault();
                        }
                        else
                        {
                            upload = uow.DbContext.Uploads.Where(u => u.Filename == filename &&
                                                                      u.Author.UserID == usingUser.UserID).FirstOrDefault();
                        }

                        if (upload != null)
                        {
                            var idtype = "";
                            var id = "";


                            DocumentType quarentineDocType = null;
                            if(VScan.DoScan(upload.UploadPath).hasVirus)
                            {
                                
                                quarentineDocType = uow.DbContext.DocumentTypes.Where(d => d.GUID == "36ede044-4bf0-4e83-99d3-587e760df89a").FirstOrDefault();
                            }

                            // Default Action (Handles Referral) - put it into PreviewQueue
                            if (upload.Site == null)
                            {
                                var document = new Document();
                                document.FileName = upload.Filename;
                                document.CreatedDt = upload.CreatedDt;
                                document.UpdatedDt = upload.UpdatedDt;
                                document.Author = upload.Author;
                                document.Patient = upload.Patient;
                                document.Tags = upload.Tags;
                                document.Notes = upload.Notes;
                                document.Description = upload.Description;
                                document.LaunchingUserID = upload.LaunchingUserID;

                                if (upload.Referral != null)
                                {
                                    document.Referral = upload.Referral;
                                    idtype = "Referral";
                                    id = upload.Referral.ReferralID.ToString();
                                }
                                else
                                {
                                    idtype = "Patient";
                                    id = upload.Patient.PatientID.ToString();
                                }

                                // Use preview queue and get created date if we can get it from exif
                                LevDan.Exif.ExifTag tag = null;
                                bool exifFailed = false;
                                try
                                {
                                    LevDan.Exif.ExifTagCollection tagCollection = new LevDan.Exif.ExifTagCollection(upload.UploadPath);
                                    tag = tagCollection[0x9003];

                                }
                                catch (Exception ex)
                                {
                                    exifFailed = true;
                                }

                                if (exifFailed == false && tag != null)
                                {
                                    // On some anonymous photos this could be null and throw an exception
                                    DateTime createDate;
                                    var success = DateTime.TryParseExact(tag.Value, "yyyy:MM:dd HH:mm:ss",
                                                                         CultureInfo.InvariantCulture, DateTimeStyles.None,
                                                                         out createDate);
                                    if (success)
                                    {
                                        document.CreatedDt = createDate;
                                    }
                                }

                                if (quarentineDocType == null) { document.DocumentType = upload.DocumentType; } else 
                                {
                                    document.DocumentType = quarentineDocType;
                                    document.QuarentinedDocTypeGUID = upload.DocumentType.GUID;
                                }

                                uow.DbContext.Add(document);
                                uow.DbContext.Remove(upload);
                                uow.SaveChanges();

                                Bus.Log.Info("utility.asmx=>uploadCompleteNew=>CreateDocumentPreviewAndThumbnail starting");
                                // Previews are built before the response is sent, so the request
                                // waits for Bus to finish. An exception thrown here makes the
                                // method return false even though the Document has already been
                                // saved.
                                Bus.CreateDocumentPreviewAndThumbnail(document, true);
                                Bus.Log.Info("utility.asmx=>uploadCompleteNew=>CreateDocumentPreviewAndThumbnail done");
                            }
                            else
                            {
                                // Else put it into a CommunityFile and delete the upload.
                                var comFile = new CommunityFile();
                                comFile.Name = upload.Filename;
                                comFile.CreatedDt = upload.CreatedDt;
                                comFile.UpdatedDt = upload.UpdatedDt;
                                comFile.Site = upload.Site;
                                comFile.propagate = propagate == 1;
                                comFile.Notes = upload.Notes;
                                comFile.Description = upload.Description;
                                // As in uploadComplete, infected community uploads return false
                                // before saving. This return is not logged.
                                if (quarentineDocType != null) { return false; }

                                idtype = "Site";
                                // Site is non-null on this branch, so the ID is always a real site
                                // ID and no owner needs to be assigned.
                                id = upload.Site.SiteID.ToString();

                                uow.DbContext.Add(comFile);

                                uow.DbContext.Remove(upload);
                                uow.SaveChanges();
                                
                                Bus.CreateCommunityFilePreviewAndThumbnail(comFile);
                            }

                            // Unlike uploadComplete, the notification is always broadcast here,
                            // because id can never be "-1".
                            var context = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                            context.Clients.All.UpdateReview(idtype, id);

                            Bus.Log.Info("utility.asmx=>uploadCompleteNew=> true");
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {   Bus.Log.Info("utility.asmx=>uploadCompleteNew=> error: " + ex.ToString());
                        // The exception text is logged at Info level before false is returned.
                        return false;
                    }
                }
            }
            // This is reached when the session is not authenticated or when no matching upload was
            // found.
            Bus.Log.Info("utility.asmx=>uploadCompleteNew=> false");
            return false;
        }



    }
}
