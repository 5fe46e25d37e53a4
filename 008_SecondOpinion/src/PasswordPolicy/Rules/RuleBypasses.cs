/*
 * Returns true only when the caller allows the bypass and the password is null or empty. Each rule
 * then passes without checking.
 */
namespace SecondOpinion.PasswordPolicy.Rules {
  public static class RuleBypasses {
    public static bool ShouldBypassRule(bool allowEmptyPasswordBypass, SanitizedInput password) {
      if(allowEmptyPasswordBypass) {
        if(string.IsNullOrEmpty(password.Value)) {
          return true;
        }
      }
      return false;
    }
  }
}
