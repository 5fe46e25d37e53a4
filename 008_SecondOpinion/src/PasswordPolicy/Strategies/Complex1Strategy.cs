/*
 * Applies a fixed policy of a 14-character minimum plus at least one uppercase letter, lowercase
 * letter, symbol and number. It runs the rule classes in sequence and stops at the first failure.
 * GetRequirements lists the same five rules with the same limits.
 */
using System.Collections.Generic;
using SecondOpinion.PasswordPolicy.Rules;

namespace SecondOpinion.PasswordPolicy.Strategies {
  public class Complex1Strategy : IPolicyStrategy {
    /// <summary>
    /// These limits are shared by EvaluateRules and GetRequirements, so a change here updates both
    /// the check and the listed requirements.
    /// </summary>
    private int passwordMinimumLength = 14;
    private int passwordMinimumUppercase = 1;
    private int passwordMinimumLowercase = 1;
    private int passwordMinimumSymbol = 1;
    private int passwordMinimumNumber = 1;

    public Complex1Strategy() {

    }

    /// <summary>
    /// Rules run in this order and the first failure is returned, so the user sees one message at a
    /// time. For example, the 10-character "Abcdefgh1!" fails on length before any other rule. This
    /// strategy does not run PasswordEmailRule.
    /// </summary>
    public override EvaluationResult EvaluateRules(PasswordPolicyInputs ppi) {
      var result = new EvaluationResult(true, "");
      result = PasswordMinimumLengthRule.Evaluate(ppi.AllowEmptyPasswordBypass, ppi.Password, this.passwordMinimumLength);
      if (!result.IsSuccess)
        return result;

      result = PasswordMinimumUppercaseRule.Evaluate(ppi.AllowEmptyPasswordBypass, ppi.Password, this.passwordMinimumUppercase);
      if (!result.IsSuccess)
        return result;

      result = PasswordMinimumLowercaseRule.Evaluate(ppi.AllowEmptyPasswordBypass, ppi.Password, this.passwordMinimumLowercase);
      if (!result.IsSuccess)
        return result;

      result = PasswordMinimumSymbolRule.Evaluate(ppi.AllowEmptyPasswordBypass, ppi.Password, this.passwordMinimumSymbol);
      if (!result.IsSuccess)
        return result;

      result = PasswordMinimumNumberRule.Evaluate(ppi.AllowEmptyPasswordBypass, ppi.Password, this.passwordMinimumNumber);
      if (!result.IsSuccess)
        return result;

      return result;
    }

    /// <summary>
    /// Builds one formatted message per rule, in the same order that EvaluateRules checks them.
    /// </summary>
    public override List<string> GetRequirements() {
      return new List<string> {
        PasswordMinimumLengthRule.GetRequirementString(this.passwordMinimumLength),
        PasswordMinimumUppercaseRule.GetRequirementString(this.passwordMinimumUppercase),
        PasswordMinimumLowercaseRule.GetRequirementString(this.passwordMinimumLowercase),
        PasswordMinimumSymbolRule.GetRequirementString(this.passwordMinimumSymbol),
        PasswordMinimumNumberRule.GetRequirementString(this.passwordMinimumNumber)
      };
    }
  }
}
