/*
 * Lists, as postback links, the children of a parent object whose type and id the control keeps in
 * view state, plus links to create documents of the types allowed under that parent.
 * LoadObjects(type, id) stores the parent and builds the links. On each later postback, OnLoad
 * rebuilds the same links from the stored parent, so the clicked LinkButton exists again when its
 * Command event fires. Link_Command decodes the command argument: a new link raises NewDocument,
 * and an open link raises NavigatingObject and then OpenObject. The child rows are read inside a
 * UnitOfWorkScope while the links are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    /// <summary>
    /// The review workspace's list of the objects under one parent (Root: the user's sites; a
    /// site: its patients; a patient: its referrals and documents; a referral: its documents),
    /// each a link that raises OpenObject, and one link per document type that can be added there
    /// (NewDocument).
    /// </summary>
    public class ReviewObjectList : SOBaseUserControl
    {
        public delegate void NavigatingObjectEventHandler(object sender, ObjectClickedEventArgs e);
        public delegate void OpenObjectEventHandler(object sender, ObjectClickedEventArgs e);
        public delegate void NewDocumentEventHandler(object sender, NewDocumentEventArgs e);

        /// <summary>
        /// NavigatingObject fires before OpenObject for the same click, with the same args object.
        /// </summary>
        public event NavigatingObjectEventHandler NavigatingObject;
        public event OpenObjectEventHandler OpenObject;
        public event NewDocumentEventHandler NewDocument;

        public class ObjectClickedEventArgs : EventArgs
        {
            public IDType ObjectIDType { get; set; }
            public int ObjectID { get; set; }
        }

        public class NewDocumentEventArgs : EventArgs
        {
            public DocumentType DocumentType { get; set; }
        }

        public int ParentID
        {
            // Before the first LoadObjects call, the parent defaults to id 0 under Root.
            get { return ViewState["ParentID"] == null ? 0 : (int)ViewState["ParentID"]; }
            private set { ViewState["ParentID"] = value; }
        }

        public IDType ParentIDType
        {
            get { return ViewState["ParentIDType"] == null ? IDType.Root : (IDType)ViewState["ParentIDType"]; }
            private set { ViewState["ParentIDType"] = value; }
        }

        /// <summary>
        /// Storing the parent before rebuilding lets the next postback recreate exactly these links
        /// from view state.
        /// </summary>
        public void LoadObjects(IDType parentIDType, int parentID)
        {
            ParentIDType = parentIDType;
            ParentID = parentID;
            LoadObjects();
        }

        /// <summary>
        /// Rebuilds the links from the database (links are rebuilt on every load, so their clicks
        /// reach the handlers).
        /// </summary>
        public void LoadObjects()
        {
            // Clearing first keeps out links from a previous parent. Link IDs come from the
            // control count, so the first link is lnk0 and its br makes the next lnk2. A rebuild
            // gives the same IDs only if the children come back in the same order.
            Controls.Clear();
            using (new UnitOfWorkScope())
            {
                foreach (var item in GetChildren())
                    AddLink(item.Item2, "open:" + item.Item1 + ":" + item.Item3);
                string parentType = ParentIDType.ToString();
                // A New link appears only for types whose ParentIDType text equals this parent's
                // enum name and whose view control is a .ascx user control.
                foreach (DocumentType dt in BasePage.Bus.GetDocumentTypes().Where(d => d.ParentIDType == parentType && d.ViewControlName != null && d.ViewControlName.EndsWith(".ascx")))
                    AddLink("New " + dt.Name, "new:" + dt.DocumentTypeID);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // On a first request the list stays empty until LoadObjects(type, id) is called.
            if (IsPostBack)
                LoadObjects();
        }

        private IEnumerable<Tuple<IDType, string, int>> GetChildren()
        {
            var bus = BasePage.Bus;
            switch (ParentIDType)
            {
                case IDType.Root:
                    return BasePage.CurrentUserAvailableSites.Select(s => Tuple.Create(IDType.Site, s.Name, s.SiteID)).ToList();
                case IDType.Site:
                    // Patients are filtered for the current user by UserHasAccessToPatient. Each
                    // label reads first name, last name and the visible id in parentheses.
                    return bus.Dal.GetSiteBySiteID(ParentID).Patients.Where(p => bus.UserHasAccessToPatient(BasePage.CurrentUser, p))
                        .Select(p => Tuple.Create(IDType.Patient, p.FirstName + " " + p.LastName + " (" + p.VisibleID + ")", p.PatientID)).ToList();
                case IDType.Patient:
                    Patient patient = bus.Dal.GetPatientByPatientID(ParentID);
                    // Referrals come first, then only the patient's documents not tied to a
                    // referral, so a referral's documents appear under that referral instead. A
                    // referral with no Summary shows its creation date in short date format.
                    return patient.Referrals.Select(r => Tuple.Create(IDType.Referral, r.Summary ?? r.CreatedDt.ToString("d"), r.ReferralID))
                        .Concat(patient.Documents.Where(d => d.Referral == null).Select(d => Tuple.Create(IDType.Document, d.FileName ?? d.DocumentType.Name, d.DocumentID))).ToList();
                case IDType.Referral:
                    // Documents are labelled by file name, or by their type's name when there is
                    // none.
                    return bus.Dal.GetReferralByReferralID(ParentID).Documents
                        .Select(d => Tuple.Create(IDType.Document, d.FileName ?? d.DocumentType.Name, d.DocumentID)).ToList();
                default:
                    // Any other parent type, such as Document, lists no children, so only New
                    // links can appear under it.
                    return new List<Tuple<IDType, string, int>>();
            }
        }

        private void AddLink(string text, string argument)
        {
            LinkButton link = new LinkButton();
            link.ID = "lnk" + Controls.Count;
            // Names are HTML-encoded before becoming the link's text, so a name such as A<B is
            // shown literally.
            link.Text = System.Web.HttpUtility.HtmlEncode(text);
            link.CommandArgument = argument;
            // The handler is attached on every rebuild. A link created without it would post back
            // without reaching Link_Command.
            link.Command += Link_Command;
            Controls.Add(link);
            Controls.Add(new System.Web.UI.LiteralControl("<br />"));
        }

        private void Link_Command(object sender, CommandEventArgs e)
        {
            string[] parts = e.CommandArgument.ToString().Split(':');
            // A new argument has two parts, new:{DocumentTypeID}. Anything else is read as the
            // three-part open form.
            if (parts[0] == "new")
            {
                int documentTypeID = int.Parse(parts[1]);
                // First throws if the type has left GetDocumentTypes between rendering and the
                // postback.
                DocumentType dt = BasePage.Bus.GetDocumentTypes().First(d => d.DocumentTypeID == documentTypeID);
                if (NewDocument != null)
                    NewDocument(this, new NewDocumentEventArgs { DocumentType = dt });
                return;
            }
            // parts[1] is the IDType name and parts[2] the id, so open:Referral:7 gives Referral
            // and 7.
            var args = new ObjectClickedEventArgs { ObjectIDType = (IDType)Enum.Parse(typeof(IDType), parts[1]), ObjectID = int.Parse(parts[2]) };
            if (NavigatingObject != null)
                NavigatingObject(this, args);
            if (OpenObject != null)
                OpenObject(this, args);
        }
    }
}
