/*
 * Pushes video-meeting dashboard updates to SignalR clients, and serves the scheduler with site
 * and specialist lists. Meeting pushes load every stored SignalR connection, pick those on the
 * "tabWVM" dashboard group, and send each chosen connection a row removal and/or update through
 * the ReviewHub context. The site lookup flattens the user's accessible sites into a name-ordered
 * tree, then into a list whose names are indented with "--" per depth level. Specialist lookups
 * return ResourceInfo items whose id is the user id prefixed with "s".
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Xml.Linq;
using myLFLib;
using SecondOpinion.Dashboard;
using LanraZo;
using SecondOpinion;
using LanraZo.Web;
using SecondOpinion.SignalRHubs;
using LanraZo.Web.FormInput;
using LanraZo.Util;

namespace SecondOpinion.ws {
    public partial class utility : System.Web.Services.WebService {

        /// <summary>
        /// Sends nothing unless the meeting id matches a meeting that has a scheduled appointment.
        /// The recipients are the attendees resolved from the attendee email CSV plus the
        /// appointment's user. When oldMeetingId is given, that row is removed first, so a
        /// rescheduled meeting is replaced rather than duplicated. When onlyPerformRemove is true,
        /// only that removal is sent.
        /// </summary>
        public void SendSignalRForDashboardWVM(ZoomMeetingHelper.SchedInfo schedInfo, string oldMeetingId, bool onlyPerformRemove = false) {

            using (var unitOfWork = new UnitOfWorkScope()) {

                var context = Microsoft.AspNet.SignalR.GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                IList<SigRConnection> connections = unitOfWork.DbContext.SigRConnections.ToList();
                var rgUserIds = new List<int>();

                string strReferralId_found = "";
                string strPatientId_found = "";
                string strPatientName_found = "";
                string strReviewingPhysician_found = "";

                var foundMeeting = (from x in unitOfWork.DbContext.VMeetings
                                    where
                                    x.SchedAppt != null && x.id == schedInfo.MeetingId
                                    select x).FirstOrDefault();

                if (foundMeeting != null) {

                    // Host and attendee ids decide which connections get the update directly,
                    // without the per-user ShouldIncludeMeeting check.
                    rgUserIds.AddRange(GetListOfUserIdsFromCSVEmails(schedInfo.Attendee, foundMeeting.SchedAppt, unitOfWork));
                    rgUserIds.Add(foundMeeting.SchedAppt.User.UserID);
                    strReviewingPhysician_found = foundMeeting.SchedAppt.User.LastName + ", " + foundMeeting.SchedAppt.User.FirstName;

                    strReferralId_found = (foundMeeting.Referral == null) ? "" : foundMeeting.Referral.ReferralID.ToString();
                    // -1 marks "no patient", so the patient id and name stay empty strings.
                    int patientId = (foundMeeting.SchedAppt.Patient == null) ? -1 : foundMeeting.SchedAppt.Patient.PatientID;
                    if (patientId != -1) {
                        strPatientId_found = patientId.ToString();
                        strPatientName_found = Bus.GetPatientFullNameAndVisibleId(foundMeeting.SchedAppt.Patient, false);
                    }
                    // Joins the recipient ids with a leading comma, e.g. ids 5 and 7 give ",5,7".
                    // The client receives this string as is.
                    var testrgUserId = "";
                    foreach (var userId in rgUserIds) {
                        testrgUserId += "," + userId.ToString();
                    }
                    string datetimeformat = "MM/dd/yyyy HH:mm " + TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local);

                    //ALL USERS: EXCEPT AT THIS POINT THE DEVELOPER DOES NOT WANT THEM TO SEE MEETINGS THAT DIDN'T MEET SPECIFIC CRITERIA
                    foreach (SigRConnection s in connections) {
                        if (s.DashGroup == "tabWVM") {
                            bool shouldSendSigRMessage = false;
                            DateTime currentDay = DateTime.Now.Date;
                            // Only meetings dated today, in server local time, are pushed. For
                            // other dates shouldSendSigRMessage stays false, so neither the
                            // removal nor the update reaches any connection.
                            if (foundMeeting.DateTime.Year == currentDay.Year && foundMeeting.DateTime.Month == currentDay.Month && foundMeeting.DateTime.Day == currentDay.Day) {
                                //HOST OR ATTENDEE
                                if (rgUserIds.Any(x => x == s.User.UserID)) {
                                    shouldSendSigRMessage = true;
                                } else {
                                    //ADMIN
                                    shouldSendSigRMessage = Dashboard.WVideoMeetings.ShouldIncludeMeeting(foundMeeting, unitOfWork, SecondOpinionBus.Instance, s.User);
                                }
                            }
                            if (shouldSendSigRMessage) {
                                if (!string.IsNullOrEmpty(oldMeetingId)) {
                                    context.Clients.Client(s.ConnectionId).RemoveDashRowByMeetingId(s.DashGroup, oldMeetingId);
                                }

                                //don't call with onlyPerformRemove
                                if (!onlyPerformRemove) {
                                    // An empty password or the literal text "null" is sent as "".
                                    // The last argument tells the client whether a callout list
                                    // currently exists.
                                    context.Clients.Client(s.ConnectionId).UpdateDashVMItem(schedInfo.MeetingId, schedInfo.HostKey, String.IsNullOrEmpty(schedInfo.MeetingPassword) || schedInfo.MeetingPassword == "null" ? "" : schedInfo.MeetingPassword, schedInfo.meetingDateTime.ToString(datetimeformat), schedInfo.JoinURL, schedInfo.duration, schedInfo.Subject, "", strReferralId_found, strPatientId_found, strPatientName_found, testrgUserId, strReviewingPhysician_found, (ZoomCallout.CalloutListFactoryController.GetCalloutList() != null));
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Broadcasts a meeting's ready status to every "tabWVM" connection, without the date or
        /// recipient filtering above. Returns false without sending anything when the caller is not
        /// authenticated, and true otherwise.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool SendSignalRForDashboardWVMReadyToggle(DashboardWVMReadyToggleRequestClass request) {
            if (!UserIsAuthenticated()) {
                return false;
            }
            using (var unitOfWork = new UnitOfWorkScope()) {
                var context = Microsoft.AspNet.SignalR.GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                IList<SigRConnection> connections = unitOfWork.DbContext.SigRConnections.ToList();
                foreach (SigRConnection s in connections) {
                    if (s.DashGroup == "tabWVM") {
                        context.Clients.Client(s.ConnectionId).UpdateDashVMReadyToggle(request.MeetingId, request.Status);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the caller's accessible sites in tree order, with each name prefixed by "--"
        /// once per depth level. Because the input is sorted by name first, siblings keep
        /// alphabetical order.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<SitesInfo> schedulerCUAvailabalSites() {
            var siteslist = new List<SitesInfo>();

            using (var unitOfWork = new UnitOfWorkScope()) {

                siteslist = (from u in SecondOpinionBus.Instance.GetUserAccessibleSites(CurrentUser)
                             select new SitesInfo {
                                 // Root sites get parentId "", which is the key AddToTreeFromList
                                 // starts from.
                                 id = u.SiteID.ToString(),
                                 name = u.Name,
                                 parentId = u.ParentSite == null ? "" : u.ParentSite.SiteID.ToString()
                             }
                       ).OrderBy(x => x.name).ToList();
            }
            var tree = new List<pseudoSiteTree>();
            AddToTreeFromList(tree, siteslist, "");
            // A fresh list is needed because AddToTreeFromList removes every entry from siteslist
            // as it places it.
            siteslist = new List<SitesInfo>();
            writeIt(tree, 0, siteslist);
            return siteslist;
        }

        /// <summary>
        /// After the recursive pass, every site whose parent was never placed is added as an extra
        /// top-level node. For example, with A (root), B (parent A) and C (parent not accessible),
        /// the tree becomes A[B] and C.
        /// </summary>
        private void AddToTreeFromList(List<pseudoSiteTree> tree, List<SitesInfo> sitesInfo, string parentId) {
            // add site with no parent first
            AddToTreeFromListRecursive(tree, sitesInfo, parentId);
            foreach (SitesInfo s in sitesInfo) {
                tree.Add(new pseudoSiteTree() { name = s.name, id = s.id });
            }
        }

        /// <summary>
        /// Moves every site whose parentId matches into tree and removes it from sitesInfo. If any
        /// sites remain, it descends into each node's children, using that node's id as the parent.
        /// Recursion stops once the list is empty or no node has matching children.
        /// </summary>
        private void AddToTreeFromListRecursive(List<pseudoSiteTree> tree, List<SitesInfo> sitesInfo, string parentId) {
            List<SitesInfo> addedSites = sitesInfo.Where(c => c.parentId == parentId).ToList();

            foreach (SitesInfo s in addedSites) {
                tree.Add(new pseudoSiteTree() { name = s.name, id = s.id });
                sitesInfo.Remove(s);
            }
            if (sitesInfo.Count > 0) {
                // This loops over every node in tree, not only the ones just added, so children of
                // nodes placed earlier are also found.
                foreach (pseudoSiteTree node in tree) {
                    AddToTreeFromListRecursive(node.children, sitesInfo, node.id);
                }
            }

        }

        /// <summary>
        /// Depth d gets d copies of "--". The node at count is written with count pairs. Its
        /// children are written inline with count+1 pairs, and grandchildren are handled by the
        /// recursive call at count+2. For example, A, then "--B", then "----C". Each line is also
        /// written to the console.
        /// </summary>
        private void writeIt(List<pseudoSiteTree> tree, int count, List<SitesInfo> sitesInfo) {
            string fillchar = "--";
            foreach (pseudoSiteTree node in tree) {
                string nodeDisplay = "";
                for (int k = 0; k < count; k++) { nodeDisplay += fillchar; }

                nodeDisplay = nodeDisplay + node.name;

                Console.WriteLine(nodeDisplay);
                sitesInfo.Add(new SitesInfo { name = nodeDisplay, id = node.id });
                foreach (pseudoSiteTree child in node.children) {
                    nodeDisplay = "";
                    for (int i = 0; i <= count; i++) { nodeDisplay += fillchar; }

                    nodeDisplay += child.name;

                    Console.WriteLine(nodeDisplay);
                    sitesInfo.Add(new SitesInfo { name = nodeDisplay, id = child.id });
                    writeIt(child.children, (count + 2), sitesInfo);
                }
            }

        }

        /// <summary>
        /// Joins site ids into a comma list, e.g. sites 1, 2 and 3 give "1,2,3". An empty
        /// collection gives "".
        /// </summary>
        private string GetCSVSites(System.Collections.Generic.ICollection<Site> sites) {
            string sitecsv = "";
            foreach (var subsite in sites) {
                sitecsv = sitecsv + subsite.SiteID.ToString() + ",";
            }
            sitecsv = sitecsv.TrimEnd(new char[] { ',' });
            return sitecsv;
        }

        [WebMethod(EnableSession = true)]
        public List<ResourceInfo> schedulerCUAsSpecialist() {
            var specialistlist = new List<ResourceInfo>();

            if (UserIsAuthenticated()) {
                using (var unitOfWork = new UnitOfWorkScope()) {
                    ResourceInfo newOne = new ResourceInfo {
                        id = "s" + CurrentUser.UserID.ToString(),
                        title = CurrentUser.FirstName + " " + CurrentUser.LastName,
                        type = "Specialist",
                        csvSites = GetCSVSites(CurrentUser.Sites)
                    };
                    specialistlist.Add(newOne);
                }
            }
            return specialistlist.OrderBy(x => x.title).ToList();
        }

        [WebMethod(EnableSession = true)]
        public List<ResourceInfo> schedulerSpecialistsAvail(schedulerSpecialistsAvailRequest request) {
            var specialistlist = new List<ResourceInfo>();

            if (UserIsAuthenticated()) {
                using (var unitOfWork = new UnitOfWorkScope()) {

                    int specialistId = -1;
                    // Expects an id such as "s42" and drops the first character. An empty or null
                    // id throws here. A failed parse sets specialistId to 0, not -1, so the lookup
                    // still runs, for UserID 0.
                    int.TryParse(request.specialistId.Substring(1), out specialistId);

                    if (specialistId != -1) {
                        var specialist = unitOfWork.DbContext.Users.Where(u => u.UserID == specialistId).FirstOrDefault();
                        if (specialist != null) {

                            // Unlike the other specialist lookups, csvSites is not filled in here.
                            ResourceInfo newOne = new ResourceInfo {
                                id = "s" + specialist.UserID.ToString(),
                                title = specialist.FirstName + " " + specialist.LastName,
                                type = "Specialist"
                            };
                            specialistlist.Add(newOne);
                        }
                    }
                }
            }
            specialistlist = specialistlist.ToList();
            return specialistlist;
        }

        [WebMethod(EnableSession = true)]
        public List<ResourceInfo> GetSingleSiteSpecialists(singleSiteSpecialistRequest request) {
            var specialistlist = new List<ResourceInfo>();

            if (UserIsAuthenticated()) {
                using (var unitOfWork = new UnitOfWorkScope()) {

                    var aSite = unitOfWork.DbContext.Sites.Where(x => x.SiteID == request.siteId).FirstOrDefault();
                    if (aSite != null) {
                        var companySpecialists = unitOfWork.DbContext.Doctors.Where(d => d.isRealDoctor && d.User.Specialist && d.User.Sites.Any(x => x.SiteID == aSite.SiteID) && d.User.Status != "Disabled").ToList();
                        // Repeats the site-membership test in memory on the loaded users, so the
                        // result matches the database filter.
                        var companySpecialists2 = companySpecialists.Where(d => d.User.Sites.Count(s => s.SiteID == request.siteId) != 0).ToList();
                        specialistlist = (companySpecialists2.Select(u => new ResourceInfo {
                            id = "s" + u.User.UserID.ToString(),
                            title = u.User.FirstName + " " + u.User.LastName,
                            type = "Specialist",
                            csvSites = GetCSVSites(u.User.Sites)
                        }).OrderBy(x => x.title).ToList());
                    }
                }
            }
            return specialistlist;
        }

        /// <summary>
        /// Collects every descendant site depth-first: each child, then that child's own
        /// descendants. Union drops any site that is reached more than once. The unitOfWork
        /// argument is only passed down to the recursive calls.
        /// </summary>
        private IEnumerable<Site> GetAllSubSitesRecursive(Site site, UnitOfWorkScope unitOfWork) {
            IList<Site> subSites = new List<Site>();
            foreach(var subsite in site.Sites) {
                subSites.Add(subsite);
                IEnumerable<Site> recurse = GetAllSubSitesRecursive(subsite, unitOfWork);
                if (recurse.Count() > 0) {
                    subSites = subSites.Union(recurse).ToList();
                }
            }
            return subSites;
        }
    }
}
