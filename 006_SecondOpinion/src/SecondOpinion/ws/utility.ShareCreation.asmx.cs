/*
 * Creates and claims shares that bundle sites, patients, referrals and documents, and builds
 * jsTree site hierarchies for the site pickers. CreateShare gathers recipient addresses from typed
 * emails and from selected patients, users and groups. It stores a Share under a fresh claim token
 * and mails a claim link. ClaimShare later finds the share by that token and attaches a user,
 * checked against the comma-separated email list CreateShare writes when a share is restricted.
 * The site helpers choose root sites by role, turn sites into nested JstreeSiteData nodes, and add
 * any input site the parent-driven recursion missed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Reflection;

using LanraZo.Util;
using LanraZo.Web.FormInput;
using System.Data.Entity.Migrations;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Web.Services.Protocols;
using SecondOpinion.SignalRHubs;
using SecondOpinion.Bus;
using PayPal;
using myLFLib.Session;
using Microsoft.AspNet.SignalR;
using PayPal.Manager.EnumValues;
using System.Xml.Linq;
using EHSProtocol.Vscan;
using File = System.IO.File;
using Timer = System.Timers.Timer;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Attaches a user to the share whose ClaimToken matches and reports the outcome in
        /// Message, plus the share's Active flag and ID when found. Changes are saved only when the
        /// user was not already a member.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ClaimShareClassResponse ClaimShare(string ClaimToken, string userId = "")
        {
            var response = new ClaimShareClassResponse();
            response.Message = "";
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var share = scope.DbContext.Shares.Where(s => s.ClaimToken == ClaimToken).FirstOrDefault();
                // Message is overwritten step by step, so the last value set is the outcome:
                // "Share not found", then "Share already added", then either "Share added" or the
                // restricted-access text.
                response.Message = "Share not found";
                if (share != null)
                {
                    response.isActive = share.Active;
                    response.ShareId = share.ShareID.ToString();
                    response.Message = "Share already added";
                    User user = null;
                    // An empty userId means the caller's own account. Otherwise the value must
                    // parse as an integer, or int.Parse throws a FormatException.
                    if (userId == "") {user = CurrentUser;} else {user = GetUser(int.Parse(userId));}
                    // When the user is already on the share, nothing below runs, so no save and no
                    // dashboard push happen and the reply stays "Share already added".
                    if (!share.Users.Any(x=>x.UserID == user.UserID))
                    {
                        // A null or empty restriction list means anyone holding the token may
                        // claim the share.
                        if (share.RestrictedToUsers == null || share.RestrictedToUsers=="")
                        {
                            share.Users.Add(user);
                            // Any exception from removing the user from RemovedUsers is caught and
                            // discarded, so the claim still goes ahead.
                            try
                            {
                                share.RemovedUsers.Remove(user);
                            }
                            catch (Exception e)
                            {
                                var error = e;
                            }
                            response.Message = "Share added";
                        }
                        else
                        {
                            response.Message = "You do not have access to this restricted share";
                            if (share.RestrictedToUsers.Split(',').Contains(user.Email))
                            {
                                share.Users.Add(user);
                                try
                                {
                                    share.RemovedUsers.Remove(user);
                                }
                                catch (Exception e)
                                {
                                    var error = e;
                                }
                                response.Message = "Share added";
                            }
                        }
                        // Only a successful add pushes a dashboard refresh, and it goes to every
                        // connected client, not just the share's members.
                        if (response.Message == "Share added")
                        {
                            var context = Microsoft.AspNet.SignalR.GlobalHost.ConnectionManager.GetHubContext<DashboardHub>();
                            context.Clients.All.UpdateDashboard("divSharesIHaveCreated");
                        }
                        // Saves the new membership and RemovedUsers change. This sits inside the
                        // not-yet-a-member branch, so a refused restricted claim also reaches it
                        // with no membership change.
                        scope.SaveChanges();
                    }
                }
            }
            return response;
        }
        
        /// <summary>
        /// Builds and stores a share from the request, emails a claim link to the collected
        /// recipients, and returns the new claim token. Registered users and patients or unknown
        /// addresses are kept in two lists because they get different mail bodies.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string CreateShare(CreateShareRequest request)
        {
            Share share = new Share();
            string dateDisplay;
            var shareClaimToken = "";
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                List<string> uses = request.UsersByEmail;
                List<string> emailsToBeNotified = new List<string>();
                List<string> patientEmailsToBeNotified = new List<string>();
                // Each UsersByEmail entry may hold several addresses separated by ';'. Each
                // address is trimmed, and empty pieces are skipped.
                foreach (var use in uses)
                {
                    if (!string.IsNullOrEmpty(use))
                    {
                        string[] emailss = use.Split(';');
                        foreach (string ems in emailss)
                        {
                            string em = ems;
                            if (!string.IsNullOrEmpty(em))
                            {
                                string emailTrimed = em.Trim();
                                // An address already in either list is skipped, so one address is
                                // never filed both as a user and as a patient.
                                if (!emailsToBeNotified.Contains(emailTrimed) && !patientEmailsToBeNotified.Contains(emailTrimed))
                                {
                                    var user = scope.DbContext.Users.Where(u => u.Email.ToLower().Contains(use.ToLower())).FirstOrDefault();
                                    // When no user record matches, the address is treated as a
                                    // patient recipient and gets the shorter patient mail.
                                    if (user == null)
                                    {
                                        patientEmailsToBeNotified.Add(emailTrimed);
                                    }
                                    else
                                    {
                                        emailsToBeNotified.Add(emailTrimed);
                                    }
                                }
                            }
                        }
                    }

                }
                // Selection IDs carry a type prefix, and the Substring offsets equal the prefix
                // lengths. For example, "Patient_42" gives 42, "User_7" gives 7 and "Group_3"
                // gives 3.
                var patient_Ids = request.UserIdsBySelection.Where(x => x.Contains("Patient_")).Select(x => int.Parse(x.Substring(8))).ToList();
                var user_Ids = request.UserIdsBySelection.Where(x => x.Contains("User_")).Select(x => int.Parse(x.Substring(5))).ToList();
                var group_Ids = request.UserIdsBySelection.Where(x => x.Contains("Group_")).Select(x => int.Parse(x.Substring(6))).ToList();
                var patients = scope.DbContext.Patients.Where(x => patient_Ids.Contains(x.PatientID)).ToList();
                var users = scope.DbContext.Users.Where(x => user_Ids.Contains(x.UserID)).ToList();
                foreach (var item in patients)
                {
                    var userEmails = item.Email;
                    string[] emailss = userEmails.Split(';');
                    foreach (string ems in emailss)
                    {
                        string em = ems;
                        if (!string.IsNullOrEmpty(em))
                        {
                            string emailTrimed = em.Trim();
                            if (!patientEmailsToBeNotified.Contains(emailTrimed))
                            {
                                patientEmailsToBeNotified.Add(emailTrimed);
                            }
                        }

                    }
                }
                foreach (var item in users)
                {
                    var userEmails = item.Email;
                    string[] emailss = userEmails.Split(';');
                    foreach (string ems in emailss)
                    {
                        string em = ems;
                        if (!string.IsNullOrEmpty(em))
                        {
                            string emailTrimed = em.Trim();
                            if (!emailsToBeNotified.Contains(emailTrimed))
                            {
                                emailsToBeNotified.Add(emailTrimed);
                            }
                        }
                    }
                }
                // Groups are loaded once each. A repeated group ID is skipped, and an ID with no
                // matching row is dropped.
                List<Group> groups = new List<Group>();
                foreach (var group_Id in group_Ids)
                {
                    int x = group_Id;
                    if (!groups.Any(y => y.GroupID == x))
                    {
                        var group = scope.DbContext.Groups.Where(y => y.GroupID == x).FirstOrDefault();
                        if (group != null)
                        {
                            groups.Add(group);
                        }
                    }
                }
                // A group contributes patients directly and through its patient sites, and users
                // directly and through its user sites. Each email field is split on ';' and
                // de-duplicated like the typed addresses.
                foreach (var item in groups)
                {
                    foreach (var itemm in item.Patients)
                    {
                        var patient = itemm;
                        var userEmails = patient.Email;
                        string[] emailss = userEmails.Split(';');
                        foreach (string ems in emailss)
                        {
                            string em = ems;
                            if (!string.IsNullOrEmpty(em))
                            {
                                string emailTrimed = em.Trim();
                                if (!patientEmailsToBeNotified.Contains(emailTrimed))
                                {
                                    patientEmailsToBeNotified.Add(emailTrimed);
                                }
                            }
                        }
                    }
                    foreach (var sites in item.PatientsOfSites)
                    {
                        foreach (var itemm in sites.Patients)
                        {
                            var patient = itemm;
                            var userEmails = patient.Email;
                            string[] emailss = userEmails.Split(';');
                            foreach (string ems in emailss)
                            {
                                string em = ems;
                                if (!string.IsNullOrEmpty(em))
                                {
                                    string emailTrimed = em.Trim();
                                    if (!patientEmailsToBeNotified.Contains(emailTrimed))
                                    {
                                        patientEmailsToBeNotified.Add(emailTrimed);
                                    }
                                }
                            }
                        }
                    }
                    foreach (var itemm in item.Users)
                    {
                        var user = itemm;
                        var userEmails = user.Email;
                        string[] emailss = userEmails.Split(';');
                        foreach (string ems in emailss)
                        {
                            string em = ems;
                            if (!string.IsNullOrEmpty(em))
                            {
                                string emailTrimed = em.Trim();
                                if (!emailsToBeNotified.Contains(emailTrimed))
                                {
                                    emailsToBeNotified.Add(emailTrimed);
                                }
                            }
                        }
                    }
                    foreach (var sites in item.UsersOfSites)
                    {
                        foreach (var itemm in sites.Users)
                        {
                            var user = itemm;
                            var userEmails = user.Email;
                            string[] emailss = userEmails.Split(';');
                            foreach (string ems in emailss)
                            {
                                string em = ems;
                                if (!string.IsNullOrEmpty(em))
                                {
                                    string emailTrimed = em.Trim();
                                    if (!emailsToBeNotified.Contains(emailTrimed))
                                    {
                                        emailsToBeNotified.Add(emailTrimed);
                                    }
                                }
                            }
                        }
                    }
                }
                share.Name = request.Name;
                share.AuthorId = CurrentUser.UserID;
                share.Active = true;
                // The "N" format gives 32 hex digits with no hyphens, so the token can go into the
                // claim URL unescaped.
                share.ClaimToken = shareClaimToken = Guid.NewGuid().ToString("N");
                share.CreatedDt = DateTime.Now;
                share.UpdatedDt = share.CreatedDt;
                // Expires is a millisecond count as text, so "86400000" sets expiry one day ahead.
                // "0" stores 01/01/9999 and shows "Never".
                if (request.Expires != "0")
                {
                    share.Expiration = DateTime.Now.AddMilliseconds(long.Parse(request.Expires));
                    dateDisplay = share.Expiration.ToString("MM/dd/yyyy");
                }
                else
                {
                    share.Expiration = DateTime.Parse("01/01/9999");
                    dateDisplay = "Never";
                }
                share.RestrictedToUsers = "";
                // The restriction list joins the user addresses, then the patient addresses, with
                // commas and trims the final comma. ClaimShare splits it on that same separator.
                // Phone-derived addresses are not included.
                if (request.IsRestricted)
                {
                    foreach (var email in emailsToBeNotified)
                    {
                        var em = email;
                        share.RestrictedToUsers += em + ",";
                    }
                    foreach (var email in patientEmailsToBeNotified)
                    {
                        var em = email;
                        share.RestrictedToUsers += em + ",";
                    }
                    share.RestrictedToUsers = share.RestrictedToUsers.TrimEnd(',');
                }

                // Each entry has the form "Type_ID". For example, "Document_17" attaches document
                // 17. Entries with an unrecognised type are ignored.
                foreach (var share1 in request.Shares)
                {
                    var str = share1;
                    string[] obji = str.Split('_');
                    if (obji[0] == "Site")
                    {
                        share.Sites.Add(Bus.Dal.GetSiteBySiteID(int.Parse(obji[1])));
                    }
                    if (obji[0] == "Patient")
                    {
                        share.Patients.Add(Bus.Dal.GetPatientByPatientID(int.Parse(obji[1])));
                    }
                    if (obji[0] == "Referral")
                    {
                        share.Referrals.Add(Bus.Dal.GetReferralByReferralID(int.Parse(obji[1])));
                    }
                    if (obji[0] == "Document")
                    {
                        share.Documents.Add(Bus.Dal.GetDocumentByDocumentID(int.Parse(obji[1])));
                    }
                }
                // The share and its token are saved before any mail is sent, so the emailed link
                // points to a stored share.
                scope.DbContext.Add(share);
                scope.SaveChanges();
                var phoneBook = users.SelectMany(xm => xm.PhoneNumbers).Select(x => new string((x.Number).ToArray().Where(n => char.IsDigit(n)).ToArray()) + "@" + x.Domain).ToList();
                var phoneBookpatients = patients.SelectMany(xm => xm.PhoneNumbers).Select(x => new string((x.Number).ToArray().Where(n => char.IsDigit(n)).ToArray()) + "@" + x.Domain).ToList();
                var siteUrl = System.Web.HttpContext.Current.Request.Url.AbsoluteUri.Replace(System.Web.HttpContext.Current.Request.Url.PathAndQuery, "/");
                var url = (siteUrl + "reviewex2.aspx?ClaimToken=" + shareClaimToken);
                var messagebody = "A link has been shared with you<br /><br />Share Expires: " + dateDisplay + "<br /><br />Click the link below to claim the share and view its contents:<br />" + url;
                var sender = scope.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();
                var addr = sender.PhoneNumbers.FirstOrDefault(p => p.PhoneNumberType == "Mobile");
                var site = Bus.GetDefaultSite(sender);
                // Uses the sender's default site description with line breaks turned into <br />,
                // or the site name when there is no description, followed by the site phone
                // number.
                var siteinfo = (string.IsNullOrEmpty(site.Description) ? site.Name : site.Description.Replace(Environment.NewLine, "<br />")) + "<br />" +
                                                    site.PhoneNumber;
                var username = CurrentUser.FirstName + " " + CurrentUser.LastName + "<br />";
                var number = addr == null ? "" : (addr.PhoneNumberType + ": " + addr.Number) + "<br />";
                var senderEmail = string.IsNullOrEmpty(CurrentUser.Email) ? "" : CurrentUser.Email + "<br />";
                var sign = username + number + senderEmail;
                var question = "<br /><br /><br />If you have questions or need more information please contact:<br />";
                // Registered users get the link, the contact heading, the site info and the
                // sender's signature (name, first mobile number, email) in one message to all user
                // addresses.
                if (emailsToBeNotified.Count > 0 || phoneBook.Count > 0)
                {
                    var mailBody = messagebody + question + (string.IsNullOrEmpty(siteinfo) ? "" :siteinfo + "<br />") + sign;
                    var msg = new List<string>();
                    msg.AddRange(emailsToBeNotified);
                    msg.AddRange(phoneBook);
                    var mailRequest = new MailSender.MailRequest
                    {
                        HTMLMessageString = mailBody,
                        Recipients = msg,
                        SuccessfullSendLogPrefix = "Share ClaimToken(" + shareClaimToken + ") sent to User"
                    };
                    MailSender.SendMail(mailRequest);
                }
                // Patients and unknown addresses get a separate message with no sender signature.
                if (patientEmailsToBeNotified.Count>0 || phoneBookpatients.Count > 0)
                {
                    var mailBody = messagebody + (string.IsNullOrEmpty(siteinfo) ? "" : question + siteinfo);
                    var msg = new List<string>();
                    msg.AddRange(patientEmailsToBeNotified);
                    msg.AddRange(phoneBookpatients);
                    var mailRequest = new MailSender.MailRequest
                    {
                        HTMLMessageString = mailBody,
                        Recipients = msg,
                        SuccessfullSendLogPrefix = "Share ClaimToken(" + shareClaimToken + ") sent to Patient"
                    };
                    MailSender.SendMail(mailRequest);
                }
            }
            // The token is read from the saved share and equals shareClaimToken.
            return share.ClaimToken;
        }
        
        /// <summary>
        /// Returns the sites a user may start from, by role. When includeAll is false, only sites
        /// with no parent are kept. The CurrentUser parameter hides the class member of the same
        /// name.
        /// </summary>
        IEnumerable<Site> GetAllRootSites(User CurrentUser, bool includeAll)
        {
            IEnumerable<Site> sites;
            // Roles is a comma-separated string matched exactly, so "serviceadmin" must appear as
            // a whole element.
            if (CurrentUser.Roles.Split(',').Contains("serviceadmin"))
            {
                if (includeAll) sites = Bus.Dal.GetSites(); else sites = Bus.Dal.GetSites().Where(s => s.ParentSite == null);
            }
            else
            {
                if (CurrentUser.Roles.Split(',').Contains("supersiteadmin"))
                {
                    // A supersiteadmin also gets every descendant of their assigned sites. Union
                    // drops repeats, and the root filter runs afterwards on the combined set.
                    var fSites = CurrentUser.Sites.ToList();

                    if (includeAll)
                    {
                        sites = CurrentUser.Sites;
                        foreach (var site in fSites)
                        {
                            sites = sites.Union(getSitesRecursive(site).ToList());
                        }
                    }
                    else
                    {
                        IEnumerable<Site> userSites = CurrentUser.Sites;
                        foreach (var site in fSites)
                        {
                            userSites = userSites.Union(getSitesRecursive(site).ToList());
                        }
                        sites = userSites.ToList().Where(s => s.ParentSite == null);
                    }

                }
                else
                {
                    // Other users see only their directly assigned sites, with no descendants
                    // added.
                    if (includeAll) sites = CurrentUser.Sites; else sites = CurrentUser.Sites.Where(s => s.ParentSite == null);
                }
            }
            return sites;
        }

        /// <summary>
        /// Turns sites into jsTree nodes. Node data is "ID_Name", for example "12_Main", and href
        /// is "#12". The attr object carries siteID and siteName for the client and for
        /// isSiteIncluded.
        /// </summary>
        public JstreeSiteData[] GetSitesRecursive(IEnumerable<Site> sites, Site parentSite, bool noParent = false)
        {
            IEnumerable<JstreeSiteData> sitesData = null;
            // With noParent, every given site becomes a flat node with no children, whatever its
            // parent.
            if (noParent)
            {
                sitesData = sites.Select(s => new JstreeSiteData()
                {
                    data = s.SiteID + "_" + s.Name,
                    title = s.Name,
                    attr = new
                    {
                        href = "#" + s.SiteID,
                        @class = "title",
                        siteID = s.SiteID,
                        siteName = s.Name
                    }
                });
            }
            else
            {
                // Keeps only sites whose parent equals parentSite, then recurses into each one's
                // child sites with that site as the new parent.
                sitesData = sites.Where(s => s.ParentSite == parentSite).Select(s => new JstreeSiteData()
                {
                    data = s.SiteID + "_" + s.Name,
                    title = s.Name,
                    attr = new
                    {
                        href = "#" + s.SiteID,
                        @class = "title",
                        siteID = s.SiteID,
                        siteName = s.Name
                    },
                    children = GetSitesRecursive(s.Sites, s)
                });
            }
            return sitesData.ToArray();
        }
        /// <summary>
        /// Builds the tree below parentSite, then grafts in each input site the tree does not
        /// already contain, so sites whose parent lies outside the input still appear.
        /// </summary>
        public JstreeSiteData[] GetSites(IEnumerable<Site> sites, Site parentSite)
        {
            var existing = GetSitesRecursive(sites, parentSite);

            foreach (var site in sites)
            {
                // isSiteIncluded searches the whole tree, so a site already shown as some node's
                // descendant is not added a second time.
                if (!isSiteIncluded(site, existing))
                {
                    IList<Site> toAdd = new List<Site>();
                    toAdd.Add(site);
                    toAdd = toAdd.Union(getSitesRecursive(site)).ToList();//All Child sites of include site
                    // From the site plus all its descendants, keeps only those whose parent is
                    // outside the set, which are the tops of this subtree.
                    toAdd = toAdd.ToList().Where(s => s.ParentSite == null || !toAdd.Contains(s.ParentSite)).ToList();
                    Site site1 = null;
                    if (sites != null)
                    {
                        // The anchor parent is the first kept site's parent, so GetSitesRecursive
                        // picks out nodes hanging directly under it.
                        site1 = toAdd.ToList().FirstOrDefault();
                        if (site1 != null)
                        {
                            site1 = site1.ParentSite;
                        }
                    }
                    // Only the first resulting node is grafted onto the root level.
                    var childSite = GetSitesRecursive(toAdd, site1).First();
                    var existingList = existing.ToList();
                    existingList.Add(childSite);
                    existing = existingList.ToArray();
                }
            }

            // Sorting is by the "ID_Name" string, so "10_A" comes before "2_B".
            return existing.OrderBy(x => x.data).ToArray();
        }
        /// <summary>
        /// Searches the tree one level at a time. The siteIDs of the current nodes are compared
        /// first, then all their children are gathered into the next level. It returns false once a
        /// level has no children.
        /// </summary>
        bool isSiteIncluded(Site site, JstreeSiteData[] sitesResponse)
        {

            // attr is read through reflection, so any object placed there must expose a public
            // instance property named siteID. The values are compared as strings.
            if (sitesResponse.Where(s => s.attr.GetType().GetProperty("siteID", BindingFlags.Public | BindingFlags.Instance).GetValue(s.attr, null).ToString() == site.SiteID.ToString()).Count() > 0)
            {
                return true;
            }
            else
            {
                // Nodes with null children are skipped, and the children of all remaining nodes
                // are merged into one array for the next call.
                var childrenSites = sitesResponse.Where(s => !(s.children == null)).SelectMany(s => s.children, (s, ss) => ss).ToArray();
                if (childrenSites.Count() > 0)
                {
                    return isSiteIncluded(site, childrenSites);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same grafting as GetSites, but the nodes come from GetAllRecursive with onlyImages
        /// passed through. The first pass is told it has a parent, and the grafted subtrees are
        /// built with the flag set to true.
        /// </summary>
        public JstreeSiteData[] GetAll(IEnumerable<Site> sites, Site parentSite, bool onlyImages = false)
        {
            var existing = GetAllRecursive(sites, parentSite, false, onlyImages);

            foreach (var site in sites)
            {
                if (!isSiteIncluded(site, existing))
                {
                    IList<Site> toAdd = new List<Site>();
                    toAdd.Add(site);
                    toAdd = toAdd.Union(getSitesRecursive(site)).ToList();//All Child sites of include site
                    toAdd = toAdd.ToList().Where(s => s.ParentSite == null || !toAdd.Contains(s.ParentSite)).ToList();
                    Site site1 = null;
                    if (sites != null)
                    {
                        site1 = toAdd.ToList().FirstOrDefault();
                        if (site1 != null)
                        {
                            site1 = site1.ParentSite;
                        }
                    }
                    var childSite = GetAllRecursive(toAdd, site1, true, onlyImages).First();
                    var existingList = existing.ToList();
                    existingList.Add(childSite);
                    existing = existingList.ToArray();
                }
            }

            return existing.OrderBy(x => x.data).ToArray();
        }
        /// <summary>
        /// Returns two display strings. For example, "Ann Lee (P-9)" and "X-ray (03/04/2020)" come
        /// from the patient name and visible ID, and from the document description and creation
        /// date.
        /// </summary>
        private string[] GetMetaData(Document d)
        {
            return new string[] { d.Patient.FirstName + " " + d.Patient.LastName + " (" + d.Patient.VisibleID + ")", d.Description + " (" + d.CreatedDt.ToString("MM/dd/yyyy") + ")" };
        }

        /// <summary>
        /// Team access to the patient is required first. Users limited to public attributes pass
        /// only if GetOnlyPublicObjects keeps the single object, and everyone else passes.
        /// </summary>
        private bool IsOkWithSecurity(ObjectInfo x, Patient p)
        {
            if (!Bus.UserHasAccessToPatientByTeam(CurrentUser, p))
                return false;
            if (CurrentUser.ViewOnlyPublicAttr)
                return GetOnlyPublicObjects(new List<ObjectInfo> { x }.ToArray()).Count() > 0;
            return true;
        }
    }
}
