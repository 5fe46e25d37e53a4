using System.Linq;

namespace SecondOpinion.Dashboard
{
    /// <summary>
    /// Dashboard tab "tabSIHClaimed": the shares the user has claimed, newest first.
    /// </summary>
    public class SIHaveClaimed : SIHaveCreated
    {
        protected override IQueryable<Share> MyShares(UnitOfWorkScope unitOfWork, int userID)
        {
            return unitOfWork.DbContext.Shares.Where(s => s.Users.Any(u => u.UserID == userID));
        }
    }
}
