/*
 * Renders the current comments of one patient, referral or document as an HTML-encoded list inside
 * a Literal added to the control. DisplayComments stores the target's ID and kind in ViewState, so
 * RefreshComments can rebuild the list on a later postback without the caller passing them again.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    /// <summary>
    /// Shows the current comments on a patient, referral or document.
    /// </summary>
    public class CommentBlockControl : SOBaseUserControl
    {
        private readonly Literal _Comments = new Literal();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Controls.Add(_Comments);
        }

        private int ObjectID
        {
            // Reads 0 until DisplayComments has stored an ID.
            get { return ViewState["ObjectID"] == null ? 0 : (int)ViewState["ObjectID"]; }
            set { ViewState["ObjectID"] = value; }
        }

        private IDType ObjectIDType
        {
            // With no stored type it falls back to Root, which matches no comments.
            get { return ViewState["ObjectIDType"] == null ? IDType.Root : (IDType)ViewState["ObjectIDType"]; }
            set { ViewState["ObjectIDType"] = value; }
        }

        public void DisplayComments(Patient patient)
        {
            DisplayComments(patient.PatientID, IDType.Patient);
        }

        public void DisplayComments(Document document)
        {
            DisplayComments(document.DocumentID, IDType.Document);
        }

        public void DisplayComments(int objectID, IDType objectIDType)
        {
            ObjectID = objectID;
            ObjectIDType = objectIDType;
            RefreshComments();
        }

        public void RefreshComments()
        {
            int id = ObjectID;
            IDType type = ObjectIDType;
            StringBuilder html = new StringBuilder("<ul class=\"comments\">");
            using (var scope = new UnitOfWorkScope())
            {
                var comments = scope.DbContext.Comments.Where(c => c.IsCurrent);
                // Any type other than Patient, Referral or Document, including the Root default,
                // filters out every row, so the result is an empty list.
                if (type == IDType.Patient)
                    comments = comments.Where(c => c.Patient.PatientID == id);
                else if (type == IDType.Referral)
                    comments = comments.Where(c => c.Referral.ReferralID == id);
                else if (type == IDType.Document)
                    comments = comments.Where(c => c.Document.DocumentID == id);
                else
                    comments = comments.Where(c => false);
                // Comments are ordered oldest first. ToList runs the query before the scope is
                // disposed.
                foreach (Comment c in comments.OrderBy(c => c.CreatedDt).ToList())
                {
                    // Author name and content are HTML-encoded, and a missing author shows as an
                    // empty name. "g" gives the short date and time in the server's current
                    // culture.
                    html.Append("<li><span class=\"author\">")
                        .Append(HttpUtility.HtmlEncode(c.Author == null ? "" : c.Author.FirstName + " " + c.Author.LastName))
                        .Append("</span> <span class=\"date\">").Append(c.CreatedDt.ToString("g"))
                        .Append("</span><div>").Append(HttpUtility.HtmlEncode(c.Content)).Append("</div></li>");
                }
            }
            // The closing tag is appended even when nothing matched, so the markup stays balanced.
            _Comments.Text = html.Append("</ul>").ToString();
        }
    }
}
