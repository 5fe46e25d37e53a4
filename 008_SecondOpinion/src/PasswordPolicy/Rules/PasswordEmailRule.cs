/*
 * Fails a password that equals the email address, ignoring case under the invariant culture. It
 * passes when the email is null or empty, or when RuleBypasses lets an empty password through.
 */
using System;

namespace SecondOpinion.PasswordPolicy.Rules {
  public static class PasswordEmailRule {
    public static EvaluationResult Evaluate(bool allowEmptyPasswordBypass, SanitizedInput password, SanitizedInput emailAddress) {
      var result = new EvaluationResult(true, "");

      if (!string.IsNullOrEmpty(emailAddress.Value)) {
        if (!RuleBypasses.ShouldBypassRule(allowEmptyPasswordBypass, password)) {
          // Compares whole strings only, so a password that merely contains the email still
          // passes.
          if (password.Value.Equals(emailAddress.Value, StringComparison.InvariantCultureIgnoreCase)) {
            result.IsSuccess = false;
            result.Message = GetRequirementString();
            return result;
          }
        }
      }

      return result;
    }

    public static string GetRequirementString() {
      return Resources.TryGetResourceString("PasswordEmailRule", "The Password cannot be the same as your email address.");
    }
  }
}
