/*
 * Deletes one object chosen by request.idType (a community-file container, community file, user,
 * document, referral, patient or template) once the caller is authenticated and passes that kind's
 * own access check. Parent kinds work in two phases. One UnitOfWorkScope loads the object, runs
 * its check and collects child IDs. The method then calls itself once per child, and a second
 * scope reloads the parent to remove its remaining dependent rows and the parent itself. A single
 * AuditParams instance is rewritten in place for every audit entry of one call, and each entry is
 * written only after the matching removal has been saved.
 */
using Spire.License;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using AjaxControlToolkit;
using System.Data;
using System.Reflection;
using System.Web.Script.Services;
using DravoFen;
using SecondOpinion.SignalRHelpers;
using System.Drawing.Imaging;
using myLFLib;
namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Exposed as an ASMX web method with session state enabled. The method also calls itself
        /// for child objects, using requests that carry only idType and id. Each nested call
        /// therefore repeats the authentication check and its own per-kind permission check, and
        /// the caller ignores its boolean result.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool deleteObj(deleteObjSubmitRequest request)
        {
            // When this check fails, nothing is read or removed, and control drops to the final
            // return false.
            if (UserIsAuthenticated())
            {
                // Seeds the audit record with the requested kind and id and an empty ObjectAddtnl.
                // Branches that log fill in the site, patient and referral fields later. Within
                // this method only the Document GUID paths and the Referral and Patient cases call
                // Bus.AuditEntry; CommunityFile, User, Template and container deletions write no
                // entry here.
                AuditParams auditParams = new AuditParams {
                    Action = "Delete",
                    Source = "Review",
                    CUID = CurrentUser.UserID,
                    CUUsername = CurrentUser.UserName,
                    ObjectType = request.idType,
                    ObjectID = request.id,
                    ObjectAddtnl = ""
                };
                // Each case either returns directly or breaks. A break leads to the closing return
                // false, as does an idType that matches no case.
                switch (request.idType)
                {
                    // A container has no row of its own. It is identified by
                    // request.commFileContainerName together with request.siteId, and request.id
                    // is not read here. The caller must have access to that site, and the matching
                    // files are then deleted one by one through the CommunityFile case.
                    case "CommunityFileContainer":
                        // This scope stays open while each nested CommunityFile call below opens
                        // and disposes its own scope.
                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                        {
                            // Starts empty so that the loop below simply does nothing when neither
                            // query branch finds a file.
                            List<CommunityFile> files = new List<CommunityFile>();
                            Site siteById = scope.DbContext.Sites.Where(x => x.SiteID == request.siteId).FirstOrDefault<Site>();
                            // A siteId that matches no site, or a site the caller cannot access,
                            // ends the call with false before any file is looked up.
                            if (siteById == null || !Bus.UserHasAccessToSite(CurrentUser, siteById))
                            {
                                return false;
                            }
                            // With includeAll the search covers the site and every site
                            // Bus.getSiteDescendents returns for this user. For example, siteId 5
                            // with descendants 7 and 9 gives allSiteIds [7, 9, 5], so a file with
                            // the container's name on any of those three sites is selected.
                            // Without includeAll, only files on site 5 match.
                            if (request.includeAll)
                            {
                                IList<Site> siteDescendents = Bus.getSiteDescendents(siteById, CurrentUser, true);
                                List<int> allSiteIds = siteDescendents.Select(x => x.SiteID).ToList<int>();
                                // The starting site is appended after its descendants so that its
                                // own files are part of the search too.
                                allSiteIds.Add(siteById.SiteID);
                                files = (from x in scope.DbContext.CommunityFiles
                                         where (x.ContainerName == request.commFileContainerName) && allSiteIds.Contains(x.Site.SiteID)
                                         select x).ToList<CommunityFile>();
                            }
                            else
                            {
                                // Matches only on the container name and the exact site, so files
                                // with the same container name on child sites are left alone.
                                files = (from x in scope.DbContext.CommunityFiles
                                         where (x.ContainerName == request.commFileContainerName) && (x.Site.SiteID == request.siteId)
                                         select x).ToList<CommunityFile>();
                            }
                            // Each file goes through the CommunityFile case, which runs
                            // Bus.UserHasAccessToCommunityFile again for that file. A file that
                            // fails the check stays in place, and its false result is ignored
                            // here.
                            foreach (CommunityFile file in files)
                            {
                                deleteObj(new deleteObjSubmitRequest {
                                    idType = "CommunityFile",
                                    id = file.CommunityFileID
                                });
                            }
                            // True is returned as soon as the loop ends, including when no file
                            // matched or when every nested deletion returned false.
                            return true;
                        }

                    // Deletes one community file and the documents attached to it, provided the
                    // file exists and Bus.UserHasAccessToCommunityFile allows it. Otherwise the
                    // scope closes and the case returns false.
                    case "CommunityFile":
                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                        {
                            CommunityFile commFile = (from c in scope.DbContext.CommunityFiles
                                                      where c.CommunityFileID == request.id
                                                      select c).FirstOrDefault<CommunityFile>();
                            if (commFile != null && Bus.UserHasAccessToCommunityFile(CurrentUser, commFile))
                            {
                                // Documents that point at this file through CommFile are removed
                                // first, so no document still references the file row when it
                                // goes. They are removed directly on the context rather than
                                // through the Document case, so no form delete, comment removal or
                                // audit entry happens for them.
                                foreach (Document document in (from x in scope.DbContext.Documents
                                                               where x.CommFile.CommunityFileID == commFile.CommunityFileID
                                                               select x).ToList<Document>())
                                {
                                    scope.DbContext.Remove(document);
                                    // Each document is saved on its own. If a later save throws,
                                    // the documents already saved stay deleted and the file row
                                    // remains.
                                    scope.DbContext.SaveChanges();
                                }
                                scope.DbContext.Remove(commFile);
                                scope.DbContext.SaveChanges();
                                return true;
                            }
                        }
                        // Reached both when the file id does not exist and when access is refused,
                        // so the caller cannot tell those two cases apart.
                        return false;

                    // Deletes a login account. If the account belongs to a patient, the patient
                    // row is kept with its link cleared, and a replica account of the same patient
                    // may first inherit the user name and credentials.
                    case "User":
                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                        {
                            User aUser = (from u in scope.DbContext.Users
                                          where u.UserID == request.id
                                          select u).FirstOrDefault<User>();
                            // A missing account skips everything below and returns false once the
                            // scope is disposed.
                            if (aUser != null)
                            {
                                // Finds the patient, if any, whose PatientUser is this account.
                                // The result feeds both the permission fallback below and the
                                // replica handover, and it is null when no patient is linked.
                                Patient aUserPatient = (from x in scope.DbContext.Patients
                                                        where (x.PatientUser != null) && (x.PatientUser.UserID == aUser.UserID)
                                                        select x).FirstOrDefault<Patient>();
                                // A patient's portal account goes with the patient (the Patient case deletes it), so
                                // whoever may delete that patient may delete it too.
                                if (!Bus.UserHasAccessToUser(CurrentUser, aUser) && (aUserPatient == null || !canDelete(new DeleteInfo(aUserPatient))))
                                {
                                    // Refused when the caller has no direct access to the account
                                    // and either no patient owns it or canDelete rejects that
                                    // patient. Because of short-circuiting, canDelete runs only
                                    // after the direct check has failed and a patient was found.
                                    return false;
                                }
                                // Devices whose AuthorizedUser is this account are removed and
                                // saved one at a time before the account itself, so none is left
                                // pointing at a missing user.
                                List<RstDevice> devices = (from u in scope.DbContext.RstDevices
                                                           where u.AuthorizedUser.UserID == request.id
                                                           select u).ToList<RstDevice>();
                                if (devices != null)
                                {
                                    foreach (RstDevice device in devices)
                                    {
                                        scope.DbContext.Remove(device);
                                        scope.DbContext.SaveChanges();
                                    }
                                }
                                // The handover runs only for a patient-linked account whose own
                                // name does not contain "-replica". Patients are matched on
                                // VisibleID ignoring case. The first one whose account name
                                // contains "<name>-replica" takes over this account's user name,
                                // password, salt and reset token. For example, deleting "abc" of
                                // patient "P1" lets account "abc-replica2" of patient "p1" become
                                // "abc". The patient that owns "abc" is also in the results, but
                                // it is skipped because "abc" does not contain "abc-replica".
                                if (aUserPatient != null && !aUser.UserName.Contains("-replica"))
                                {
                                    List<Patient> patients = (from x in scope.DbContext.Patients
                                                              where (x.PatientUser != null) && (x.VisibleID.ToLower() == aUserPatient.VisibleID.ToLower())
                                                              select x).ToList<Patient>();
                                    // The query requires PatientUser to be non-null, so every
                                    // candidate in this loop has an account whose name can be
                                    // read.
                                    foreach (Patient replicaPatient in patients)
                                    {
                                        string replicaName = aUser.UserName + "-replica";
                                        if (replicaPatient.PatientUser.UserName.Contains(replicaName))
                                        {
                                            replicaPatient.PatientUser.UserName = aUser.UserName;
                                            replicaPatient.PatientUser.Password = aUser.Password;
                                            replicaPatient.PatientUser.PasswordSalt = aUser.PasswordSalt;
                                            // UpdatedDt records the moment of the takeover in
                                            // local server time.
                                            replicaPatient.PatientUser.UpdatedDt = DateTime.Now;
                                            replicaPatient.PatientUser.resetToken = aUser.resetToken;
                                            // Only the first matching replica is renamed; any
                                            // further matches keep their names.
                                            break;
                                        }
                                    }
                                }
                                if (aUserPatient != null)
                                {
                                    // Clearing the link lets the patient row survive while its
                                    // account is removed below.
                                    aUserPatient.PatientUser = null;
                                }
                                // This single SaveChanges commits the replica rename, the cleared
                                // PatientUser link and the account removal together.
                                scope.DbContext.Remove(aUser);
                                scope.DbContext.SaveChanges();
                                return true;
                            }
                        }
                        // Reached when no user has the requested id.
                        return false;

                    // Deletes a document in two phases. The first scope loads the document, fills
                    // the audit fields, runs canDelete and copies the type metadata into the
                    // locals below. That scope is disposed before any form class is created or a
                    // second scope is opened, so only these locals carry data across.
                    case "Document":
                        {
                            // These defaults decide the outcome when the document is missing or
                            // refused. formClass stays empty, so the form path is skipped. guid
                            // stays empty, so the switch below matches no case, and the call ends
                            // in false.
                            bool canDeleteDoc = false;
                            bool isPlugin = false;
                            string pluginNamespace = "";
                            string pluginDll = "";
                            string formClass = "";
                            string guid = "";
                            using (UnitOfWorkScope scope = new UnitOfWorkScope())
                            {
                                // Loaded only to read metadata and check permission; nothing is
                                // removed in this first scope.
                                Document doc = (from d in scope.DbContext.Documents
                                                where d.DocumentID == request.id
                                                select d).FirstOrDefault<Document>();
                                if (doc != null)
                                {
                                    // Site and patient details are read through doc.Patient. A
                                    // document with no referral logs ReferralID 0 and an empty
                                    // ReferralVisibleID. These values are set before canDelete
                                    // runs, but a refused call writes no audit entry.
                                    auditParams.SiteID = doc.Patient.Site.SiteID;
                                    auditParams.SiteName = doc.Patient.Site.Name;
                                    auditParams.PatientID = doc.Patient.PatientID;
                                    auditParams.PatientVisibleID = doc.Patient.VisibleID;
                                    auditParams.ReferralID = (doc.Referral == null) ? 0 : doc.Referral.ReferralID;
                                    auditParams.ReferralVisibleID = (doc.Referral == null) ? "" : doc.Referral.SecondaryID;
                                    // Only when canDelete allows the deletion is any type metadata
                                    // copied out; otherwise the locals keep their empty defaults.
                                    canDeleteDoc = canDelete(new DeleteInfo(doc));
                                    if (canDeleteDoc)
                                    {
                                        // Plugin document types name their form through PAssembly
                                        // (namespace, DLL file and class). Built-in types give
                                        // FormClass and a GUID directly. A plugin type never sets
                                        // guid, so it can only be handled by the form path.
                                        isPlugin = doc.DocumentType.isPlugin;
                                        if (isPlugin)
                                        {
                                            pluginNamespace = doc.DocumentType.PAssembly.Namespece;
                                            pluginDll = doc.DocumentType.PAssembly.DLL;
                                            formClass = doc.DocumentType.PAssembly.FormClass;
                                        }
                                        else
                                        {
                                            formClass = doc.DocumentType.FormClass;
                                            guid = doc.DocumentType.GUID;
                                        }
                                    }
                                }
                            }
                            // A non-empty form class takes priority: the form's own delete method
                            // is invoked and its result returned. The GUID cases below are
                            // therefore reached only for built-in types whose FormClass is empty.
                            if (!string.IsNullOrEmpty(formClass))
                            {
                                Type type = null;
                                if (isPlugin)
                                {
                                    // The plugin DLL is loaded from the application's bin folder,
                                    // with the file name joined by a backslash, and the type is
                                    // looked up by its full name. For example, namespace
                                    // "Forms.Extra" with class "Intake" resolves
                                    // "Forms.Extra.Intake" inside that DLL.
                                    Assembly assembly = Assembly.LoadFrom(Server.MapPath("~/bin") + @"\" + pluginDll);
                                    type = assembly.GetType(pluginNamespace + "." + formClass);
                                }
                                else
                                {
                                    // Built-in forms are resolved by name under
                                    // SecondOpinion.forms. With no assembly given, Type.GetType
                                    // searches the calling assembly and the core library.
                                    type = System.Type.GetType("SecondOpinion.forms." + formClass);
                                }
                                // The form class needs a public parameterless constructor and a
                                // public method named delete that takes the document id and
                                // returns bool. That result becomes this call's result, and this
                                // method writes no audit entry on this path.
                                ConstructorInfo constructor = type.GetConstructor(System.Type.EmptyTypes);
                                object form = constructor.Invoke(new object[0]);
                                // The document id is passed as the only argument, and the boxed
                                // return value is unboxed to bool.
                                return (bool)type.GetMethod("delete").Invoke(form, new object[] { request.id });
                            }
                            // Built-in types without a form class are handled by GUID. Every
                            // listed case reloads the document in a fresh scope, removes its
                            // comments one at a time with an audit entry for each, then removes
                            // the document and writes the document's own entry. A GUID that is not
                            // listed, or a document that has vanished since the first phase, leads
                            // to false.
                            if (guid != null)
                            {
                                switch (guid)
                                {
                                    // The first listed type needs nothing beyond the shared
                                    // comment-then-document sequence.
                                    case "13ed4019-279e-48f9-9e40-0d7fc42b25c1":
                                        // A new scope is needed because the first one was disposed
                                        // once the metadata had been read.
                                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                        {
                                            Document doc = (from d in scope.DbContext.Documents
                                                            where d.DocumentID == request.id
                                                            select d).FirstOrDefault<Document>();
                                            // A document deleted by another request between the
                                            // two scopes skips straight to the break below.
                                            if (doc != null)
                                            {
                                                // The comments are copied to a list first because
                                                // each removal and save can change doc.Comments, and
                                                // a foreach over a collection that changes while it
                                                // is being enumerated throws.
                                                List<Comment> comments = doc.Comments.ToList<Comment>();
                                                foreach (Comment comment in comments)
                                                {
                                                    // Audit fields come from whichever of Document,
                                                    // Patient and Referral the comment is linked to. The
                                                    // checks run in this order and each one overwrites
                                                    // the last, so Referral wins over Patient and
                                                    // Patient wins over Document. For example, a comment
                                                    // linked to a document and to referral 12 is logged
                                                    // with ReferralID 12.
                                                    if (comment.Document != null)
                                                    {
                                                        auditParams.SiteID = comment.Document.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Document.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Document.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Document.Patient.VisibleID;
                                                        auditParams.ReferralID = (comment.Document.Referral == null) ? 0 : comment.Document.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = (comment.Document.Referral == null) ? "" : comment.Document.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    // A comment linked to a patient is logged with
                                                    // ReferralID 0 and an empty ReferralVisibleID,
                                                    // replacing any values set by the document check
                                                    // above.
                                                    if (comment.Patient != null)
                                                    {
                                                        auditParams.SiteID = comment.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Patient.VisibleID;
                                                        auditParams.ReferralID = 0;
                                                        auditParams.ReferralVisibleID = "";
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    // A comment with none of the three links keeps
                                                    // whatever site, patient and referral values the
                                                    // previous step left in auditParams.
                                                    if (comment.Referral != null)
                                                    {
                                                        auditParams.SiteID = comment.Referral.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Referral.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Referral.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Referral.Patient.VisibleID;
                                                        auditParams.ReferralID = comment.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = comment.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    // ObjectType and ObjectID are switched to the
                                                    // comment for its entry only and restored to the
                                                    // request's kind and id right after, so the next
                                                    // comment and the final document entry carry the
                                                    // right identity. ObjectAddtnl is not restored, so
                                                    // the document's own entry carries the last
                                                    // comment's content, or the empty seed when there
                                                    // were no comments.
                                                    auditParams.ObjectType = "Comment";
                                                    auditParams.ObjectID = comment.CommentID;
                                                    // The comment is removed and saved before it is
                                                    // logged, so its entry is written only once the
                                                    // removal is committed. A failing save throws before
                                                    // any entry is written.
                                                    scope.DbContext.Remove(comment);
                                                    scope.DbContext.SaveChanges();
                                                    Bus.AuditEntry(auditParams);
                                                    auditParams.ObjectType = request.idType;
                                                    auditParams.ObjectID = request.id;
                                                }
                                                // The comment loop may have overwritten the site,
                                                // patient and referral fields, so they are reset
                                                // from the document before its own entry.
                                                auditParams.SiteID = doc.Patient.Site.SiteID;
                                                auditParams.SiteName = doc.Patient.Site.Name;
                                                auditParams.PatientID = doc.Patient.PatientID;
                                                auditParams.PatientVisibleID = doc.Patient.VisibleID;
                                                auditParams.ReferralID = (doc.Referral == null) ? 0 : doc.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = (doc.Referral == null) ? "" : doc.Referral.SecondaryID;
                                                // The document row is removed only after all of its
                                                // comments have been saved away.
                                                scope.DbContext.Remove(doc);
                                                scope.DbContext.SaveChanges();
                                                Bus.AuditEntry(auditParams);
                                                return true;
                                            }
                                        }
                                        // Reached only when the document no longer exists in the
                                        // second scope; the outer break then yields false.
                                        break;

                                    // The second listed type follows the same
                                    // comment-then-document sequence as the case above.
                                    case "b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad":
                                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                        {
                                            Document doc = (from d in scope.DbContext.Documents
                                                            where d.DocumentID == request.id
                                                            select d).FirstOrDefault<Document>();
                                            if (doc != null)
                                            {
                                                // Copying to a list lets the loop remove comments
                                                // without walking a collection that changes under
                                                // it.
                                                List<Comment> comments = doc.Comments.ToList<Comment>();
                                                foreach (Comment comment in comments)
                                                {
                                                    if (comment.Document != null)
                                                    {
                                                        auditParams.SiteID = comment.Document.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Document.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Document.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Document.Patient.VisibleID;
                                                        auditParams.ReferralID = (comment.Document.Referral == null) ? 0 : comment.Document.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = (comment.Document.Referral == null) ? "" : comment.Document.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    if (comment.Patient != null)
                                                    {
                                                        auditParams.SiteID = comment.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Patient.VisibleID;
                                                        auditParams.ReferralID = 0;
                                                        auditParams.ReferralVisibleID = "";
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    if (comment.Referral != null)
                                                    {
                                                        auditParams.SiteID = comment.Referral.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Referral.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Referral.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Referral.Patient.VisibleID;
                                                        auditParams.ReferralID = comment.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = comment.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    // The comment's identity is logged in place of the
                                                    // document's and restored once the entry is written.
                                                    auditParams.ObjectType = "Comment";
                                                    auditParams.ObjectID = comment.CommentID;
                                                    scope.DbContext.Remove(comment);
                                                    scope.DbContext.SaveChanges();
                                                    Bus.AuditEntry(auditParams);
                                                    auditParams.ObjectType = request.idType;
                                                    auditParams.ObjectID = request.id;
                                                }
                                                // These fields are reset from the document because
                                                // the comment loop may have left another patient or
                                                // referral in them.
                                                auditParams.SiteID = doc.Patient.Site.SiteID;
                                                auditParams.SiteName = doc.Patient.Site.Name;
                                                auditParams.PatientID = doc.Patient.PatientID;
                                                auditParams.PatientVisibleID = doc.Patient.VisibleID;
                                                auditParams.ReferralID = (doc.Referral == null) ? 0 : doc.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = (doc.Referral == null) ? "" : doc.Referral.SecondaryID;
                                                scope.DbContext.Remove(doc);
                                                scope.DbContext.SaveChanges();
                                                Bus.AuditEntry(auditParams);
                                                return true;
                                            }
                                        }
                                        break;
                                    // This type has one extra dependent row, a Consent that points
                                    // at the document, handled after the comments.
                                    case "b7c8ce1c-3f5f-4966-b603-55da4845e49c":
                                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                        {
                                            Document doc = (from d in scope.DbContext.Documents
                                                            where d.DocumentID == request.id
                                                            select d).FirstOrDefault<Document>();
                                            if (doc != null)
                                            {
                                                // The comments are snapshotted before removal, as in
                                                // the other GUID cases.
                                                List<Comment> comments = doc.Comments.ToList<Comment>();
                                                foreach (Comment comment in comments)
                                                {
                                                    if (comment.Document != null)
                                                    {
                                                        auditParams.SiteID = comment.Document.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Document.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Document.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Document.Patient.VisibleID;
                                                        auditParams.ReferralID = (comment.Document.Referral == null) ? 0 : comment.Document.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = (comment.Document.Referral == null) ? "" : comment.Document.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    if (comment.Patient != null)
                                                    {
                                                        auditParams.SiteID = comment.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Patient.VisibleID;
                                                        auditParams.ReferralID = 0;
                                                        auditParams.ReferralVisibleID = "";
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    if (comment.Referral != null)
                                                    {
                                                        auditParams.SiteID = comment.Referral.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Referral.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Referral.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Referral.Patient.VisibleID;
                                                        auditParams.ReferralID = comment.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = comment.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    auditParams.ObjectType = "Comment";
                                                    auditParams.ObjectID = comment.CommentID;
                                                    scope.DbContext.Remove(comment);
                                                    scope.DbContext.SaveChanges();
                                                    Bus.AuditEntry(auditParams);
                                                    auditParams.ObjectType = request.idType;
                                                    auditParams.ObjectID = request.id;
                                                }
                                                // The Consent linked to this document is removed and
                                                // saved after its comments and before the document,
                                                // so the consent no longer refers to the document
                                                // when that row goes. SingleOrDefault throws if more
                                                // than one consent refers to this document.
                                                Consent entity = scope.DbContext.Consents.SingleOrDefault<Consent>(p => p.Document.DocumentID == doc.DocumentID);
                                                scope.DbContext.Remove(entity);
                                                scope.DbContext.SaveChanges();
                                                // Audit fields are taken from the document only
                                                // after the comment and consent removals, so the
                                                // document's entry is not mixed with a comment's
                                                // site or referral.
                                                auditParams.SiteID = doc.Patient.Site.SiteID;
                                                auditParams.SiteName = doc.Patient.Site.Name;
                                                auditParams.PatientID = doc.Patient.PatientID;
                                                auditParams.PatientVisibleID = doc.Patient.VisibleID;
                                                auditParams.ReferralID = (doc.Referral == null) ? 0 : doc.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = (doc.Referral == null) ? "" : doc.Referral.SecondaryID;
                                                scope.DbContext.Remove(doc);
                                                scope.DbContext.SaveChanges();
                                                Bus.AuditEntry(auditParams);
                                                return true;
                                            }
                                        }
                                        break;
                                    // The fourth listed type also has no extra dependent rows:
                                    // only comments, then the document.
                                    case "003716b3-6ca5-4619-a86a-ce8eaef24fc1":
                                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                        {
                                            // Each GUID case reads the document afresh, so changes
                                            // made in the first phase scope are not relied on
                                            // here.
                                            Document doc = (from d in scope.DbContext.Documents
                                                            where d.DocumentID == request.id
                                                            select d).FirstOrDefault<Document>();
                                            if (doc != null)
                                            {
                                                List<Comment> comments = doc.Comments.ToList<Comment>();
                                                foreach (Comment comment in comments)
                                                {
                                                    if (comment.Document != null)
                                                    {
                                                        auditParams.SiteID = comment.Document.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Document.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Document.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Document.Patient.VisibleID;
                                                        auditParams.ReferralID = (comment.Document.Referral == null) ? 0 : comment.Document.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = (comment.Document.Referral == null) ? "" : comment.Document.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    if (comment.Patient != null)
                                                    {
                                                        auditParams.SiteID = comment.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Patient.VisibleID;
                                                        auditParams.ReferralID = 0;
                                                        auditParams.ReferralVisibleID = "";
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    if (comment.Referral != null)
                                                    {
                                                        auditParams.SiteID = comment.Referral.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Referral.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Referral.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Referral.Patient.VisibleID;
                                                        auditParams.ReferralID = comment.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = comment.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    auditParams.ObjectType = "Comment";
                                                    auditParams.ObjectID = comment.CommentID;
                                                    scope.DbContext.Remove(comment);
                                                    scope.DbContext.SaveChanges();
                                                    // Each comment entry is written right after its own
                                                    // removal has been saved.
                                                    Bus.AuditEntry(auditParams);
                                                    auditParams.ObjectType = request.idType;
                                                    auditParams.ObjectID = request.id;
                                                }
                                                auditParams.SiteID = doc.Patient.Site.SiteID;
                                                auditParams.SiteName = doc.Patient.Site.Name;
                                                auditParams.PatientID = doc.Patient.PatientID;
                                                auditParams.PatientVisibleID = doc.Patient.VisibleID;
                                                auditParams.ReferralID = (doc.Referral == null) ? 0 : doc.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = (doc.Referral == null) ? "" : doc.Referral.SecondaryID;
                                                scope.DbContext.Remove(doc);
                                                scope.DbContext.SaveChanges();
                                                Bus.AuditEntry(auditParams);
                                                return true;
                                            }
                                        }
                                        break;

                                    // The fifth listed type repeats the comment-then-document
                                    // sequence with no extra rows.
                                    case "f307ca42-f411-4bdc-97f1-5af9f5403d1c":
                                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                        {
                                            // If this lookup finds nothing, the case breaks
                                            // without writing any audit entry.
                                            Document doc = (from d in scope.DbContext.Documents
                                                            where d.DocumentID == request.id
                                                            select d).FirstOrDefault<Document>();
                                            if (doc != null)
                                            {
                                                List<Comment> comments = doc.Comments.ToList<Comment>();
                                                foreach (Comment comment in comments)
                                                {
                                                    if (comment.Document != null)
                                                    {
                                                        auditParams.SiteID = comment.Document.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Document.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Document.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Document.Patient.VisibleID;
                                                        auditParams.ReferralID = (comment.Document.Referral == null) ? 0 : comment.Document.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = (comment.Document.Referral == null) ? "" : comment.Document.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    if (comment.Patient != null)
                                                    {
                                                        auditParams.SiteID = comment.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Patient.VisibleID;
                                                        auditParams.ReferralID = 0;
                                                        auditParams.ReferralVisibleID = "";
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    if (comment.Referral != null)
                                                    {
                                                        auditParams.SiteID = comment.Referral.Patient.Site.SiteID;
                                                        auditParams.SiteName = comment.Referral.Patient.Site.Name;
                                                        auditParams.PatientID = comment.Referral.Patient.PatientID;
                                                        auditParams.PatientVisibleID = comment.Referral.Patient.VisibleID;
                                                        auditParams.ReferralID = comment.Referral.ReferralID;
                                                        auditParams.ReferralVisibleID = comment.Referral.SecondaryID;
                                                        auditParams.ObjectAddtnl = comment.Content;
                                                    }
                                                    auditParams.ObjectType = "Comment";
                                                    auditParams.ObjectID = comment.CommentID;
                                                    scope.DbContext.Remove(comment);
                                                    scope.DbContext.SaveChanges();
                                                    Bus.AuditEntry(auditParams);
                                                    auditParams.ObjectType = request.idType;
                                                    auditParams.ObjectID = request.id;
                                                }
                                                auditParams.SiteID = doc.Patient.Site.SiteID;
                                                auditParams.SiteName = doc.Patient.Site.Name;
                                                auditParams.PatientID = doc.Patient.PatientID;
                                                auditParams.PatientVisibleID = doc.Patient.VisibleID;
                                                auditParams.ReferralID = (doc.Referral == null) ? 0 : doc.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = (doc.Referral == null) ? "" : doc.Referral.SecondaryID;
                                                scope.DbContext.Remove(doc);
                                                scope.DbContext.SaveChanges();
                                                // The document's entry is written after its removal
                                                // is committed, with ObjectType and ObjectID already
                                                // restored to the request's values.
                                                Bus.AuditEntry(auditParams);
                                                return true;
                                            }
                                        }
                                        break;
                                }
                            }
                            // Reached after the GUID switch when no case returned; the Document
                            // case then yields false.
                            break;
                        }
                    // Deletes a referral in two phases. The first scope sends the ready-state
                    // notification, runs canDelete and collects the referral's document IDs, and
                    // each of those documents is then deleted through the Document case. A second
                    // scope reloads the referral to remove its comments, appointments, ReviewBar
                    // rows and uploads before the referral itself.
                    case "Referral":
                        {
                            bool canDeleteReferral = false;
                            List<int> documentIds = new List<int>();
                            using (UnitOfWorkScope scope = new UnitOfWorkScope())
                            {
                                // Loaded only to notify, check permission and read document IDs;
                                // nothing is removed in this scope.
                                Referral referral = (from r in scope.DbContext.Referrals
                                                     where r.ReferralID == request.id
                                                     select r).FirstOrDefault<Referral>();
                                if (referral != null)
                                {
                                    // The SignalR notification is sent with false as soon as the
                                    // referral is found, before canDelete is consulted, so it goes
                                    // out whether or not the deletion then goes ahead.
                                    SignalRHelper.signalRforToggleReferralReady("", false, referral);
                                    canDeleteReferral = canDelete(new DeleteInfo(referral));
                                    if (canDeleteReferral)
                                    {
                                        // Only IDs are kept, because these entities belong to this
                                        // scope, which is disposed before the nested calls run.
                                        foreach (Document document in referral.Documents)
                                        {
                                            documentIds.Add(document.DocumentID);
                                        }
                                    }
                                }
                            }
                            // Each document goes through the full Document case, which reruns
                            // canDelete for that document, runs form or GUID handling and writes
                            // its own audit entries. A false result is ignored, and the referral
                            // is still deleted when canDeleteReferral is true.
                            foreach (int documentId in documentIds)
                            {
                                deleteObj(new deleteObjSubmitRequest {
                                    idType = "Document",
                                    id = documentId
                                });
                            }
                            // The referral is reloaded in a fresh scope so that it reflects the
                            // document deletions just committed by the nested calls. If it has
                            // vanished meanwhile, the case breaks and returns false.
                            if (canDeleteReferral)
                            {
                                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                {
                                    Referral referral = (from r in scope.DbContext.Referrals
                                                         where r.ReferralID == request.id
                                                         select r).FirstOrDefault<Referral>();
                                    if (referral != null)
                                    {
                                        // The referral's own comments are logged and removed
                                        // exactly as in the Document case, each with its own entry
                                        // and the same Referral-over-Patient-over-Document rule
                                        // for the audit fields.
                                        List<Comment> comments = referral.Comments.ToList<Comment>();
                                        foreach (Comment comment in comments)
                                        {
                                            if (comment.Document != null)
                                            {
                                                auditParams.SiteID = comment.Document.Patient.Site.SiteID;
                                                auditParams.SiteName = comment.Document.Patient.Site.Name;
                                                auditParams.PatientID = comment.Document.Patient.PatientID;
                                                auditParams.PatientVisibleID = comment.Document.Patient.VisibleID;
                                                auditParams.ReferralID = (comment.Document.Referral == null) ? 0 : comment.Document.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = (comment.Document.Referral == null) ? "" : comment.Document.Referral.SecondaryID;
                                                auditParams.ObjectAddtnl = comment.Content;
                                            }
                                            if (comment.Patient != null)
                                            {
                                                auditParams.SiteID = comment.Patient.Site.SiteID;
                                                auditParams.SiteName = comment.Patient.Site.Name;
                                                auditParams.PatientID = comment.Patient.PatientID;
                                                auditParams.PatientVisibleID = comment.Patient.VisibleID;
                                                auditParams.ReferralID = 0;
                                                auditParams.ReferralVisibleID = "";
                                                auditParams.ObjectAddtnl = comment.Content;
                                            }
                                            if (comment.Referral != null)
                                            {
                                                auditParams.SiteID = comment.Referral.Patient.Site.SiteID;
                                                auditParams.SiteName = comment.Referral.Patient.Site.Name;
                                                auditParams.PatientID = comment.Referral.Patient.PatientID;
                                                auditParams.PatientVisibleID = comment.Referral.Patient.VisibleID;
                                                auditParams.ReferralID = comment.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = comment.Referral.SecondaryID;
                                                auditParams.ObjectAddtnl = comment.Content;
                                            }
                                            auditParams.ObjectType = "Comment";
                                            auditParams.ObjectID = comment.CommentID;
                                            scope.DbContext.Remove(comment);
                                            scope.DbContext.SaveChanges();
                                            Bus.AuditEntry(auditParams);
                                            auditParams.ObjectType = request.idType;
                                            auditParams.ObjectID = request.id;
                                        }
                                        // Appointments linked to this referral are passed one at a
                                        // time to schedulerDeleteAppointment, with the current
                                        // user, the referral's patient and id, the appointment's
                                        // attendees, and both notification flags set to true.
                                        List<ScheduleAppointment> appointments = (from s in scope.DbContext.ScheduleAppointments
                                                                                  where (s.Referral != null) && (s.Referral.ReferralID == referral.ReferralID)
                                                                                  select s).ToList<ScheduleAppointment>();
                                        foreach (ScheduleAppointment appointment in appointments)
                                        {
                                            schedulerDeleteAppointment(new DeleteAppointmentRequest {
                                                editAppointmentId = appointment.ScheduleAppointmentID,
                                                userId = CurrentUser.UserID,
                                                patientId = referral.Patient.PatientID,
                                                referralId = referral.ReferralID,
                                                Attendees = appointment.Attendees,
                                                SendNotifications = true,
                                                SendNotificationsToMyself = true
                                            });
                                        }
                                        // The three ReviewBar tables keyed by referral are cleared
                                        // one row per save, before the referral row is removed.
                                        List<ReviewBarDALMETECAnoscopy> anoscopies = (from u in scope.DbContext.ReviewBarDALMETECAnoscopies
                                                                                  where u.Referral.ReferralID == referral.ReferralID
                                                                                  select u).ToList<ReviewBarDALMETECAnoscopy>();
                                        foreach (ReviewBarDALMETECAnoscopy anoscopy in anoscopies)
                                        {
                                            scope.DbContext.Remove(anoscopy);
                                            scope.DbContext.SaveChanges();
                                        }
                                        // A referral with no rows in this table simply yields an
                                        // empty list and no saves.
                                        List<ReviewBarPrimaryMD> primaryMDs = (from u in scope.DbContext.ReviewBarPrimaryMDs
                                                                               where u.Referral.ReferralID == referral.ReferralID
                                                                               select u).ToList<ReviewBarPrimaryMD>();
                                        foreach (ReviewBarPrimaryMD primaryMD in primaryMDs)
                                        {
                                            scope.DbContext.Remove(primaryMD);
                                            scope.DbContext.SaveChanges();
                                        }
                                        // These rows are found by referral alone; rows tied only
                                        // to the patient are left for the Patient case.
                                        List<ReviewBarMAID> maids = (from u in scope.DbContext.ReviewBarMAIDs
                                                                     where u.Referral.ReferralID == referral.ReferralID
                                                                     select u).ToList<ReviewBarMAID>();
                                        foreach (ReviewBarMAID maid in maids)
                                        {
                                            scope.DbContext.Remove(maid);
                                            scope.DbContext.SaveChanges();
                                        }
                                        List<Upload> uploads = (from x in scope.DbContext.Uploads
                                                                where (x.Referral != null) && (x.Referral.ReferralID == referral.ReferralID)
                                                                select x).ToList<Upload>();
                                        // For each upload, the file on disk is deleted when a path
                                        // is set and the file exists; a path whose file is already
                                        // gone just skips the delete. Any exception from the check
                                        // or the delete is caught and discarded, so the database
                                        // row is still removed even when the file stays on disk.
                                        foreach (Upload upload in uploads)
                                        {
                                            try
                                            {
                                                if (!string.IsNullOrEmpty(upload.UploadPath) && System.IO.File.Exists(upload.UploadPath))
                                                {
                                                    System.IO.File.Delete(upload.UploadPath);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            scope.DbContext.Remove(upload);
                                            scope.DbContext.SaveChanges();
                                        }
                                        // The referral's own entry uses its patient's site and its
                                        // own ids. After the comment loop, ObjectType and ObjectID
                                        // are back to the request's values, while ObjectAddtnl may
                                        // still hold the last comment's content.
                                        auditParams.SiteID = referral.Patient.Site.SiteID;
                                        auditParams.SiteName = referral.Patient.Site.Name;
                                        auditParams.PatientID = referral.Patient.PatientID;
                                        auditParams.PatientVisibleID = referral.Patient.VisibleID;
                                        auditParams.ReferralID = referral.ReferralID;
                                        auditParams.ReferralVisibleID = referral.SecondaryID;
                                        // The referral row goes last, and its entry is written
                                        // only after that removal is saved.
                                        scope.DbContext.Remove(referral);
                                        scope.DbContext.SaveChanges();
                                        Bus.AuditEntry(auditParams);
                                        return true;
                                    }
                                }
                            }
                        }
                        break;

                    // Deletes a patient in two phases. The first scope runs canDelete and collects
                    // referral IDs and standalone document IDs, and these are then deleted through
                    // their own cases. A second scope reloads the patient to remove every
                    // remaining dependent row, the login account and finally the patient.
                    case "Patient":
                        {
                            bool canDeletePatient = false;
                            List<int> referralIds = new List<int>();
                            List<int> documentIds = new List<int>();
                            using (UnitOfWorkScope scope = new UnitOfWorkScope())
                            {
                                // Loaded only for the permission check and the ID lists; nothing
                                // is removed in this scope.
                                Patient patient = (from p in scope.DbContext.Patients
                                                   where p.PatientID == request.id
                                                   select p).FirstOrDefault<Patient>();
                                if (patient != null)
                                {
                                    canDeletePatient = canDelete(new DeleteInfo(patient));
                                    if (canDeletePatient)
                                    {
                                        // Every referral of the patient is queued for deletion
                                        // through the Referral case.
                                        foreach (Referral referral in patient.Referrals)
                                        {
                                            referralIds.Add(referral.ReferralID);
                                        }
                                        foreach (Document document in patient.Documents)
                                        {
                                            // Only documents with no referral are queued, because
                                            // a document attached to a referral is deleted with
                                            // that referral. For example, document 1 on referral
                                            // 10 and document 2 with no referral give referralIds
                                            // [10] and documentIds [2], and document 1 goes with
                                            // referral 10.
                                            if (document.Referral == null)
                                            {
                                                documentIds.Add(document.DocumentID);
                                            }
                                        }
                                    }
                                }
                            }
                            // Referrals are deleted before the standalone documents, each through
                            // its own case with its own permission check and audit entries. Their
                            // results are ignored.
                            foreach (int referralId in referralIds)
                            {
                                deleteObj(new deleteObjSubmitRequest {
                                    idType = "Referral",
                                    id = referralId
                                });
                            }
                            foreach (int documentId in documentIds)
                            {
                                deleteObj(new deleteObjSubmitRequest {
                                    idType = "Document",
                                    id = documentId
                                });
                            }
                            // The patient is reloaded in a fresh scope so that it reflects the
                            // referral and document deletions committed by the nested calls.
                            if (canDeletePatient)
                            {
                                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                {
                                    Patient patient = (from p in scope.DbContext.Patients
                                                       where p.PatientID == request.id
                                                       select p).FirstOrDefault<Patient>();
                                    if (patient != null)
                                    {
                                        // Phone numbers, addresses and vitals are removed as whole
                                        // batches, with one save per batch, before the comments
                                        // and the patient.
                                        List<PhoneNumber> phoneNumbers = patient.PhoneNumbers.ToList<PhoneNumber>();
                                        foreach (PhoneNumber number in phoneNumbers)
                                        {
                                            scope.DbContext.Remove(number);
                                        }
                                        scope.DbContext.SaveChanges();
                                        // The collection is copied with ToList before the loop so
                                        // that the removals do not disturb the list being walked.
                                        List<Address> addresses = patient.Addresses.ToList<Address>();
                                        foreach (Address address in addresses)
                                        {
                                            scope.DbContext.Remove(address);
                                        }
                                        scope.DbContext.SaveChanges();
                                        List<Vital> vitals = patient.Vitals.ToList<Vital>();
                                        foreach (Vital vital in vitals)
                                        {
                                            scope.DbContext.Remove(vital);
                                        }
                                        scope.DbContext.SaveChanges();
                                        // The patient's comments are logged and removed one at a
                                        // time with the same audit rules as in the Document and
                                        // Referral cases.
                                        List<Comment> comments = patient.Comments.ToList<Comment>();
                                        foreach (Comment comment in comments)
                                        {
                                            if (comment.Document != null)
                                            {
                                                auditParams.SiteID = comment.Document.Patient.Site.SiteID;
                                                auditParams.SiteName = comment.Document.Patient.Site.Name;
                                                auditParams.PatientID = comment.Document.Patient.PatientID;
                                                auditParams.PatientVisibleID = comment.Document.Patient.VisibleID;
                                                auditParams.ReferralID = (comment.Document.Referral == null) ? 0 : comment.Document.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = (comment.Document.Referral == null) ? "" : comment.Document.Referral.SecondaryID;
                                                auditParams.ObjectAddtnl = comment.Content;
                                            }
                                            if (comment.Patient != null)
                                            {
                                                auditParams.SiteID = comment.Patient.Site.SiteID;
                                                auditParams.SiteName = comment.Patient.Site.Name;
                                                auditParams.PatientID = comment.Patient.PatientID;
                                                auditParams.PatientVisibleID = comment.Patient.VisibleID;
                                                auditParams.ReferralID = 0;
                                                auditParams.ReferralVisibleID = "";
                                                auditParams.ObjectAddtnl = comment.Content;
                                            }
                                            if (comment.Referral != null)
                                            {
                                                auditParams.SiteID = comment.Referral.Patient.Site.SiteID;
                                                auditParams.SiteName = comment.Referral.Patient.Site.Name;
                                                auditParams.PatientID = comment.Referral.Patient.PatientID;
                                                auditParams.PatientVisibleID = comment.Referral.Patient.VisibleID;
                                                auditParams.ReferralID = comment.Referral.ReferralID;
                                                auditParams.ReferralVisibleID = comment.Referral.SecondaryID;
                                                auditParams.ObjectAddtnl = comment.Content;
                                            }
                                            auditParams.ObjectType = "Comment";
                                            auditParams.ObjectID = comment.CommentID;
                                            scope.DbContext.Remove(comment);
                                            scope.DbContext.SaveChanges();
                                            Bus.AuditEntry(auditParams);
                                            auditParams.ObjectType = request.idType;
                                            auditParams.ObjectID = request.id;
                                        }
                                        scope.DbContext.SaveChanges();
                                        // The patient's VitalRange, when present, is removed and
                                        // saved on its own.
                                        if (patient.VitalRange != null)
                                        {
                                            scope.DbContext.Remove(patient.VitalRange);
                                            scope.DbContext.SaveChanges();
                                        }
                                        // Messages are found through their topic's patient and
                                        // removed before the topics, so no message is left
                                        // pointing at a deleted topic.
                                        List<TopicMessage> messages = (from x in scope.DbContext.TopicMessages
                                                                       where x.Topic.Patient.PatientID == patient.PatientID
                                                                       select x).ToList<TopicMessage>();
                                        foreach (TopicMessage message in messages)
                                        {
                                            scope.DbContext.Remove(message);
                                            scope.DbContext.SaveChanges();
                                        }
                                        scope.DbContext.SaveChanges();
                                        // Topics are removed only once all their messages have
                                        // been saved away.
                                        List<Topic> topics = (from x in scope.DbContext.Topics
                                                              where x.Patient.PatientID == patient.PatientID
                                                              select x).ToList<Topic>();
                                        foreach (Topic topic in topics)
                                        {
                                            scope.DbContext.Remove(topic);
                                            scope.DbContext.SaveChanges();
                                        }
                                        scope.DbContext.SaveChanges();
                                        // ReviewBar rows still tied to the patient are removed
                                        // here. Rows found by one of the patient's referrals were
                                        // already removed by the Referral case when that deletion
                                        // went ahead.
                                        List<ReviewBarDALMETECAnoscopy> anoscopies = (from u in scope.DbContext.ReviewBarDALMETECAnoscopies
                                                                                  where u.Patient.PatientID == patient.PatientID
                                                                                  select u).ToList<ReviewBarDALMETECAnoscopy>();
                                        foreach (ReviewBarDALMETECAnoscopy anoscopy in anoscopies)
                                        {
                                            scope.DbContext.Remove(anoscopy);
                                            scope.DbContext.SaveChanges();
                                        }
                                        List<ReviewBarPrimaryMD> primaryMDs = (from u in scope.DbContext.ReviewBarPrimaryMDs
                                                                               where u.Patient.PatientID == patient.PatientID
                                                                               select u).ToList<ReviewBarPrimaryMD>();
                                        foreach (ReviewBarPrimaryMD primaryMD in primaryMDs)
                                        {
                                            scope.DbContext.Remove(primaryMD);
                                            scope.DbContext.SaveChanges();
                                        }
                                        List<ReviewBarMAID> maids = (from u in scope.DbContext.ReviewBarMAIDs
                                                                     where u.Patient.PatientID == patient.PatientID
                                                                     select u).ToList<ReviewBarMAID>();
                                        foreach (ReviewBarMAID maid in maids)
                                        {
                                            scope.DbContext.Remove(maid);
                                            scope.DbContext.SaveChanges();
                                        }
                                        // The patient's login account is removed through the User
                                        // case, which finds this patient again, runs its replica
                                        // handover and clears PatientUser in its own scope. The
                                        // pending changes of this scope are saved first, and the
                                        // account is captured in patientUser before the nested
                                        // call.
                                        if (patient.PatientUser != null)
                                        {
                                            User patientUser = patient.PatientUser;
                                            scope.DbContext.SaveChanges();
                                            deleteObj(new deleteObjSubmitRequest {
                                                idType = "User",
                                                id = patientUser.UserID
                                            });
                                        }
                                        // Patient uploads are handled like referral uploads: the
                                        // file is deleted when it exists, any file error is
                                        // swallowed, and the row is removed either way.
                                        List<Upload> uploads = (from x in scope.DbContext.Uploads
                                                                where (x.Patient != null) && (x.Patient.PatientID == patient.PatientID)
                                                                select x).ToList<Upload>();
                                        foreach (Upload upload in uploads)
                                        {
                                            try
                                            {
                                                if (!string.IsNullOrEmpty(upload.UploadPath) && System.IO.File.Exists(upload.UploadPath))
                                                {
                                                    System.IO.File.Delete(upload.UploadPath);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            scope.DbContext.Remove(upload);
                                            scope.DbContext.SaveChanges();
                                        }
                                        // The patient's own appointments are cancelled the same
                                        // way as a referral's, except that referralId is passed as
                                        // -1.
                                        List<ScheduleAppointment> appointments = (from x in scope.DbContext.ScheduleAppointments
                                                                                  where (x.Patient != null) && (x.Patient.PatientID == patient.PatientID)
                                                                                  select x).ToList<ScheduleAppointment>();
                                        foreach (ScheduleAppointment appointment in appointments)
                                        {
                                            schedulerDeleteAppointment(new DeleteAppointmentRequest {
                                                editAppointmentId = appointment.ScheduleAppointmentID,
                                                userId = CurrentUser.UserID,
                                                patientId = patient.PatientID,
                                                referralId = -1,
                                                Attendees = appointment.Attendees,
                                                SendNotifications = true,
                                                SendNotificationsToMyself = true
                                            });
                                        }
                                        // Notification phone numbers and emails are taken out of
                                        // the patient's collections rather than passed to
                                        // DbContext.Remove. ToList copies each collection so the
                                        // loop can change the one it walks.
                                        foreach (PhoneNumber notificationNumber in patient.NotificationPhoneNumbers.ToList<PhoneNumber>())
                                        {
                                            patient.NotificationPhoneNumbers.Remove(notificationNumber);
                                        }
                                        foreach (Email notificationEmail in patient.NotificationEmails.ToList<Email>())
                                        {
                                            patient.NotificationEmails.Remove(notificationEmail);
                                        }
                                        scope.DbContext.SaveChanges();
                                        // The two per-patient link tables queried here are cleared
                                        // in batches, with one save each, before the patient row.
                                        List<FitbitPatient> fitbitPatients = (from x in scope.DbContext.FitbitPatients
                                                                              where x.Patient.PatientID == patient.PatientID
                                                                              select x).ToList<FitbitPatient>();
                                        foreach (FitbitPatient fitbitPatient in fitbitPatients)
                                        {
                                            scope.DbContext.Remove(fitbitPatient);
                                        }
                                        scope.DbContext.SaveChanges();
                                        List<OuraringPatient> ouraringPatients = (from x in scope.DbContext.OuraringPatients
                                                                                  where x.Patient.PatientID == patient.PatientID
                                                                                  select x).ToList<OuraringPatient>();
                                        foreach (OuraringPatient ouraringPatient in ouraringPatients)
                                        {
                                            scope.DbContext.Remove(ouraringPatient);
                                        }
                                        scope.DbContext.SaveChanges();
                                        // The patient's entry has no referral, so ReferralID is 0
                                        // and ReferralVisibleID is empty.
                                        auditParams.SiteID = patient.Site.SiteID;
                                        auditParams.SiteName = patient.Site.Name;
                                        auditParams.PatientID = patient.PatientID;
                                        auditParams.PatientVisibleID = patient.VisibleID;
                                        auditParams.ReferralID = 0;
                                        auditParams.ReferralVisibleID = "";
                                        // The patient row is removed last, after every dependent
                                        // row above has been saved away, and its entry is written
                                        // once that removal is committed.
                                        scope.DbContext.Remove(patient);
                                        scope.DbContext.SaveChanges();
                                        Bus.AuditEntry(auditParams);
                                        return true;
                                    }
                                }
                            }
                        }
                        break;

                    // Deletes a template and its read-tracking rows when it exists and
                    // Bus.UserHasAccessToTemplate allows it.
                    case "Template":
                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                        {
                            Template template = (from t in scope.DbContext.Templates
                                                 where t.TemplateID == request.id
                                                 select t).FirstOrDefault<Template>();
                            if (template != null && Bus.UserHasAccessToTemplate(CurrentUser, template))
                            {
                                // Read-tracking rows for this template are queued for removal
                                // together with the template, and the one SaveChanges below
                                // commits them all.
                                List<BulletinBoardUserRead> reads = (from x in scope.DbContext.BulletinBoardUserReads
                                                                     where x.TemplateId == template.TemplateID
                                                                     select x).ToList<BulletinBoardUserRead>();
                                foreach (BulletinBoardUserRead read in reads)
                                {
                                    scope.DbContext.Remove(read);
                                }
                                scope.DbContext.Remove(template);
                                scope.DbContext.SaveChanges();
                                return true;
                            }
                        }
                        // A missing template, or one the access check refuses, ends here and
                        // returns false. No audit entry is written for template deletion.
                        break;
                }
            }
            // Reached for unauthenticated callers, for idType values with no case, and for every
            // case that breaks instead of returning.
            return false;
        }
    }
}
