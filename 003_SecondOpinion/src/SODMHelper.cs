/*
 * Reads a per-request peer-review flag, from the session when there is one or else from the
 * request's Items, and lets callers choose between two values based on it.
 */
using System.Web;

namespace SecondOpinion
{
    public static class SODMHelper
    {
        public enum Checks
        {
            UserHasPeerReviewAttr
        }

        /// <summary>
        /// A session that lacks the key gives false without checking Items; the cast throws if the
        /// stored value isn't a bool.
        /// </summary>
        public static bool UserHasPeerReviewAttr
        {
            get
            {
                if (HttpContext.Current != null)
                {
                    if (HttpContext.Current.Session != null)
                    {
                        if (HttpContext.Current.Session["UserHasPeerReviewAttr"] != null)
                        {
                            return (bool)HttpContext.Current.Session["UserHasPeerReviewAttr"];
                        }
                    }
                    else
                    {
                        if (HttpContext.Current.Items["UserHasPeerReviewAttr"] != null)
                        {
                            return (bool)HttpContext.Current.Items["UserHasPeerReviewAttr"];
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// For example, EvaluateCheck(Checks.UserHasPeerReviewAttr, "show", "hide") returns "show"
        /// only when the flag is true; an unknown check gives falseResponse.
        /// </summary>
        public static T EvaluateCheck<T>(Checks aCheck, T trueResponse, T falseResponse)
        {
            switch (aCheck)
            {
                case Checks.UserHasPeerReviewAttr:
                    if (UserHasPeerReviewAttr) { return trueResponse; }
                    break;
            }

            return falseResponse;
        }
    }
}
