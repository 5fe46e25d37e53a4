/*
 * Fails a password shorter than minimumLength, unless RuleBypasses allows an empty password
 * through. The message comes from a resource string with an English fallback.
 */
namespace SecondOpinion.PasswordPolicy.Rules {
  public static class PasswordMinimumLengthRule {
    public static EvaluationResult Evaluate(bool allowEmptyPasswordBypass, SanitizedInput password, int minimumLength) {
      var result = new EvaluationResult(true, "");
      if (!RuleBypasses.ShouldBypassRule(allowEmptyPasswordBypass, password)) {
        // Length counts UTF-16 chars. With a minimum of 6, "abcde" fails and the message shows 6.
        if (password.Value.Length < minimumLength) {
          result.IsSuccess = false;
          result.Message = GetRequirementString(minimumLength);
          return result;
        }
      }

      return result;
    }

    public static string GetRequirementString(int minimumLength) {
      return string.Format(Resources.TryGetResourceString("PasswordMinimumLengthRule", "The Password must be at least {0} characters long."), minimumLength);
    }
  }
}
