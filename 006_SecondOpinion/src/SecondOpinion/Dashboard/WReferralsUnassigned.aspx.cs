namespace SecondOpinion.Dashboard
{
    /// <summary>
    /// Dashboard tab "tabUR": ready, open, private referrals with no doctor assigned, of the
    /// dashboard's sites (for a restricted specialist only those of their specialties), that the
    /// user has not completed a consultation on; the filter of ws utility.ReferralCompleteSignalR / SignalRHelper.
    /// </summary>
    public class WReferralsUnassigned : WReferralsAssignedToPublic
    {
        protected override bool ListsPublic { get { return false; } }
    }
}
