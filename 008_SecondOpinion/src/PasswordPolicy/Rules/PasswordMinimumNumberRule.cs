/*
 * Fails a password with fewer numeric characters than required, unless RuleBypasses allows an
 * empty password through. The message comes from a resource string with an English fallback.
 */
using System.Linq;

namespace SecondOpinion.PasswordPolicy.Rules {
  public static class PasswordMinimumNumberRule {
    public static EvaluationResult Evaluate(bool allowEmptyPasswordBypass, SanitizedInput password, int minimumNumberChars) {
      var result = new EvaluationResult(true, "");
      if (!RuleBypasses.ShouldBypassRule(allowEmptyPasswordBypass, password)) {
        // char.IsNumber accepts any Unicode number, including digits from other scripts and
        // characters such as '½'.
        if (password.Value.Count(x => char.IsNumber(x)) < minimumNumberChars) {
          result.IsSuccess = false;
          result.Message = GetRequirementString(minimumNumberChars);
          return result;
        }
      }

      return result;
    }

    public static string GetRequirementString(int minimumNumberChars) {
      return string.Format(Resources.TryGetResourceString("PasswordMinimumNumberRule", "The Password must contain at least {0} number(s)."), minimumNumberChars);
    }
  }
}
