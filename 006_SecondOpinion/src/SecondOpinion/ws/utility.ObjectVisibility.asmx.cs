/*
 * Implements session-enabled web methods that flip the public/private visibility of documents and
 * referrals, report the current user's permissions, licensed site counts and allowed document
 * types, look up single objects and patients, and hold review session settings. Most methods check
 * UserIsAuthenticated first and then open a UnitOfWorkScope, whose DbContext serves every database
 * lookup in that call. Methods that return a response object catch any exception, including the
 * authentication failure they throw themselves, and report it through HasError and Errors instead
 * of letting it escape. Private helpers each take an ObjectInfo array and return a narrowed or
 * annotated array, and return an empty input unchanged. Review session settings live in the
 * ASP.NET session under one key and are built with a default type chain on first read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using System.Linq.Expressions;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region . public and private .................................................................................
        /// <summary>
        /// Returns the visibility value after the flip. It returns false when the user is not
        /// authenticated, lacks modify rights, names a type other than "Document" or "Referral", or
        /// names an ID with no matching row, so a false result covers both an object that is now
        /// private and a request that changed nothing.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public Boolean TogglePublicPrivate(ObjectIDAndTypeInfo request)
        {

            // This stays false on every path that does not find and flip an object.
            bool finalstatus = false;
            if (UserIsAuthenticated() == false)
                return false;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // The rights check runs before any query. A user limited to public attributes, or
                // whose ModifyAttr is anything other than true, gets false and nothing is saved.
                if (CurrentUser.ViewOnlyPublicAttr == true || CurrentUser.ModifyAttr != true)
                    return false;

                switch (request.ObjectIDType)
                {
                    case "Document":
                        {
                            // FirstOrDefault yields null for an unknown DocumentID, and the null
                            // check then skips both the flip and the save.
                            Document document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == request.ObjectID).FirstOrDefault();

                            if (document != null)
                            {
                                document.isPublicViewable = !document.isPublicViewable;
                                finalstatus = document.isPublicViewable;
                                // The cascade goes upward only when the document becomes public.
                                // For example, toggling a private document under a private
                                // referral leaves both public, while toggling a public document
                                // leaves its referral's flag unchanged.
                                if (document.isPublicViewable == true && document.Referral != null)
                                    document.Referral.isPublicViewable = true;

                                unitOfWork.DbContext.SaveChanges();
                            }
                            break;
                        }
                    case "Referral":
                        {
                            Referral referral = unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == request.ObjectID).FirstOrDefault();
                            if (referral != null)
                            {
                                // The referral's new value is pushed down to every document under
                                // it, overriding whatever each document had. A referral with no
                                // documents just flips itself.
                                bool statuschange = !referral.isPublicViewable;
                                referral.isPublicViewable = statuschange;
                                finalstatus = statuschange;


                                foreach (Document document_under in referral.Documents)
                                {
                                    document_under.isPublicViewable = statuschange;

                                }

                                // One SaveChanges call persists the referral and all of its
                                // documents together.
                                unitOfWork.DbContext.SaveChanges();
                            }
                            break;
                        }
                }
            }

            return finalstatus;
        }

        /// <summary>
        /// Keeps objects with a positive PatientID for which the bus grants the current user team
        /// access to that patient. The &amp;&amp; short-circuits, so objects with PatientID of zero
        /// or less are dropped without a query. First throws InvalidOperationException when no
        /// patient has the ID, and that exception leaves this method.
        /// </summary>
        private ObjectInfo[] GetOnlyUserRestrictedByGroupsObjects(ObjectInfo[] objects)
        {
            // An empty array is returned as is, without opening a unit of work.
            if (objects.Count() > 0)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    objects = objects.Where(x => x.PatientID > 0 && SecondOpinionBus.Instance.UserHasAccessToPatientByTeam(CurrentUser, unitOfWork.DbContext.Patients.First(p => p.PatientID == x.PatientID))).ToArray();
                }
            }
            return objects;
        }

        /// <summary>
        /// Keeps only objects whose PatientID the bus reports as restricted for the current user.
        /// The decision rests entirely on that per-object bus call.
        /// </summary>
        private ObjectInfo[] GetOnlyUserRestrictedPatientsObjects(ObjectInfo[] objects)
        {
            if (objects.Count() > 0)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    objects = objects.Where(o =>
                                SecondOpinionBus.Instance.UserHasRestrictedPatientID(CurrentUser, o.PatientID)
                            ).ToArray();
                }
            }
            return objects;
        }
        /// <summary>
        /// Works in two passes. The first pass loads each object's entity by type and stamps
        /// IsRestrictedBySpecialtyMatch from the bus. The second pass keeps only the objects
        /// stamped true. The ObjectInfo instances passed in are modified in place. Objects of any
        /// other type keep the flag they arrived with, so whether they survive depends on that
        /// incoming value.
        /// </summary>
        private ObjectInfo[] GetOnlyUserRestrictedSpecialistsObjects(ObjectInfo[] objects)
        {
            if (objects.Count() > 0)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    foreach (ObjectInfo o in objects)
                    {
                        switch (o.ObjectIDType)
                        {
                            case "Patient":
                                // Patients are matched on PatientID, referrals on ReferralID and
                                // documents on DocumentID. When no row matches, null is handed to
                                // the bus call.
                                Patient p = unitOfWork.DbContext.Patients.Where(x => x.PatientID == o.PatientID).FirstOrDefault();
                                o.IsRestrictedBySpecialtyMatch = SecondOpinionBus.Instance.GetRestrictedBySpecialtyMatch(CurrentUser, p);
                                break;
                            case "Referral":
                                Referral referral = unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == o.ReferralID).FirstOrDefault();
                                o.IsRestrictedBySpecialtyMatch = SecondOpinionBus.Instance.GetRestrictedBySpecialtyMatch(CurrentUser, referral);
                                break;
                            case "Document":
                                Document d = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == o.DocumentID).FirstOrDefault();
                                o.IsRestrictedBySpecialtyMatch = SecondOpinionBus.Instance.GetRestrictedBySpecialtyMatch(CurrentUser, d);
                                break;
                        }
                    }

                    objects = objects.Where(o => o.IsRestrictedBySpecialtyMatch == true).ToArray();
                }
            }
            return objects;
        }

        /// <summary>
        /// A purely in-memory filter: only objects whose ShouldHide is false are kept.
        /// </summary>
        private ObjectInfo[] GetNonHiddenObjects(ObjectInfo[] objects)
        {
            if (objects.Count() > 0)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    List<ObjectInfo> results = objects
                        .Where(x => x.ShouldHide == false).ToList();

                    objects = results.ToArray();
                }
            }
            return objects;
        }
        /// <summary>
        /// Pairs each object with every Documents row and keeps the pairs where the DocumentIDs
        /// match and the document is a draft, which amounts to a join. Because this runs as LINQ to
        /// Objects over the array, the Documents set is enumerated once per input object. Objects
        /// with no matching document, such as patients carrying a DocumentID that matches no row,
        /// are dropped.
        /// </summary>
        private ObjectInfo[] GetOnlyDraftObjects(ObjectInfo[] objects)
        {
            if (objects.Count() > 0)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    var results = objects.SelectMany(x => unitOfWork.DbContext.Documents, (x, y) => new { x, y }).Where(a => a.x.DocumentID == a.y.DocumentID && a.y.isDraft == true).Select(a => a.x);
                    objects = results.ToArray();
                }
            }
            return objects;
        }
        /// <summary>
        /// Does the same join as the draft filter but keeps non-draft matches. Objects with no
        /// matching document are dropped by both filters, so the two results together need not
        /// cover the whole input.
        /// </summary>
        private ObjectInfo[] GetOnlyNonDraftObjects(ObjectInfo[] objects)
        {
            if (objects.Count() > 0)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    var results = objects.SelectMany(x => unitOfWork.DbContext.Documents, (x, y) => new { x, y }).Where(a => a.x.DocumentID == a.y.DocumentID && a.y.isDraft == false).Select(a => a.x);
                    objects = results.ToArray();
                }
            }
            return objects;
        }
        /// <summary>
        /// Recomputes each object's view status, then keeps objects whose status is Full or Half,
        /// plus objects written by the current user. For example, a referral whose status comes
        /// back None survives only if its AuthorID equals CurrentUser.UserID.
        /// </summary>
        private ObjectInfo[] GetOnlyPublicObjects(ObjectInfo[] objects)
        {
            if (objects.Count() > 0)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    objects = utility.SetPublicPrivateObjectView(objects, unitOfWork);

                    var results = objects.Where(x => x.PublicPrivateViewStatus == PublicPrivateViewStatus.Full || x.PublicPrivateViewStatus == PublicPrivateViewStatus.Half || x.AuthorID == CurrentUser.UserID);
                    objects = results.ToArray();
                }
            }
            return objects;
        }

        /// <summary>
        /// This method is static, so it works through the caller's unit of work. Each status is
        /// first reset to None, so an unrecognised type ends as None instead of keeping an earlier
        /// value. Patients are always Full. Referrals and documents take the bus's verdict on the
        /// loaded entity, which is null when the ID matches no row.
        /// </summary>
        private static ObjectInfo[] SetPublicPrivateObjectView(ObjectInfo[] objects, UnitOfWorkScope unitOfWork)
        {
            if (objects.Count() > 0)
            {
                foreach (ObjectInfo item in objects)
                {
                    item.PublicPrivateViewStatus = PublicPrivateViewStatus.None;
                    switch (item.ObjectIDType)
                    {
                        case "Patient":
                            item.PublicPrivateViewStatus = PublicPrivateViewStatus.Full;
                            break;
                        case "Referral":
                            Referral referral = unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == item.ReferralID).FirstOrDefault();
                            item.PublicPrivateViewStatus = SecondOpinionBus.Instance.GetPublicPrivateViewStatus(referral);
                            break;
                        case "Document":
                            Document document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == item.DocumentID).FirstOrDefault();
                            item.PublicPrivateViewStatus = SecondOpinionBus.Instance.GetPublicPrivateViewStatus(document);
                            break;
                        default:
                            break;
                    }
                }
            }
            return objects;
        }

        /// <summary>
        /// Turns the patient's nullable flags into strings on the given info and returns that same
        /// instance. isPreg maps null to "unknown", true to "yes" and false to "no". PHAReviewed
        /// maps null to "none", true to "complete" and false to "flag".
        /// </summary>
        private ObjectInfo fixInfoWithPHAStatus(ObjectInfo info, Patient patient)
        {
            if (patient.isPreg == null)
            {
                info.isPreg = "unknown";
            }
            else if (patient.isPreg == null || patient.isPreg == true)
            {
                info.isPreg = "yes";
            }
            else if (patient.isPreg != null || patient.isPreg == false)
            {
                info.isPreg = "no";
            }


            if (patient.PHAReviewed == null)
            {
                info.PHAReviewed = "none";
            }
            else if (patient.PHAReviewed == true)
            {
                info.PHAReviewed = "complete";
            }
            else if (patient.PHAReviewed == false)
            {
                info.PHAReviewed = "flag";
            }
            return info;
        }


        #endregion

        [WebMethod(EnableSession = true)]
        public string getReviewBar()
        {
            // Returns the string built by the bus as it is.
            return Bus.GetReviewBar();
        }


        [WebMethod(EnableSession = true)]
        public GetCurrentUserClassResponse GetCurrentUser()
        {
            // The permission fields are copied one by one from CurrentUser. An unauthenticated
            // caller gets an empty response with HasError set.
            GetCurrentUserClassResponse response = new GetCurrentUserClassResponse();
            try
            {
                if (UserIsAuthenticated() == false)
                    throw new ApplicationException("User is not authenticated.");

                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    response.Role = CurrentUser.Roles;
                    response.ViewOnlyPublicAttr = CurrentUser.ViewOnlyPublicAttr;
                    response.ViewAttr = CurrentUser.ViewAttr;
                    response.CreateAttr = CurrentUser.CreateAttr;
                    response.LockAttr = CurrentUser.LockAttr;
                    response.ModifyAttr = CurrentUser.ModifyAttr;
                    response.QAAttr = CurrentUser.QAAttr;
                    response.UserID = CurrentUser.UserID;
                    response.Username = CurrentUser.UserName;
                    response.isSpecialist = CurrentUser.Specialist;
                    response.ViewRefContentAttr = CurrentUser.ViewRefContentAttr;
                    // The patient lookup happens only when Roles equals "patientuser" exactly. It
                    // finds the patient linked to the current user, and FirstOrDefault gives 0
                    // when there is none. Every other role gets -1.
                    response.UserPatientID = CurrentUser.Roles == "patientuser" ? unitOfWork.DbContext.Patients.Where(p => p.PatientUser.UserID == CurrentUser.UserID).Select(p => p.PatientID).FirstOrDefault() : -1;
                    response.CoordAttr = CurrentUser.CoordinatorAttr;
                    response.AllowReferralDateChange = CurrentUser.AllowReferralDateChange;

                    // EncdHashPass is set only when a password is stored; otherwise it keeps its
                    // default value.
                    if(string.IsNullOrEmpty(CurrentUser.Password) == false)
                    {
                        S3DSEncDec.S3DS encdec = new S3DSEncDec.S3DS();
                        response.EncdHashPass = encdec.EncryptData(CurrentUser.Password);
                    }
                    
                }
            }

            catch (Exception exception)
            {
                response.HasError = true;
                response.Errors = GetWebServiceErrors(exception);
            }

            return response;
        }

        [WebMethod(EnableSession = true)]
        public int getUserIDbyUsername(getUserIDbyUsernameClassRequest request)
        {
            // An unauthenticated call gets -1. An unknown username gets 0, the int default from
            // FirstOrDefault, so callers must treat both values as not found.
            if (UserIsAuthenticated() == false)
                    return -1;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                return unitOfWork.DbContext.Users.Where(u => u.UserName == request.username).Select(u => u.UserID).FirstOrDefault();
            }
        }

        [WebMethod(EnableSession = true)]
        public getSitesCountInfoClassResponse getSitesCountInfo()
        {
            getSitesCountInfoClassResponse response = new getSitesCountInfoClassResponse();
            try
            {
                if (UserIsAuthenticated() == false)
                    throw new ApplicationException("User is not authenticated.");

                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // This counts every Sites row, with no per-user filtering.
                    response.CurrentSites = unitOfWork.DbContext.Sites.Count();

                    //Work that lic stuff!
                    response.MaxLicensedSites = 0;
                    // MaxLicensedSites stays 0 when the license link cannot be made, or when the
                    // license is not authorized and DaysLeft is zero or less. An authorized
                    // license supplies GetMaxFacil. An unauthorized license with days left gets
                    // the fixed value 5.
                    myLFLib.LF mylic = new myLFLib.LF();
                    if (mylic.EstablishSOEnterpriseLink(AppDomain.CurrentDomain.BaseDirectory, "SoEnterprise.lfs"))
                    {
                        if (mylic.isAuthorized())
                        {
                            response.MaxLicensedSites = mylic.GetMaxFacil();

                        }
                        else
                        {
                            int daysleft = mylic.DaysLeft();
                            if (daysleft > 0)
                            {
                                response.MaxLicensedSites = 5;
                            }
                        }

                    }


                }



            }
            catch (Exception exception)
            {
                response.HasError = true;
                response.Errors = GetWebServiceErrors(exception);
            }

            return response;
        }

        [WebMethod(EnableSession = true)]
        public GetNewDocumentTypesClassResponse GetNewDocumentTypesWOmissions(string parentIDType, int patientID, string DocumentTypeName)
        {
            // DocumentTypeName is compared against each type's GUID, and a null or empty value
            // selects all types. A parentIDType that is null or only whitespace fails validation,
            // and the failure is reported as an error in the response.
            GetNewDocumentTypesClassResponse response = new GetNewDocumentTypesClassResponse();
            try
            {
                if (UserIsAuthenticated() == false)
                    throw new ApplicationException("User is not authenticated.");

                if (parentIDType == null)
                    throw new ArgumentNullException("parentIDType", "The parentIDType parameter is required.");

                if (parentIDType.Trim() == string.Empty)
                    throw new ArgumentOutOfRangeException("parentIDType", "The parentIDType parameter is required.");
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // ToList loads every document type before filtering, so the Where and the
                    // ResolveUrl projection run in memory. The icon uses SmallIcon and falls back
                    // to LargeIcon when SmallIcon is empty.
                    IList<DocumentTypeInfo> documentTypesInfos = unitOfWork.DbContext.DocumentTypes.ToList()
                        .Where(d => string.IsNullOrEmpty(DocumentTypeName) || d.GUID == DocumentTypeName)
                        .Select(d => new DocumentTypeInfo
                        {
                            DocumentTypeID = d.DocumentTypeID,
                            Name = d.Name,
                            URL = ResolveUrl("~/forms/" + d.ViewPageName),
                            Icon = string.IsNullOrEmpty(d.SmallIcon) ? ResolveUrl("~/images/" + d.LargeIcon) : ResolveUrl("~/images/" + d.SmallIcon),
                            GUID = d.GUID
                        }).ToList();

                    response.DocumentTypes = documentTypesInfos.ToArray();

                    // Contains matches "patientuser" anywhere in the Roles string, unlike the
                    // exact comparison in GetCurrentUser. For such users the list is narrowed
                    // further to a fixed GUID set, and a type already removed by the
                    // DocumentTypeName filter cannot reappear, so the result can be empty.
                    if (CurrentUser.Roles.Contains("patientuser"))
                    {
                        if (Bus.GetIsDemoSite())
                        {
                            // pref, ref info, med hist, provider view and this in demo site.
                            response.DocumentTypes = response.DocumentTypes.Where(d => d.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82" || d.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc" || d.GUID == "e7f41b61-b310-4582-bc09-053615a49cd2" || d.GUID == "5a4415f8-2019-4902-b9ca-c03f0097c6a4").ToArray<DocumentTypeInfo>();

                        }
                        else
                        {
                            // pref, ref info, med hist and this
                            response.DocumentTypes = response.DocumentTypes.Where(d => d.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82" || d.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc" || d.GUID == "7bf146be-7c1d-4a7c-9a67-1b3aa3a4e315").ToArray<DocumentTypeInfo>();

                        }
                    }


                }
            }
            catch (Exception exception)
            {
                response.HasError = true;
                response.Errors = GetWebServiceErrors(exception);
            }

            return response;
        }


        #region---------------------------


        [WebMethod(EnableSession = true)]
        public GetObjectInfoClassResponse GetObjectInfo(string idType, int id)
        {
            // An id of 0 passes validation; only negative ids are rejected. An unrecognised idType
            // throws, and the catch block turns that into a response error.
            GetObjectInfoClassResponse response = new GetObjectInfoClassResponse();
            try
            {
                if (UserIsAuthenticated() == false)
                    throw new ApplicationException("User is not authenticated.");

                if (idType == null)
                    throw new ArgumentNullException("idType", "The parameter is required.");

                if (idType.Trim() == string.Empty)
                    throw new ArgumentOutOfRangeException("idType", "The parameter is required.");

                if (id < 0)
                    throw new ArgumentOutOfRangeException("id", "The parameter is required.");

                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // The type name is lower-cased before the switch, so "Patient" and "PATIENT"
                    // select the same case.
                    switch (idType.ToLower())
                    {
                        case "site":
                            Site s = GetSite(id);
                            response.Info = new ObjectInfo(s);
                            break;
                        case "patient":
                            Patient p = GetPatient(id);
                            response.Info = new ObjectInfo(p);
                            break;
                        case "referral":
                            Referral r = GetReferral(id);
                            response.Info = new ObjectInfo(r);
                            break;
                        case "document":
                            Document d = GetDocument(id);
                            response.Info = new ObjectInfo(d);
                            break;
                        case "user":
                            User u = GetUser(id);
                            response.Info = new ObjectInfo(u);
                            break;
                        case "template":
                            Template t = GetTemplate(id);
                            response.Info = new ObjectInfo(t);
                            break;
                        case "communityfile":
                            CommunityFile c = GetCommunityFile(id);
                            response.Info = new ObjectInfo(c);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("idType", "Unknow id type " + idType);
                    }
                }
            }
            catch (Exception exception)
            {
                response.HasError = true;
                response.Errors = GetWebServiceErrors(exception);
            }

            return response;
        }

        [WebMethod(EnableSession = true)]
        public SearchForPatientClassResponse SearchForPatient(string searchText)
        {
            // A null search text is reported as an error. Whitespace-only text returns the empty
            // response with Patients unset and HasError false.
            SearchForPatientClassResponse response = new SearchForPatientClassResponse();
            try
            {
                if (UserIsAuthenticated() == false)
                    throw new ApplicationException("User is not authenticated.");

                if (searchText == null)
                    throw new ArgumentNullException("searchText", "The parameter is required.");

                if (searchText.Trim() == string.Empty)
                    return response;

                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // The search itself is done by Bus.Dal, and each matching patient is wrapped
                    // in an ObjectInfo.
                    Patient[] patients = Bus.Dal.SearchForPatient(searchText).ToArray();
                    IEnumerable<ObjectInfo> objectInfos = patients.Select(p => new ObjectInfo(p));
                    response.Patients = objectInfos.ToArray();
                }
            }
            catch (Exception exception)
            {
                response.HasError = true;
                response.Errors = GetWebServiceErrors(exception);
            }

            return response;
        }

        /// <summary>
        /// Built lazily per session. The default chain starts at Root with ID 0, and each
        /// ObjectIDType is filtered by the next type: Root by Site, Site by Patient, Patient by
        /// Referral, Referral by Specialty and Specialty by Document. The same stored instance is
        /// returned on later reads, so changes to it persist in the session.
        /// </summary>
        public ReviewSessionSettingsDTO CurrentReviewSessionSettings
        {
            get
            {
                if (Session["ReviewSessionSettings"] != null)
                    return (ReviewSessionSettingsDTO)Session["ReviewSessionSettings"];

                ReviewSessionSettingsDTO rs = new ReviewSessionSettingsDTO()
                {
                    CurrentObjectIDType = IDType.Root.ToString(),
                    CurrentObjectID = 0,
                    TypeOptions = new ObjectIDTypeOptions[]
                                    { 
                                        new ObjectIDTypeOptions()
                                        {
                                            ObjectIDType = IDType.Root.ToString(),
                                            FilterType = IDType.Site.ToString()
                                        }, 
                                        new ObjectIDTypeOptions()
                                        {
                                            ObjectIDType = IDType.Site.ToString(),
                                            FilterType = IDType.Patient.ToString()
                                        }, 
                                        new ObjectIDTypeOptions()
                                        {
                                            ObjectIDType = IDType.Patient.ToString(),
                                            FilterType = IDType.Referral.ToString()
                                        }, 
                                        new ObjectIDTypeOptions()
                                        {
                                            ObjectIDType = IDType.Referral.ToString(),
                                            FilterType = IDType.Specialty.ToString()
                                        }, 
                                        new ObjectIDTypeOptions()
                                        {
                                            ObjectIDType = IDType.Specialty.ToString(),
                                            FilterType = IDType.Document.ToString()
                                        }
                                    }
                };

                // The defaults are stored before they are returned, so the next read returns this
                // instance rather than building a new one.
                Session["ReviewSessionSettings"] = rs;
                return rs;
            }
            set
            {
                // Setting null clears the entry, and the next read rebuilds the defaults.
                Session["ReviewSessionSettings"] = value;
            }
        }


        /// <summary>
        /// This service gets the settings of current review session settings.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetReviewSessionSettingsClassResponse GetReviewSessionSettings()
        {
            GetReviewSessionSettingsClassResponse response = new GetReviewSessionSettingsClassResponse();
            try
            {
                if (UserIsAuthenticated() == false)
                    throw new ApplicationException("User is not authenticated.");

                // On the first call in a session, reading the property creates and stores the
                // default settings.
                response.Settings = CurrentReviewSessionSettings;
            }
            catch (Exception exception)
            {
                response.HasError = true;
                response.Errors = GetWebServiceErrors(exception);
            }

            return response;
        }
        #endregion
    }

}
