/*
 * Applies the lightest policy: a 6-character minimum, and the password must not equal the email
 * address. Each check stops at the first failure, and the requirement list mirrors the two rules.
 */
using System.Collections.Generic;
using SecondOpinion.PasswordPolicy.Rules;

namespace SecondOpinion.PasswordPolicy.Strategies {
  public class DefaultStrategy : IPolicyStrategy {
    private int passwordMinimumLength = 6;

    public DefaultStrategy() { }

    public override EvaluationResult EvaluateRules(PasswordPolicyInputs ppi) {
      var result = new EvaluationResult(true, "");
      result = PasswordMinimumLengthRule.Evaluate(ppi.AllowEmptyPasswordBypass, ppi.Password, this.passwordMinimumLength);
      if (!result.IsSuccess)
        return result;

      // Reached only after the length check passes, so a short password that equals the email
      // reports the length message.
      result = PasswordEmailRule.Evaluate(ppi.AllowEmptyPasswordBypass, ppi.Password, ppi.EmailAddress);
      if (!result.IsSuccess)
        return result;

      return result;
    }

    public override List<string> GetRequirements() {
      return new List<string> {
        PasswordMinimumLengthRule.GetRequirementString(this.passwordMinimumLength),
        PasswordEmailRule.GetRequirementString()
      };
    }
  }
}
