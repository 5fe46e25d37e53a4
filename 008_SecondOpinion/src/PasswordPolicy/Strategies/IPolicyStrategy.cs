/*
 * Abstract base for the strategies: one method checks inputs, the other lists requirement
 * messages.
 */
using System.Collections.Generic;

namespace SecondOpinion.PasswordPolicy.Strategies {
  public abstract class IPolicyStrategy {
    public abstract EvaluationResult EvaluateRules(PasswordPolicyInputs ppi);
    public abstract List<string> GetRequirements();
  }
}
