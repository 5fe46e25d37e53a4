/*
 * A Windows Forms maintenance form that bundles several unrelated data utilities. Its button
 * deletes one named site: users who also belong to other sites only lose that site, users who
 * belong to it alone are deleted with their dependent records, and then the site's groups,
 * appointments, meetings and the site itself are removed. Other members build an indented,
 * name-ordered site list and bind it to the list box, print appointments whose groups point at
 * sites the author cannot reach, attach an iCalendar invite to a mail, rewrite anchors to open in
 * a new tab, and time a download. Database work runs through a UnitOfWorkScope's DbContext, and
 * some lookups go through the SecondOpinionBus singleton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using SecondOpinion;

namespace WindowsFormsApplication47
{
    public class Form1 : Form
    {
        /// <summary>
        /// Designer controls: txtSiteName is laid out but never read, txtOutput collects the
        /// deletion log, and listBox1 receives the flattened site list.
        /// </summary>
        private Button btnDeleteSite;
        private TextBox txtSiteName;
        private TextBox txtOutput;
        private ListBox listBox1;

        /// <summary>
        /// Standard designer disposal: components are released only when called from Dispose(),
        /// never from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code; besides placing controls it wires the button Click and form Load
        /// handlers, so both stay unattached if this is not run.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDeleteSite = new System.Windows.Forms.Button();
            this.txtSiteName = new System.Windows.Forms.TextBox();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // btnDeleteSite
            // 
            this.btnDeleteSite.Location = new System.Drawing.Point(12, 44);
            this.btnDeleteSite.Name = "btnDeleteSite";
            this.btnDeleteSite.Size = new System.Drawing.Size(215, 23);
            this.btnDeleteSite.TabIndex = 0;
            this.btnDeleteSite.Text = "Delete Site";
            this.btnDeleteSite.UseVisualStyleBackColor = true;
            this.btnDeleteSite.Click += new System.EventHandler(this.btnDeleteSite_Click);
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new System.Drawing.Point(12, 18);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new System.Drawing.Size(215, 20);
            this.txtSiteName.TabIndex = 1;
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(12, 73);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(215, 104);
            this.txtOutput.TabIndex = 2;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(241, 135);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(120, 95);
            this.listBox1.TabIndex = 3;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(239, 178);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.btnDeleteSite);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the null check in Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls exist only after InitializeComponent, so no handler or member that touches them
        /// may run before this call.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Measures throughput by timing one download and dividing bytes received by elapsed
        /// seconds, giving bytes per second; for example, 200,000 bytes in 0.8 s gives 250,000. The
        /// stopwatch starts before the WebClient is created, so its construction time is counted.
        /// </summary>
        public static Int32 GetNetSpeed()
        {
            Stopwatch sw = new Stopwatch();
            sw.Reset();
            sw.Start();
            WebClient Client = new WebClient();

            byte[] Bytes = Client.DownloadData("https://upload.example/ws/utility.asmx");
            sw.Stop();

            double TimeInSeconds = sw.Elapsed.TotalSeconds;

            // Convert.ToInt32 on a double rounds to the nearest integer instead of truncating.
            return Convert.ToInt32(Bytes.Count() / TimeInSeconds);
        }

        /// <summary>
        /// Adds target='_blank' to every anchor that lacks a target attribute and returns the
        /// edited HTML; the input string itself is not changed.
        /// </summary>
        private string TransformLinksToBlankTarget(string body)
        {
            // Matches "<a", whitespace, the attributes up to ">", then at least one character of
            // link text up to the first "</a>". Because "." skips newlines, only anchors on a
            // single line are found.
            var regex = new Regex(@"<a[\s]+([^>]+)>((?:.(?!\<\/a\>))*.)</a>");

            var mc = regex.Match(body);

            var links = new List<string>();
            // A failed Match has an empty Value, which ends the loop once no anchors remain.
            while (!string.IsNullOrEmpty(mc.Value))
            {
                links.Add(mc.Value);
                mc = mc.NextMatch();
            }

            var updatedBody = body;
            foreach (var link in links)
            {
                // This is a case-sensitive substring test over the whole match, so "target="
                // appearing in the link text also leaves the anchor unchanged.
                if (!link.Contains("target="))
                {
                    // Substring(2) drops only "<a" and keeps the following whitespace, so <a
                    // href='x'>Go</a> becomes <a target='_blank' href='x'>Go</a>.
                    var updatedLink = "<a target='_blank'" + link.Substring(2);

                    // Replace rewrites every identical occurrence at once; a later duplicate in
                    // links then finds nothing left to replace.
                    updatedBody = updatedBody.Replace(link, updatedLink);
                }
            }

            return updatedBody;
        }

        /// <summary>
        /// Builds a single-event iCalendar text, REQUEST by default or CANCEL when isCancel is set,
        /// and adds it to the given mail as a text/calendar alternate view. The mail object is
        /// changed in place, and the returned wrapper refers to that same object.
        /// </summary>
        private createAndAttachICSResponseClass createAndAttachICS(MailMessage mail, iCal iCal, bool isCancel = false)
        {
            var ret = new createAndAttachICSResponseClass();

            ret.mail = mail;

            // All times are converted to UTC and formatted with literal T and Z, as in
            // 20240101T090000Z. ToUniversalTime treats an Unspecified-kind DateTime as local time.
            // SUMMARY comes from mail.Subject, not from iCal.Subject.
            string[] strICS = new string[] {
                                    "BEGIN:VCALENDAR",
                                    "VERSION:2.0",
                                    "PRODID:-//" + "Example Health Corp." + "//" + "Second Opinion Enterprise"+ "//EN",
                                    "METHOD:" + (isCancel ? "CANCEL" : "REQUEST"),
                                    "BEGIN:VEVENT",
                                    "DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd\\THHmmss\\Z"),
                                    "TRANSP:OPAQUE",
                                    "UID:" + iCal.ID,
                                    "ORGANIZER:" + iCal.Organizer,
                                    "SEQUENCE:" + iCal.Sequence.ToString(),
                                    "DTSTART:" + iCal.StartDate.ToUniversalTime().ToString("yyyyMMdd\\THHmmss\\Z"),
                                    "DTEND:" + iCal.EndDate.ToUniversalTime().ToString("yyyyMMdd\\THHmmss\\Z"),
                                    "LOCATION:" + iCal.Location,
                                    "DESCRIPTION;ENCODING=QUOTED-PRINTABLE:" + iCal.Description,
                                    "SUMMARY:" + mail.Subject,
                                    "PRIORITY:3",
                                    "END:VEVENT",
                                    "END:VCALENDAR"
                                };

            // The method parameter of the content type is set from the same flag as the METHOD
            // line, so the two always agree.
            System.Net.Mime.ContentType contype = new System.Net.Mime.ContentType("text/calendar;method=" + (isCancel ? "CANCEL" : "REQUEST"));
            string sICS = "";
            // Joins the lines with CRLF, the line ending the calendar format uses; it matches
            // string.Join("\r\n", strICS).
            foreach (string s in strICS)
            {
                if (string.IsNullOrEmpty(sICS))
                    sICS = s;
                else
                    sICS = sICS + "\r\n" + s;
            }

            AlternateView altview = AlternateView.CreateAlternateViewFromString(
                        sICS, contype);
            // The calendar text is declared 7bit, so it is sent without base64 or quoted-printable
            // transfer encoding.
            altview.TransferEncoding = TransferEncoding.SevenBit;
            mail.AlternateViews.Add(altview);
            return ret;
        }

        /// <summary>
        /// Plain holder for one event's fields. createAndAttachICS reads every property except
        /// Subject.
        /// </summary>
        public class iCal
        {
            private DateTime mStartDate;
            private DateTime mEndDate;
            private string mLocation;
            private string mDescription;
            private string mSubject;
            private string mID;
            private string mOrganizer;
            private int mSequence;

            public DateTime StartDate { get => mStartDate; set => mStartDate = value; }
            public DateTime EndDate { get => mEndDate; set => mEndDate = value; }
            public string Location { get => mLocation; set => mLocation = value; }
            public string Description { get => mDescription; set => mDescription = value; }
            public string Subject { get => mSubject; set => mSubject = value; }
            public string ID { get => mID; set => mID = value; }
            public string Organizer { get => mOrganizer; set => mOrganizer = value; }
            public int Sequence { get => mSequence; set => mSequence = value; }
        }

        /// <summary>
        /// Result wrapper returned by createAndAttachICS; its mail is the same instance the caller
        /// passed in.
        /// </summary>
        public class createAndAttachICSResponseClass
        {
            private MailMessage _mail;
            private string _icsFile;

            public MailMessage mail { get => _mail; set => _mail = value; }
            public string icsFile { get => _icsFile; set => _icsFile = value; }
        }

        /// <summary>
        /// Flat site record with string ids; parentId is "" for a site that has no parent, which is
        /// the key that root-level tree building starts from.
        /// </summary>
        public class SitesInfo
        {
            public string id { get; set; }
            public string name { get; set; }
            public string parentId { get; set; }
        }

        // pseudoSiteTree, for just getting the order of sites.
        public class pseudoSiteTree
        {
            public string name { get; set; }
            public string id { get; set; }
            public List<pseudoSiteTree> children { get; set; }

            /// <summary>
            /// Children start as an empty list, so the tree-building recursion can add to any node
            /// without a null check.
            /// </summary>
            public pseudoSiteTree()
            {
                this.children = new List<pseudoSiteTree>();
            }

        }

        /// <summary>
        /// Lists the sites the user named "admin" can access, arranges them as a parent/child tree,
        /// flattens it into names indented by depth, binds the result to listBox1 and returns it.
        /// </summary>
        public List<SitesInfo> schedulerCUAvailabalSites()
        {
            List<SitesInfo> data = new List<SitesInfo>();

            using (var scope = new UnitOfWorkScope())
            {
                var presUser = scope.DbContext.Users.Where(x => x.UserName == "admin").FirstOrDefault();
                // Sorting by name here fixes sibling order in the tree, because the Where filters
                // used later keep the source order.
                data = SecondOpinionBus.Instance.GetUserAccessibleSites(presUser).Select(u => new SitesInfo
                {
                    id = u.SiteID.ToString(),
                    name = u.Name,
                    parentId = u.ParentSite == null ? "" : u.ParentSite.SiteID.ToString()
                })
                    .OrderBy(x => x.name).ToList();
            }

            // create a sites tree
            List<pseudoSiteTree> sitesTree = new List<pseudoSiteTree>();

            // This call removes each site it places from data, so data no longer holds the full
            // site list afterwards.
            AddToTreeFromList(sitesTree, data, "");

            // A fresh list collects the flattened output, since data has been consumed by the tree
            // build.
            data = new List<SitesInfo>();
            writeIt(sitesTree, 0, data);

            // The list box shows the indented name and returns the site id as its value.
            listBox1.DataSource = data;
            listBox1.DisplayMember = "name";
            listBox1.ValueMember = "id";

            return data;
        }

        /// <summary>
        /// After the recursive pass, any site whose parent was never placed (for example, a parent
        /// the user cannot access) is appended at root level without children. Those leftovers
        /// remain in sitesInfo.
        /// </summary>
        private void AddToTreeFromList(List<pseudoSiteTree> tree, List<SitesInfo> sitesInfo, string parentId)
        {
            AddToTreeFromListRecursive(tree, sitesInfo, parentId);

            foreach (var x in sitesInfo)
            {
                tree.Add(new pseudoSiteTree
                {
                    name = x.name,
                    id = x.id
                });
            }
        }

        // parse the tree from sites list
        private void AddToTreeFromListRecursive(List<pseudoSiteTree> tree, List<SitesInfo> sitesInfo, string parentId)
        {
            // Places every remaining site whose parentId equals the one given, then removes it
            // from sitesInfo so it cannot be placed twice. The removal is safe during the loop
            // because matches is a separate list.
            var matches = sitesInfo.Where(x => x.parentId == parentId).ToList();

            foreach (var x in matches)
            {
                tree.Add(new pseudoSiteTree
                {
                    name = x.name,
                    id = x.id
                });
                sitesInfo.Remove(x);
            }

            // Recursion goes one level deeper only while unplaced sites remain, and each call
            // visits every node at its level.
            if (sitesInfo.Count > 0)
            {
                foreach (var pNode in tree)
                {
                    AddToTreeFromListRecursive(pNode.children, sitesInfo, pNode.id);
                }
            }
        }

        /// <summary>
        /// Appends each node and its subtree to sitesInfo in depth-first order, with names prefixed
        /// by one "--" per level. For A containing B containing C, the names are "A", "--B" and
        /// "----C".
        /// </summary>
        private void writeIt(List<pseudoSiteTree> tree, int count, List<SitesInfo> sitesInfo)
        {
            var sep = "--";
            foreach (var x in tree)
            {
                var indentedName = "";
                for (int i = 0; i < count; i++)
                {
                    indentedName += sep;
                }
                indentedName += x.name;

                Console.WriteLine(indentedName);

                sitesInfo.Add(new SitesInfo
                {
                    name = indentedName,
                    id = x.id
                });

                // Direct children are written here at count+1. The recursion below therefore
                // starts at count+2 with the grandchildren, which keeps one separator per level.
                foreach (var y in x.children)
                {
                    indentedName = "";
                    for (int i = 0; i <= count; i++)
                    {
                        indentedName += sep;
                    }
                    indentedName += y.name;

                    Console.WriteLine(indentedName);

                    sitesInfo.Add(new SitesInfo
                    {
                        name = indentedName,
                        id = y.id
                    });

                    writeIt(y.children, count + 2, sitesInfo);

                }
            }
        }

        /// <summary>
        /// Prints to the console each appointment whose author lacks access to the default site of
        /// one of the appointment's groups.
        /// </summary>
        private void GetScheduleAppointmentGroupAnomalies()
        {

            using (var scope = new UnitOfWorkScope())
            {
                // The AutherID filter runs in the database query. After ToList, the check for
                // non-empty Groups runs in memory over the loaded appointments.
                var appointmentsWithGroups = scope.DbContext.ScheduleAppointments.Where(x => x.AutherID > 0).ToList().Where(x => x.Groups != null && x.Groups.Count > 0).ToList();

                var anomalousAppointments = new List<ScheduleAppointment>();

                // This only reports to the console. An appointment is added to anomalousAppointments once per group
                // whose default site its author lacks, so it can appear there several times.
                foreach (var x in appointmentsWithGroups)
                {
                    // The author is looked up once per appointment and then checked against every
                    // group of that appointment.
                    var author = scope.DbContext.Users.Where(u => u.UserID == x.AutherID).FirstOrDefault();

                    foreach (var y in x.Groups)
                    {
                        if (!author.Sites.Any(s => s.SiteID == y.DefaultSite.SiteID))
                        {
                            anomalousAppointments.Add(x);
                            Console.WriteLine("ScheduleAppointment(" + x.ScheduleAppointmentID.ToString() + ") and Author(" + x.AutherID.ToString() + ") has a group(" + y.GroupID.ToString() + ") with a default site(" + y.DefaultSite.SiteID + "), which the Author does not have access to.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Request shape listing the site, patient, referral and document ids to look up.
        /// </summary>
        [Serializable]
        public class GetImagesForAdvImageViewerClassRequest
        {
            private List<int> _SiteIDs;
            private List<int> _PatientIDs;
            private List<int> _ReferralIDs;
            private List<int> _DocumentIDs;

            public List<int> SiteIDs { get => _SiteIDs; set => _SiteIDs = value; }
            public List<int> PatientIDs { get => _PatientIDs; set => _PatientIDs = value; }
            public List<int> ReferralIDs { get => _ReferralIDs; set => _ReferralIDs = value; }
            public List<int> DocumentIDs { get => _DocumentIDs; set => _DocumentIDs = value; }
        }

        [Serializable]
        public class GetImagesForAdvImageViewerClassResponse
        {
            private int _docId;
            private string _tooltip;
            private string _urlSuffix;
            private string[] _metadata;
            private int _patientId;
            private string _toolstate;

            public int docId { get => _docId; set => _docId = value; }
            public string tooltip { get => _tooltip; set => _tooltip = value; }
            public string urlSuffix { get => _urlSuffix; set => _urlSuffix = value; }
            public string[] metadata { get => _metadata; set => _metadata = value; }
            public int patientId { get => _patientId; set => _patientId = value; }
            public string toolstate { get => _toolstate; set => _toolstate = value; }
        }

        /// <summary>
        /// Returns a new empty list whatever the request holds.
        /// </summary>
        public List<GetImagesForAdvImageViewerClassResponse> GetImagesForAdvImageViewer(GetImagesForAdvImageViewerClassRequest request)
        {
            return new List<GetImagesForAdvImageViewerClassResponse>();
        }

        /// <summary>
        /// Reads credentials from the bus, copies them field by field into an APIInfo and
        /// constructs a DravoFen.ZoomAPI client from it.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            var zCredSoapUser = SecondOpinionBus.Instance.GetZoomCredentials();

            var apiInfo = new DravoFen.ZoomAPI.APIInfo();
            apiInfo.apiKey = zCredSoapUser.apiKey;
            apiInfo.apiSecret = zCredSoapUser.apiSecret;
            apiInfo.apiSite = zCredSoapUser.apiSite;
            apiInfo.HostUserId = zCredSoapUser.HostUserId;

            var zoomAPI = new DravoFen.ZoomAPI(apiInfo);

            var domain = @"clinic.example";

            Int32 sourceSiteID = 10;
        }
        /// <summary>
        /// Deletes each listed site and everything that depends on it, and logs every removal to
        /// txtOutput. SaveChanges runs after each step, so work finished before a failure stays
        /// saved.
        /// </summary>
        private void btnDeleteSite_Click(object sender, EventArgs e)
        {
            using (var presUOW = new UnitOfWorkScope())
            {
                // The names of the sites to delete are fixed in code, and each name is processed
                // in turn.
                var urNames = new List<string>(){
                    "Moncton City"
                };

                try
                {
                    foreach (var s in urNames)
                    {
                        // Only the first site with this exact name is handled; any other site with
                        // the same name is left untouched.
                        var deleteSite = presUOW.DbContext.Sites.Where(x => x.Name == s).FirstOrDefault();

                        if (deleteSite == null)
                        {
                            txtOutput.AppendText("Site not found." + Environment.NewLine);
                        }

                        if (deleteSite != null)
                        {
                            // get the users of the site.
                            var users = deleteSite.Users.Where(x => x.Sites.Count == 1).ToList();
                            var usersWithOtherSites = deleteSite.Users.Where(x => x.Sites.Count > 1).ToList();

                            // Both user lists are built before any change, because removing the
                            // site from a user changes that user's Sites.Count and the site's
                            // Users.
                            var shouldNotBeDeleted = usersWithOtherSites.Select(x => x.UserID).ToList();
                            foreach (var x in shouldNotBeDeleted)
                            {
                                var y = presUOW.DbContext.Users.Where(z => z.UserID == x).FirstOrDefault();
                                txtOutput.AppendText("Removing site from UserID: " + y.UserID.ToString() + Environment.NewLine);
                                // Users who belong to other sites only lose this site, and the
                                // change is saved one user at a time.
                                y.Sites.Remove(deleteSite);
                                presUOW.DbContext.SaveChanges();
                            }

                            // remove all the users of the site except for those with other sites.
                            var Ids = users.Select(x => x.UserID).ToList();
                            // For each user whose only site is this one, dependent rows are
                            // removed before the user row, then saved once per user.
                            foreach (var x in Ids)
                            {
                                var y = presUOW.DbContext.Users.Where(z => z.UserID == x).FirstOrDefault();
                                // Only the first doctor row and the first RstDevice row linked to
                                // the user are removed.
                                var doc = presUOW.DbContext.Doctors.Where(z => z.User.UserID == x).FirstOrDefault();
                                if (doc != null)
                                {
                                    txtOutput.AppendText("Removing DoctorID: " + doc.DoctorID.ToString() + Environment.NewLine);
                                    presUOW.DbContext.Remove(doc);
                                }

                                var rstDev = presUOW.DbContext.RstDevices.Where(z => z.AuthorizedUser.UserID == x).FirstOrDefault();
                                if (rstDev != null)
                                {
                                    txtOutput.AppendText("Removing RstDeviceID: " + rstDev.RstDeviceID.ToString() + Environment.NewLine);
                                    presUOW.DbContext.Remove(rstDev);
                                }

                                // The collections are copied with ToList and ids are gathered
                                // before removal, so the loops never enumerate a collection that
                                // removal may change.
                                var userScheduleAvail = y.ScheduleAvailabilities.ToList();
                                var userScheduleAvailIDs = userScheduleAvail.Select(z => z.ScheduleAvailabilityID).ToList();
                                foreach (var a in userScheduleAvailIDs)
                                {
                                    var schedAv = userScheduleAvail.Where(z => z.ScheduleAvailabilityID == a).FirstOrDefault();
                                    txtOutput.AppendText("Removing ScheduleAvailabilityID: " + schedAv.ScheduleAvailabilityID.ToString() + Environment.NewLine);
                                    presUOW.DbContext.Remove(schedAv);
                                }

                                var userScheduleAppt = y.ScheduleAppointments.ToList();
                                var userScheduleApptIDs = userScheduleAppt.Select(z => z.ScheduleAppointmentID).ToList();
                                foreach (var a in userScheduleApptIDs)
                                {
                                    // Meetings that reference an appointment are removed before
                                    // the appointment itself.
                                    var vMeet = presUOW.DbContext.VMeetings.Where(z => z.SchedAppt.ScheduleAppointmentID == a).ToList();
                                    var vMeetIDs = vMeet.Select(z => z.VMeetingID).ToList();
                                    foreach (var b in vMeetIDs)
                                    {
                                        var vmeetVal = vMeet.Where(z => z.VMeetingID == b).FirstOrDefault();
                                        txtOutput.AppendText("Removing VMeetingID: " + vmeetVal.VMeetingID.ToString() + Environment.NewLine);
                                        presUOW.DbContext.Remove(vmeetVal);
                                    }

                                    var schedApptVal = userScheduleAppt.Where(z => z.ScheduleAppointmentID == a).FirstOrDefault();
                                    txtOutput.AppendText("Removing ScheduleAppointmentID: " + schedApptVal.ScheduleAppointmentID.ToString() + Environment.NewLine);
                                    presUOW.DbContext.Remove(schedApptVal);
                                }

                                var add = y.Addresses.ToList();
                                var addIDs = add.Select(z => z.AddressID).ToList();
                                foreach (var a in addIDs)
                                {
                                    var addVal = add.Where(z => z.AddressID == a).FirstOrDefault();
                                    txtOutput.AppendText("Removing AddressID: " + addVal.AddressID.ToString() + Environment.NewLine);
                                    presUOW.DbContext.Remove(addVal);
                                }

                                var phon = y.PhoneNumbers.ToList();
                                var phonIDs = phon.Select(z => z.PhoneNumberID).ToList();
                                foreach (var a in phonIDs)
                                {
                                    var phonVal = phon.Where(z => z.PhoneNumberID == a).FirstOrDefault();
                                    txtOutput.AppendText("Removing PhoneNumberID: " + phonVal.PhoneNumberID.ToString() + Environment.NewLine);
                                    presUOW.DbContext.Remove(phonVal);
                                }

                                txtOutput.AppendText("Removing UserID: " + y.UserID.ToString() + Environment.NewLine);
                                presUOW.DbContext.Remove(y);
                                presUOW.DbContext.SaveChanges();
                            }

                            // delete the groups, schedule appointments and vmeetings of the site.
                            var grps = presUOW.DbContext.Groups.Where(x => x.DefaultSite.SiteID == deleteSite.SiteID).ToList();
                            // Groups whose default site is the one being deleted are removed and
                            // saved one by one.
                            var grpIDs = grps.Select(y => y.GroupID).ToList();
                            foreach (var a in grpIDs)
                            {
                                var grpVal = grps.Where(z => z.GroupID == a).FirstOrDefault();
                                txtOutput.AppendText("Removing GroupID: " + grpVal.GroupID.ToString() + Environment.NewLine);
                                presUOW.DbContext.Remove(grpVal);
                                presUOW.DbContext.SaveChanges();
                            }

                            // Covers appointments linked directly to the site, including ones by
                            // authors who still exist; appointments of users deleted above are
                            // already gone.
                            var siteScheduleAppt = presUOW.DbContext.ScheduleAppointments.Where(x => x.Site != null && x.Site.SiteID == deleteSite.SiteID).ToList();

                            foreach (var x in siteScheduleAppt)
                            {
                                // Every meeting of each site appointment is removed before the
                                // appointment.
                                var meets = presUOW.DbContext.VMeetings.Where(y => y.SchedAppt.ScheduleAppointmentID == x.ScheduleAppointmentID).ToList();
                                foreach (var a in meets)
                                {
                                    txtOutput.AppendText("Removing VMeetingID: " + a.VMeetingID.ToString() + Environment.NewLine);
                                    presUOW.DbContext.Remove(a);
                                    presUOW.DbContext.SaveChanges();
                                }

                                txtOutput.AppendText("Removing ScheduleAppointmentID: " + x.ScheduleAppointmentID.ToString() + Environment.NewLine);
                                presUOW.DbContext.Remove(x);
                                presUOW.DbContext.SaveChanges();
                            }

                            txtOutput.AppendText("Removing SiteID: " + deleteSite.SiteID.ToString() + Environment.NewLine);
                            // The site is removed last, after every row found above that
                            // references it.
                            presUOW.DbContext.Remove(deleteSite);

                            presUOW.DbContext.SaveChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Writes the top message, then walks the InnerException chain and writes each
                    // message. Steps saved before the exception stay in the database.
                    txtOutput.AppendText("Error: " + Environment.NewLine);
                    txtOutput.AppendText(ex.Message + Environment.NewLine);
                    var ex1 = ex.InnerException;
                    while (ex1 != null)
                    {
                        txtOutput.AppendText("InnerException: " + Environment.NewLine);
                        txtOutput.AppendText(ex1.Message);
                        ex1 = ex1.InnerException;
                    }
                }
            }
        }
    }
}
