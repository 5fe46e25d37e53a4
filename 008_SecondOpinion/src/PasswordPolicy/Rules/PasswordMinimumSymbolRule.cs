/*
 * Fails a password with fewer symbol or punctuation characters than required, unless RuleBypasses
 * allows an empty password through. The message comes from a resource string with an English
 * fallback.
 */
using System.Linq;

namespace SecondOpinion.PasswordPolicy.Rules {
  public static class PasswordMinimumSymbolRule {
    public static EvaluationResult Evaluate(bool allowEmptyPasswordBypass, SanitizedInput password, int minimumSymbolChars) {
      var result = new EvaluationResult(true, "");
      if (!RuleBypasses.ShouldBypassRule(allowEmptyPasswordBypass, password)) {
        // Both categories count, so '$' and '+' (symbols) and '!' and '.' (punctuation) each add
        // one. For example, "a.b$" counts 2.
        if (password.Value.Count(x => char.IsSymbol(x) || char.IsPunctuation(x)) < minimumSymbolChars) {
          result.IsSuccess = false;
          result.Message = GetRequirementString(minimumSymbolChars);
          return result;
        }
      }

      return result;
    }

    public static string GetRequirementString(int minimumSymbolChars) {
      return string.Format(Resources.TryGetResourceString("PasswordMinimumSymbolRule", "The Password must contain at least {0} symbol(s)."), minimumSymbolChars);
    }
  }
}
