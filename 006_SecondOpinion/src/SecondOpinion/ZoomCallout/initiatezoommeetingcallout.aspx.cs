using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.ZoomCallout
{
    /// <summary>
    /// The page of the e-mailed Zoom callout link: the token is the S3DS-encrypted id of the
    /// virtual meeting; the meeting's scheduled callout (its appointment's ZCallout) is handed to
    /// the CalloutDispatcher, as the web methods GetScheduledZoomCallout and TryZoomCallout do.
    /// </summary>
    public partial class initiatezoommeetingcallout : SOBasePage
    {
        protected Label lblMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            string meetingID = new S3DSEncDec.S3DS().DecryptData(Request.QueryString["token"] ?? "");

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                VMeeting meeting = scope.DbContext.VMeetings.Where(x => x.id == meetingID).FirstOrDefault();
                string zCallout = (meeting == null || meeting.SchedAppt == null) ? "" : meeting.SchedAppt.ZCallout;

                if (meeting == null)
                {
                    lblMessage.Text = "The meeting of this link was not found.";
                }
                else if (String.IsNullOrEmpty(zCallout))
                {
                    lblMessage.Text = "No Zoom callout is scheduled for this meeting.";
                }
                else
                {
                    CalloutDispatcher.TryCallout(meeting.id, zCallout);
                    lblMessage.Text = "The Zoom callout to " + HttpUtility.HtmlEncode(zCallout) + " has been initiated.";
                }
            }
        }
    }
}
