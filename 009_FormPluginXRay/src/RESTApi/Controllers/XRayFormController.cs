/*
 * Accepts an X-ray request form through a Web API POST and turns it into stored records. The
 * caller's token is checked first. A PostID already on file returns the stored X-ray. Otherwise
 * the code finds or creates the patient, adds a Radiology referral and a form document, and links
 * a new XRay row to that document. The work is split across several UnitOfWorkScope blocks, so
 * values needed after a scope ends are copied out first. Each created record gets an audit entry
 * and a SignalR broadcast, and checkRequired decides whether any creation happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;

using SecondOpinion;
using log4net;

using Microsoft.CSharp.RuntimeBinder;

namespace FormPlugin_XRay.RESTApi.Controllers
{
    public class XRayFormController : ApiController
    {
        /// <summary>
        /// Both fields are read from the bus singleton when the controller is constructed and are
        /// used for logging, session naming and audit entries.
        /// </summary>
        private log4net.ILog _Log = SecondOpinionBus.Instance.Log;
        private SecondOpinion.ISecondOpinionBus Bus = SecondOpinion.SecondOpinionBus.Instance;

        /// <summary>
        /// Returns Unauthorized with no body for a missing or unrecognised token or a user with no
        /// sites, OK with the stored X-ray for a repeated PostID, BadRequest with no body when
        /// required fields are missing, OK with the new X-ray on success, and 500 on any exception.
        /// </summary>
        public HttpResponseMessage Post(XRRACRequest.XRayFormRequest XRayFormRequest,
                                        string AuthToken="")
        {
            // Puts the token on the shared bus before any other work, so later bus calls such as
            // AuditEntry run with this session name.
            Bus.SessionName = AuthToken;
            _Log.Info("XRayFormController RESTAPI POST : Post() : "
                      + "Params => [ "
                      + "Patient_VisibleID="+XRayFormRequest.Patient_VisibleID
                      + ", Patient_DOB="+XRayFormRequest.Patient_DOB
                      + ", Patient_Gender="+XRayFormRequest.Patient_Gender
                      + " ]"
                     );
            try
            {
                // Starts as Unauthorized and changes only when the authorized branch reaches
                // checkRequired, so a rejected user gets 401 and a null rep.
                HttpStatusCode StatusCode = HttpStatusCode.Unauthorized;
                XRRACResponse.XRayFormResponse rep = null;
                // One hub context serves both kinds of SignalR push: UpdateReview broadcasts to
                // all clients and addDashRow rows to single connections.
                var hubContext = Microsoft.AspNet.SignalR.GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();

                Patient p = null;
                Referral referral = null;
                Document d = null;
                User AuthorizedUser = null;
                XRay x = null;
                int AuthorizedSites = 0;
                // Authentication runs in its own scope, and the site count is read before the
                // scope is disposed. Only the user reference and that count carry forward.
                using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
                {
                    _Log.Info("XRayFormController RESTAPI POST : Post() : (Authorizing User)");
                    AuthorizedUser = SecondOpinion.RESTApi.v1.CRAM.Auth(AuthToken, scope);
                    if (AuthorizedUser != null)
                    {
                        _Log.Info("XRayFormController RESTAPI POST : Post() : (User " + AuthorizedUser.UserName + " Authorized)");
                    }
                    else
                    {
                        _Log.Info("XRayFormController RESTAPI POST : Post() : User Not Authorized");
                    }
                    AuthorizedSites = AuthorizedUser != null ? AuthorizedUser.Sites.Count : 0;
                }

                // A user with no sites is treated like an unknown one, because a new patient is
                // attached to one of the user's sites.
                if (AuthorizedUser != null && AuthorizedSites > 0)
                {
                    _Log.Info("XRayFormController RESTAPI POST : Post() : PostID=" + XRayFormRequest.PostID);
                    // The duplicate check runs only when a PostID is given. Without one, every
                    // post creates new records.
                    if (!String.IsNullOrEmpty(XRayFormRequest.PostID))
                    {
                        _Log.Info("XRayFormController RESTAPI POST : Post() : (Checking for duplicate Post)");
                        // first check for a post id dup
                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                        {
                            // A matching PostID means this form was stored before, so the stored
                            // X-ray is returned with 200 and nothing new is created.
                            x = scope.DbContext.XRays.Where(xr=>xr.PostID == XRayFormRequest.PostID)
                                                     .FirstOrDefault();
                            if (x != null)
                            {
                                _Log.Info("XRayFormController RESTAPI POST : Post() : (Duplicate Post found)");
                                rep = new XRRACResponse.XRayFormResponse(x);
                                return this.Request.CreateResponse(HttpStatusCode.OK, rep);
                            }
                        }
                    }
                    _Log.Info("XRayFormController RESTAPI POST : Post() : (Duplicate Post not found)");

                    // These locals hold IDs and names from inside the scope below, so the plugin
                    // audit entry can be built after that scope has ended.
                    var siteid = 0;
                    string sitename = "";
                    var patientid = 0;
                    string patientvisibleid = "";
                    var referralid = 0;
                    string secondaryid = "";

                    using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
                    {
                        // Re-reads the user through this scope's DbContext. The instance from the
                        // authentication scope came from a scope that is now disposed, and this
                        // one is used for Sites and as Author on the new entities.
                        AuthorizedUser = scope.DbContext.Users.Where(u => u.UserID == AuthorizedUser.UserID).FirstOrDefault();

                        // Do the rest
                        StatusCode = checkRequired(XRayFormRequest);

                        if (StatusCode == HttpStatusCode.OK)
                        {
                            // Does the patient already exist?
                            p = AuthorizedUser.Sites.ToList()
                                                    .SelectMany(s => s.Patients.ToList(),
                                                                (s, pt) => new { s, p = pt }
                                                               )
                                                    .Where(b => b.p.VisibleID == XRayFormRequest.Patient_VisibleID)
                                                    .Select(b => b.p)
                                                    .FirstOrDefault();


                            // If patient doesnt exist, load iPatientLookup and update relevant fields
                            if (p == null)
                            {
                                // The whole lookup table is loaded, then the OMANGID is compared
                                // to the VisibleID with case ignored. For example, "ab12" matches
                                // a stored "AB12".
                                var iPatientLookups = scope.DbContext.ePatientLookups.ToList();
                                ePatientLookup iPL = iPatientLookups.Where(e => e.OMANGID.ToLower() == XRayFormRequest.Patient_VisibleID.ToLower()).FirstOrDefault();

                                // if lookup found, update fields
                                if (iPL != null)
                                {
                                    // A lookup hit replaces the client's DOB and secondary ID with
                                    // the lookup's values.
                                    XRayFormRequest.Patient_DOB = iPL.DOB;
                                    XRayFormRequest.Patient_SecondaryID = iPL.FacilityNumber;

                                    // The first word becomes the first name and the last word the
                                    // last name. "Jane Mary Doe" gives "Jane" and "Doe", while
                                    // "Jane" alone gives "Jane" and an empty last name.
                                    string[] parts = iPL.PatientName.Split(' ');
                                    string f = parts.Count() >= 1 ? parts[0] : "";
                                    string l = parts.Count() >= 2 ? parts[parts.Count() - 1] : "";
                                    XRayFormRequest.Patient_FirstName = f;
                                    XRayFormRequest.Patient_LastName = l;
                                }

                                // If names are still empty, use defaults
                                if (String.IsNullOrEmpty(XRayFormRequest.Patient_FirstName) ||
                                    String.IsNullOrEmpty(XRayFormRequest.Patient_LastName))
                                {
                                    XRayFormRequest.Patient_FirstName = "";
                                    XRayFormRequest.Patient_LastName = "Anonymous";
                                }

                                // Create patient
                                _Log.Info("XRayFormController RESTAPI POST : Post() : (Creating Patient)");
                                // The new patient goes on the user's first site, which exists
                                // because AuthorizedSites was above zero. Created and updated
                                // times come from the request's DateTime, not the server clock.
                                p = new Patient()
                                {
                                    Site = AuthorizedUser.Sites.FirstOrDefault(),
                                    Author = AuthorizedUser,
                                    CreatedDt = XRayFormRequest.DateTime,
                                    UpdatedDt = XRayFormRequest.DateTime,
                                    FirstName = XRayFormRequest.Patient_FirstName,
                                    LastName = XRayFormRequest.Patient_LastName,
                                    VisibleID = XRayFormRequest.Patient_VisibleID,
                                    SPatientID = XRayFormRequest.Patient_SecondaryID,
                                    DateOfBirth = XRayFormRequest.Patient_DOB,
                                    Gender = XRayFormRequest.Patient_Gender
                                };

                                scope.DbContext.Add<Patient>(p);
                                // Saved here so p.PatientID is filled in before the broadcast and
                                // the audit entry below use it.
                                scope.SaveChanges();

                                _Log.Info("XRayFormController RESTAPI POST : Post() : (Patient Created)");
                                hubContext.Clients.All.UpdateReview("Site", p.Site.SiteID.ToString());

                                // The patient itself is the audited object, so its ID goes in
                                // ObjectID and the patient and referral fields stay zero or empty.
                                var paramsPCreate = new AuditParams()
                                {
                                    Action = "Create",
                                    Source = "RESTApi",
                                    CUID = AuthorizedUser.UserID,
                                    CUUsername = AuthorizedUser.UserName,
                                    SiteID = p.Site.SiteID,
                                    SiteName = p.Site.Name,
                                    PatientID = 0,
                                    PatientVisibleID = "",
                                    ReferralID = 0,
                                    ReferralVisibleID = "",
                                    ObjectType = "Patient",
                                    ObjectID = p.PatientID,
                                    ObjectAddtnl = p.VisibleID
                                };
                                Bus.AuditEntry(paramsPCreate);
                            }

                            // Create a Referral
                            _Log.Info("XRayFormController RESTAPI POST : Post() : (Creating Referral)");
                            referral = new Referral();
                            referral.SecondaryID = XRayFormRequest.Referral_SecondaryID;
                            referral.Author = AuthorizedUser;
                            referral.Patient = p;
                            // The referral is marked ready at once. Specialty is whichever
                            // specialty is named "Radiology", and it is null if none is found.
                            referral.Ready = true; // partial referrals are possible, this is not one of them
                            referral.Summary = XRayFormRequest.Referral_Summary;
                            referral.Body = XRayFormRequest.Referral_Body;
                            referral.Urgency = XRayFormRequest.Referral_Urgency;
                            referral.Specialty = scope.DbContext.Specialties.ToList()
                                                                    .Where(s => s.Name == "Radiology")
                                                                    .FirstOrDefault();
                            referral.ClinicLocation = XRayFormRequest.Referral_ClinicLocation;
                            referral.CreatedDt = XRayFormRequest.DateTime;
                            referral.UpdatedDt = XRayFormRequest.DateTime;
                            referral.isPublic = false;

                            scope.DbContext.Add<Referral>(referral);
                            // Saving now assigns ReferralID, which the audit entry, the dashboard
                            // rows and the background notification all read.
                            scope.SaveChanges();

                            _Log.Info("XRayFormController RESTAPI POST : Post() : (Referral Created)");

                            hubContext.Clients.All.UpdateReview("Patient", referral.Patient.PatientID.ToString());

                            var paramsReferralCreate = new AuditParams()
                            {
                                Action = "Create",
                                Source = "RESTApi",
                                CUID = AuthorizedUser.UserID,
                                CUUsername = AuthorizedUser.UserName,
                                SiteID = referral.Patient.Site.SiteID,
                                SiteName = referral.Patient.Site.Name,
                                PatientID = referral.Patient.PatientID,
                                PatientVisibleID = referral.Patient.VisibleID,
                                ReferralID = 0,
                                ReferralVisibleID = "",
                                ObjectType = "Referral",
                                ObjectID = referral.ReferralID,
                                ObjectAddtnl = referral.SecondaryID
                            };
                            Bus.AuditEntry(paramsReferralCreate);

                            // Loads every SignalR connection record, then uses each one's
                            // DashGroup to decide whether its client gets a row for the new
                            // referral. Groups not listed in the switch get nothing.
                            var SigR = scope.DbContext.SigRConnections.ToList();

                            // Notify all the members of the dashboard that there is a new referral for them
                            foreach (var s in SigR)
                            {
                                string group = s.DashGroup;
                                switch (group)
                                {
                                    case "tabWRIHC":
                                        // send to the sender
                                        if (s.User.UserID == referral.Author.UserID)
                                            hubContext.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup,
                                                                                        SecondOpinion.Dashboard.CDM.newRowForWRIHC(referral, false, s.User));
                                        break;
                                    case "tabWRATM":
                                        // Only connections of users listed among the referral's
                                        // doctors receive the row.
                                        if (referral.Doctors.Any(rd => rd.User.UserID == s.User.UserID))
                                        {
                                            hubContext.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup,
                                                                                    SecondOpinion.Dashboard.CDM.newRowForWRATM_PR_UR(referral, s.User));
                                        }
                                        break;
                                    case "tabUR":
                                        bool rspecialist = s.User.RestrictedSpecialist;
                                        // The restricted user's specialties are loaded only when
                                        // needed. When the user is not restricted the list stays
                                        // null and is never read, because the condition below
                                        // stops at !rspecialist.
                                        List<Specialty> userspecialties = rspecialist
                                                                  ? scope.DbContext.Specialties
                                                                                   .Where(sp=>sp.Doctors.Any(doc=>doc.User.UserID == s.User.UserID))
                                                                                   .ToList()
                                                                  : null;

                                        // The row is sent only if the referral is not public, has
                                        // no doctors, and the connection's user can access the
                                        // patient's site. A restricted specialist must also hold
                                        // the referral's specialty.
                                        if (referral.isPublic == false &&
                                            ((referral.Doctors == null || referral.Doctors.Count() == 0)
                                             ||
                                             false) &&
                                            SecondOpinionBus.Instance.UserHasAccessToSite(s.User, referral.Patient.Site, false) &&
                                            (!rspecialist || userspecialties.Any(us=>us.SpecialtyID == referral.Specialty.SpecialtyID))
                                           )
                                        {
                                            hubContext.Clients.Client(s.ConnectionId).addDashRow(s.DashGroup,
                                                                                    SecondOpinion.Dashboard.CDM.newRowForWRATM_PR_UR(referral, s.User));
                                        }
                                        break;
                                }
                            }

                            _Log.Info("XRayFormController RESTAPI POST : Post() : (Creating Document)");

                            // Create a new Document and link it to the YXray request
                            d = scope.DbContext.Create<Document>();
                            d.UpdatedDt = XRayFormRequest.DateTime;
                            d.CreatedDt = XRayFormRequest.DateTime;
                            d.FileName = "XRay Form";
                            d.Description = "XRay Form";
                            d.Referral = referral;
                            d.Patient = p;
                            d.Author = AuthorizedUser;
                            d.DocumentType = scope.DbContext.DocumentTypes.ToList()
                                                                .Where(dt => dt.GUID == "259dd4e2-d508-4b84-87b5-c201c20c0094")
                                                                .FirstOrDefault();

                            scope.DbContext.Add<Document>(d);
                            scope.SaveChanges();

                            _Log.Info("XRayFormController RESTAPI POST : Post() : (Document Created)");

                            // These values are copied while the scope is open, so the plugin audit
                            // entry after the scope does not read navigation properties through a
                            // disposed context.
                            siteid = d.Patient.Site.SiteID;
                            sitename = d.Patient.Site.Name;
                            patientid = d.Patient.PatientID;
                            patientvisibleid = d.Patient.VisibleID;
                            referralid = d.Referral.ReferralID;
                            secondaryid = d.Referral.SecondaryID;
                        }
                    }

                    // d stays null when checkRequired failed, so a bad request skips XRay creation
                    // and returns BadRequest with a null rep.
                    if (d != null)
                    {
                        _Log.Info("XRayFormController RESTAPI POST : Post() : (Creating XRay)");

                        using (UnitOfWorkScope scope = new UnitOfWorkScope())
                        {
                            // The XRay is linked by DocumentID rather than by navigation, because
                            // the document was tracked by the scope that has just ended.
                            x = scope.DbContext.Create<XRay>();
                            x.DocumentID = d.DocumentID;
                            x.PostID = XRayFormRequest.PostID;

                            // Every text field starts empty and is overwritten only when the
                            // request supplies a value, so absent fields are stored as "" rather
                            // than null.
                            x.FormType = "";
                            x.LNMP = "";
                            x.HealthFacility = "";
                            x.WardOp = "";
                            x.MOInCharge = "";
                            x.PrevXRays = "";
                            x.XRayRequested = "";
                            x.History = "";
                            x.HistOfMineWork = "";
                            x.HistOfMineWorkOther = "";

                            if (XRayFormRequest.FormType != null)
                                x.FormType = XRayFormRequest.FormType;
                            if (XRayFormRequest.LNMP != null)
                                x.LNMP = XRayFormRequest.LNMP;
                            if (XRayFormRequest.HealthFacility != null)
                                x.HealthFacility = XRayFormRequest.HealthFacility;
                            if (XRayFormRequest.WardOp != null)
                                x.WardOp = XRayFormRequest.WardOp;
                            if (XRayFormRequest.MOInCharge != null)
                                x.MOInCharge = XRayFormRequest.MOInCharge;
                            if (XRayFormRequest.PrevXRays != null)
                                x.PrevXRays = XRayFormRequest.PrevXRays;
                            if (XRayFormRequest.XRayRequested != null)
                                x.XRayRequested = XRayFormRequest.XRayRequested;
                            if (XRayFormRequest.History != null)
                                x.History = XRayFormRequest.History;
                            if (XRayFormRequest.HistOfMineWork != null)
                                x.HistOfMineWork = XRayFormRequest.HistOfMineWork;
                            if (XRayFormRequest.HistOfMineWorkOther != null)
                                x.HistOfMineWorkOther = XRayFormRequest.HistOfMineWorkOther;

                            scope.DbContext.Add<XRay>(x);
                            scope.SaveChanges();

                            _Log.Info("XRayFormController RESTAPI POST : Post() : (XRay Created)");
                            // Broadcasts to every client with the document ID under the "Referral"
                            // key.
                            hubContext.Clients.All.UpdateReview("Referral", x.DocumentID.ToString());
                        }

                        // Audited as a plugin object under the X-ray's own ID, using the site,
                        // patient and referral values copied out of the earlier scope.
                        var paramsCreate = new AuditParams()
                        {
                            Action = "Create",
                            Source = "RESTApi",
                            CUID = AuthorizedUser.UserID,
                            CUUsername = AuthorizedUser.UserName,
                            SiteID = siteid,
                            SiteName = sitename,
                            PatientID = patientid,
                            PatientVisibleID = patientvisibleid,
                            ReferralID = referralid,
                            ReferralVisibleID = secondaryid,
                            ObjectType = "Plugin",
                            ObjectID = x.XRayID,
                            ObjectAddtnl = "FormPlugin_XRay"
                        };
                        Bus.AuditEntry(paramsCreate);

                        rep = new XRRACResponse.XRayFormResponse(x);
                    }
                }
                // The notification is started only when a referral was created. It runs on a
                // background task, so the response does not wait for it and its outcome only
                // reaches the log.
                if (referral != null)
                {
                    Task.Factory.StartNew( () =>
                    {
                        _Log.Info("XRayFormController RESTAPI POST : Post() : Sending SMS in another thread");
                        SecondOpinion.ws.utility.NotificationsRequest NReq = new SecondOpinion.ws.utility.NotificationsRequest();
                        NReq.Type = "ReferralReady";
                        NReq.ObjectID = referral.ReferralID;
                        NReq.AuthToken = AuthToken;

                        SecondOpinion.ws.utility u = new SecondOpinion.ws.utility();
                        _Log.Info("XRayFormController RESTAPI POST : Post() : Sending SMS in another thread " + (u.sendNotifications(NReq) ? "successful" : "failed"));
                    }
                         );
                }
                // StatusCode and rep are whichever the branches above set: 401 with null, 400 with
                // null, or 200 with the new X-ray.
                return this.Request.CreateResponse(StatusCode, rep);
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log, while the client gets only a generic
                // message with status 500.
                _Log.Info("XRayFormController RESTAPI POST : Post() : Exception=" + ex.ToString());
                return this.Request.CreateResponse( HttpStatusCode.InternalServerError, "An internal error occurred.");
            }
        }

        /// <summary>
        /// Checks every required field rather than stopping at the first failure, so each problem
        /// gets its own log line. For example, an empty VisibleID together with urgency 0 logs two
        /// lines and returns a single BadRequest.
        /// </summary>
        private HttpStatusCode checkRequired(XRRACRequest.XRayFormRequest XRayFormRequest)
        {
            bool err = false;
            // A DOB on or before the first day of the year 1000 counts as not supplied, which
            // catches a default DateTime.
            DateTime epochdate = DateTime.Parse("1/1/1000");

            log4net.ILog Log = SecondOpinion.SecondOpinionBus.Instance.Log;

            if (String.IsNullOrEmpty(XRayFormRequest.Patient_VisibleID))
            {
                Log.Info("XRayFormController RESTAPI POST : checkRequired() : BadRequest : Patient_VisibleID is null or empty");
                err = true;
            }
            if (XRayFormRequest.Patient_DOB <= epochdate)
            {
                Log.Info("XRayFormController RESTAPI POST : checkRequired() : BadRequest : Patient_DOB is <= epochDate");
                err = true;
            }
            if (String.IsNullOrEmpty(XRayFormRequest.Referral_Summary))
            {
                Log.Info("XRayFormController RESTAPI POST : checkRequired() : BadRequest : Referral_Summary is null or empty");
                err = true;
            }
            // Urgency must be positive, so zero or any negative value is rejected.
            if (XRayFormRequest.Referral_Urgency <= 0)
            {
                Log.Info("XRayFormController RESTAPI POST : checkRequired() : BadRequest : Referral_Urgency is <= 0");
                err = true;
            }

            if (err)
            {
                return HttpStatusCode.BadRequest;
            }
            else
            {
                return HttpStatusCode.OK;
            }
        }
    }
}
