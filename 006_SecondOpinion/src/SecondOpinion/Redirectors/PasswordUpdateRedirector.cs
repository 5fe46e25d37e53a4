/*
 * Decides after login whether a user must change their password and, if so, sends the browser
 * through sign-out to account recovery with a fresh reset token. TryRedirect runs the password
 * policy check first and the password age check only when the policy passes. The token is then
 * saved on a reloaded copy of the user before redirecting.
 */
using SecondOpinion.PasswordPolicy;
using System;
using System.Linq;
using System.Web.UI;
using System.Web;

namespace SecondOpinion.Redirectors
{
	public static class PasswordUpdateRedirector
	{
		/// <summary>
		/// True only when policy enforcement on login is enabled and the rules reject this password
		/// for this user name and email.
		/// </summary>
		public static bool PWUpdateRequiredForEnforcePasswordPolicyOnLogin(User user, string userPassword) {
			if (SecondOpinionBus.Instance.GetEnforcePasswordPolicyOnLogin()) {
				var result = SecondOpinionBus.Instance.PasswordPolicyHandler.EvaluatePolicyRules(false, userPassword, user.UserName, user.Email);
				if (!result.IsSuccess) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Patient users and the three site roles each use their own day limit, and zero or less
		/// turns the limit off. Other roles never expire. With no recorded reset date, today is
		/// saved and false returned. Otherwise a 90-day limit and a last reset 90 or more days ago
		/// gives true.
		/// </summary>
		public static bool PWUpdateRequiredForEnforcePasswordResetAfterXDays(User user) {
			if (user.Roles.Contains("patientuser")) {
				int PasswordAgingDays = SecondOpinionBus.Instance.GetEnforcePasswordResetForPatientUsersAfterXDays();
				if (PasswordAgingDays > 0) {
					if (user.PasswordResetLastDt == DateTime.MinValue) {
						using (var uows = new UnitOfWorkScope()) {
							user = uows.DbContext.Users.Where(u => u.UserID == user.UserID).FirstOrDefault();
							if (user != null) {
								user.PasswordResetLastDt = DateTime.Now;
								uows.DbContext.SaveChanges();
							}
						}
					}
					else if (user.PasswordResetLastDt.AddDays(PasswordAgingDays) <= DateTime.Now) {
						return true;
					}
				}
			}
			else if (user.Roles.Contains("siteadmin") || user.Roles.Contains("siteuser") || user.Roles.Contains("supersiteadmin")) {
				int PasswordAgingDays = SecondOpinionBus.Instance.GetEnforcePasswordResetForNonPatientUsersAfterXDays();
				if (PasswordAgingDays > 0) {
					if (user.PasswordResetLastDt == DateTime.MinValue) {
						using (var uows = new UnitOfWorkScope()) {
							user = uows.DbContext.Users.Where(u => u.UserID == user.UserID).FirstOrDefault();
							if (user != null) {
								user.PasswordResetLastDt = DateTime.Now;
								uows.DbContext.SaveChanges();
							}
						}
					}
					else if (user.PasswordResetLastDt.AddDays(PasswordAgingDays) <= DateTime.Now) {
						return true;
					}
				}
			}
			return false;
		}

		public static void TryRedirect(User user, Page page, string userPassword) {
			// Reason code passed to account recovery: 1 for a policy failure, 2 once the age check
			// has run. Logins without a password, service admin roles and autouser skip both
			// checks.
			string policyChanged = "1";
			bool pwUpdateRequiredForEnforcePasswordStrength = false;
            if (!string.IsNullOrEmpty(userPassword) && !user.Roles.ToLower().Contains("serviceadmin") && user.UserName != "autouser")
            {
				pwUpdateRequiredForEnforcePasswordStrength = PWUpdateRequiredForEnforcePasswordPolicyOnLogin(user, userPassword);
                if (!pwUpdateRequiredForEnforcePasswordStrength) {
					pwUpdateRequiredForEnforcePasswordStrength = PWUpdateRequiredForEnforcePasswordResetAfterXDays(user);
					policyChanged = "2";
				}
            }

            if (pwUpdateRequiredForEnforcePasswordStrength)
            {
                using (var uows = new UnitOfWorkScope()) {
					user = uows.DbContext.Users.Where(u => u.UserID == user.UserID).FirstOrDefault();
					if (user != null) {
						string resetToken = System.Guid.NewGuid().ToString("N");

						user.resetToken = resetToken;
						user.resetTokenCreatedDt = DateTime.Now;
						uows.DbContext.SaveChanges();

						page.Response.Redirect("/signout.aspx?returnurl=" + HttpUtility.UrlEncode("/accountrecovery.aspx?resetToken=" + resetToken + "&policychanged=" + policyChanged), true);
					}
                }
            }
        }
    }
}
