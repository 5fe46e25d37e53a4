/*
 * Finishes a ClockwiseMD booking by giving the appointment a local video-visit link. The page logs
 * every query-string pair, reads the reserved-at info and hospital name, resolves the hospital id,
 * and polls for the new appointment id. It then loads the appointment and saves a VMH record keyed
 * "cwtm" plus that id. Next it points the appointment's meeting_url extra field at this site's
 * vmh.aspx and sends the update back. Only when that update succeeds does it redirect to
 * ClockwiseMD's confirmation page; a failure at any step ends the request without a redirect.
 */
using System;
using System.Linq;
using System.Web.UI;
using log4net;
using static SecondOpinion.integrations.ClockwiseMD.ClockwiseMD;

namespace MiteRen.integrations.ClockwiseMD
{
    public partial class confirmationRedirect : Page
    {
        private ILog _Log = MiteRenBus.Instance.Log;

        /// <summary>
        /// Sleeps before each lookup, so timeoutSeconds is also the attempt count: with 10, at most
        /// 10 calls and about 10 seconds of blocking. It returns "" if nothing is found, and 0
        /// makes no call at all.
        /// </summary>
        private string TryGetAppointmentId(API cwAPI, int timeoutSeconds, string hospitalId, QueryStringHandler.ReservedAtInfo reservedAtInfo)
        {
            string appointmentId = "";
            for (int attempt = 0; string.IsNullOrEmpty(appointmentId) && attempt < timeoutSeconds; attempt++)
            {
                System.Threading.Thread.Sleep(1000);

                appointmentId = cwAPI.GetAppointmentId(hospitalId, reservedAtInfo);
            }

            return appointmentId;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            foreach (var key in Request.QueryString.AllKeys)
            {
                try
                {
                    _Log.Info("Key: " + key + " Value: " + Request.QueryString[key]);
                }
                catch (Exception err10)
                {
                    // Walks the InnerException chain so each nested message gets its own log line.
                    Exception loopException10 = err10;
                    while (loopException10 != null)
                    {
                        _Log.Info("ClockwiseMD: " + loopException10.Message);
                        loopException10 = loopException10.InnerException;
                    }
                }
            }

            var reservedAtInfo = QueryStringHandler.GetReservedAtQueryString(Request);

            if (reservedAtInfo != null)
            {
                var hospitalName = QueryStringHandler.GetHospitalNameQueryString(Request, _Log);

                if (!string.IsNullOrEmpty(hospitalName))
                {
                    var cwAPI = new API();
                    var hospitalId = cwAPI.GetHospitalId(hospitalName, _Log);

                    if (!string.IsNullOrEmpty(hospitalId))
                    {
                        var appointmentId = TryGetAppointmentId(cwAPI, 10, hospitalId, reservedAtInfo);

                        if (!string.IsNullOrEmpty(appointmentId))
                        {
                            var appointment = cwAPI.GetAppointment(appointmentId);

                            if (appointment != null)
                            {
                                // Yields null when the appointment has no meeting_url entry; the
                                // VMH record below is still saved, but no update or redirect
                                // follows.
                                var meetingUrlExtraField = appointment.extra_fields.Where(x => x.key == "meeting_url").FirstOrDefault();

                                VMH encStorage = new VMH();
                                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                                {
                                    encStorage.CreatedDt = DateTime.Now;
                                    // The "cwtm" prefix plus the appointment id is the pmid value
                                    // in the link built below.
                                    encStorage.pMeetingID = "cwtm" + appointmentId;
                                    scope.DbContext.Add(encStorage);
                                    scope.DbContext.SaveChanges();
                                }

                                string virtMedUrl = Request.Url.GetLeftPart(UriPartial.Path).Replace("/integrations/ClockwiseMD/confirmationRedirect.aspx","/vmh.aspx?pmid=" + encStorage.pMeetingID);

                                if (meetingUrlExtraField != null)
                                    meetingUrlExtraField.value = virtMedUrl;

                                if (meetingUrlExtraField != null && cwAPI.UpdateAppointment(appointmentId, meetingUrlExtraField))
                                {
                                    //ClockwiseMD confirmation page
                                    var sCWConfirmationUrl = "https://www.clockwisemd.com/hospitals/" + hospitalId + "/appointments/" + appointmentId + "/confirmation";

                                    // Passing false lets the response finish normally instead of
                                    // aborting the thread.
                                    Response.Redirect(sCWConfirmationUrl, false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
