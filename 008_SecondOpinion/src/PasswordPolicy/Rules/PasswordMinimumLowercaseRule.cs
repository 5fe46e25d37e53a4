/*
 * Fails a password with fewer lowercase characters than required, unless RuleBypasses allows an
 * empty password through. The message comes from a resource string with an English fallback.
 */
using System.Linq;

namespace SecondOpinion.PasswordPolicy.Rules {
  public static class PasswordMinimumLowercaseRule {
    public static EvaluationResult Evaluate(bool allowEmptyPasswordBypass, SanitizedInput password, int minimumLowercaseChars) {
      var result = new EvaluationResult(true, "");
      if (!RuleBypasses.ShouldBypassRule(allowEmptyPasswordBypass, password)) {
        // char.IsLower counts any Unicode lowercase letter. For example, "Abc1" has 2, so it
        // passes a minimum of 1 and fails a minimum of 3.
        if (password.Value.Count(x => char.IsLower(x)) < minimumLowercaseChars) {
          result.IsSuccess = false;
          result.Message = GetRequirementString(minimumLowercaseChars);
          return result;
        }
      }

      return result;
    }

    public static string GetRequirementString(int minimumLowercaseChars) {
      return string.Format(Resources.TryGetResourceString("PasswordMinimumLowercaseRule", "The Password must contain at least {0} lowercase character(s)."), minimumLowercaseChars);
    }
  }
}
