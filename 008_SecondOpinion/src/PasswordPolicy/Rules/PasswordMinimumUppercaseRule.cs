/*
 * Fails a password with fewer uppercase characters than required, unless RuleBypasses allows an
 * empty password through. The message comes from a resource string with an English fallback.
 */
using System.Linq;

namespace SecondOpinion.PasswordPolicy.Rules {
  public static class PasswordMinimumUppercaseRule {
    public static EvaluationResult Evaluate(bool allowEmptyPasswordBypass, SanitizedInput password, int minimumUppercaseChars) {
      var result = new EvaluationResult(true, "");
      if (!RuleBypasses.ShouldBypassRule(allowEmptyPasswordBypass, password)) {
        // char.IsUpper counts any Unicode uppercase letter. For example, "ABc" has 2, so it passes
        // a minimum of 1 and fails a minimum of 3.
        if (password.Value.Count(x => char.IsUpper(x)) < minimumUppercaseChars) {
          result.IsSuccess = false;
          result.Message = GetRequirementString(minimumUppercaseChars);
          return result;
        }
      }

      return result;
    }

    public static string GetRequirementString(int minimumUppercaseChars) {
      return string.Format(Resources.TryGetResourceString("PasswordMinimumUppercaseRule", "The Password must contain at least {0} uppercase character(s)."), minimumUppercaseChars);
    }
  }
}
