/*
 * Decides which peer reviews a user may see or manage. Both predicates start from IsEligibleUser,
 * and HasManagementPrivileges adds a QA flag or one of two admin role strings on top of it.
 * GetAccessibleReviews builds a composable query over the unit of work's context, and
 * CanAccessReview narrows that query to one ID. CanManageReview runs its own site-only query that
 * ignores assignments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SecondOpinion
{
    public static class PeerReviewAccessPolicy
    {
        public static bool IsEligibleUser(User user)
        {
            // A user whose UserID is zero or negative is rejected even when the selection service
            // accepts them.
            return CommCenter.PeerReviewAssignmentSelectionService.IsEligibleUser(user)
                && user.UserID > 0;
        }

        public static bool HasManagementPrivileges(User user)
        {
            // Role strings are compared exactly and case-sensitively, so a value such as
            // 'ServiceAdmin' or a combined role list does not qualify.
            return IsEligibleUser(user)
                && (user.QAAttr || user.Roles == "serviceadmin" || user.Roles == "supersiteadmin");
        }

        public static IQueryable<PeerReview> GetAccessibleReviews(UnitOfWorkScope unitOfWork, User user)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork");
            ISecondOpinionDbContext context = unitOfWork.DbContext;

            if (!IsEligibleUser(user))
            {
                // An always-false filter gives callers an empty query they can still compose and
                // enumerate, rather than null.
                return context.PeerReviews.Where(review => false);
            }

            // Sites are reduced to a distinct in-memory list of IDs so the review filter below
            // only needs a Contains check.
            List<int> accessibleSiteIDs = (
                from site in SecondOpinionBus.Instance.GetUserAccessibleSites(user)
                select site.SiteID
            ).Distinct().ToList();

            // The ID and privilege flag are copied into locals so the expression below captures
            // plain values rather than the user object.
            int currentUserID = user.UserID;
            bool hasManagementPrivileges = HasManagementPrivileges(user);
            // These are the sites the user belongs to directly, read from the database; unlike
            // accessibleSiteIDs, they only match assignments addressed to a site.
            List<int> directSiteIDs = context.Users
                .Where(member => member.UserID == currentUserID)
                .SelectMany(member => member.Sites)
                .Select(site => site.SiteID)
                .Distinct()
                .ToList();

            // A review is visible if an active assignment names this user or one of their direct
            // sites, or if its site is accessible and the user is a manager or started it.
            // Example: non-manager user 7 with site 3 accessible sees a review on site 3 started
            // by user 9 only through such an assignment.
            return context.PeerReviews.Where(review =>
                review.Assignments.Any(assignment =>
                    assignment.IsActive
                    && (
                        (assignment.RecipientType == PeerReviewAssignmentRecipientTypes.User
                            && assignment.RecipientID == currentUserID)
                        || (assignment.RecipientType == PeerReviewAssignmentRecipientTypes.Site
                            && directSiteIDs.Contains(assignment.RecipientID))
                    )
                )
                || (accessibleSiteIDs.Contains(review.SiteID)
                    && (hasManagementPrivileges || review.StartedByUserID == currentUserID)));
        }

        public static bool CanAccessReview(UnitOfWorkScope unitOfWork, User user, int peerReviewID)
        {
            // This check runs first, so an ineligible user or a non-positive ID returns false
            // without querying the database.
            if (peerReviewID <= 0 || !IsEligibleUser(user)) return false;
            return GetAccessibleReviews(unitOfWork, user).Any(review => review.PeerReviewID == peerReviewID);
        }

        public static bool CanManageReview(UnitOfWorkScope unitOfWork, User user, int peerReviewID)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork");
            if (peerReviewID <= 0 || !HasManagementPrivileges(user)) return false;

            List<int> accessibleSiteIDs = (
                from site in SecondOpinionBus.Instance.GetUserAccessibleSites(user)
                select site.SiteID
            ).Distinct().ToList();
            // With no accessible sites no review can match, so the database query is skipped.
            if (accessibleSiteIDs.Count == 0) return false;

            // Management depends only on the review's site being accessible; assignments and who
            // started the review are not considered here.
            return unitOfWork.DbContext.PeerReviews
                .Any(review => review.PeerReviewID == peerReviewID && accessibleSiteIDs.Contains(review.SiteID));
        }
    }
}
