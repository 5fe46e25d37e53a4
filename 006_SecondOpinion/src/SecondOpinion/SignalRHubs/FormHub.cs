/*
 * Relays checkbox changes on referrals and consultations to connected browsers through SignalR.
 * Each hub method forwards the id and checked state to a client-side handler of the same name,
 * either to every connection or to every connection except the caller.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;

namespace SecondOpinion.SignalRHubs
{
    [HubName("FormHub")]
    public class FormHub : Hub
    {
        [HubMethodName("UpdateReferralReady")]
        public void UpdateReferralReady(string referralId, bool isChecked, bool onlyOthers)
        {
            // With onlyOthers set, the calling browser is left out, which suits a caller that has
            // already updated its own view.
            if (onlyOthers)
                this.Clients.Others.UpdateReferralReady(referralId, isChecked);
            else
                this.Clients.All.UpdateReferralReady(referralId, isChecked);
        }

        [HubMethodName("UpdateReferralClosed")]
        public void UpdateReferralClosed(string referralId, bool isChecked, bool onlyOthers)
        {
            if (onlyOthers)
                this.Clients.Others.UpdateReferralClosed(referralId, isChecked);
            else
                this.Clients.All.UpdateReferralClosed(referralId, isChecked);
        }

        [HubMethodName("UpdateConsultationComplete")]
        public void UpdateConsultationComplete(string consultationId, bool isChecked, bool onlyOthers)
        {
            if (onlyOthers)
                this.Clients.Others.UpdateConsultationComplete(consultationId, isChecked);
            else
                this.Clients.All.UpdateConsultationComplete(consultationId, isChecked);
        }
    }
}
