/*
 * Links each PolicySet enum field to a strategy type through an attribute, and builds a new
 * strategy by reflection from a PolicySet value.
 */
using System;
using System.Linq;
using SecondOpinion.PasswordPolicy.Strategies;

namespace SecondOpinion.PasswordPolicy.StrategyMap {
  [AttributeUsage(AttributeTargets.Field)]
  public class PolicySetMapAttribute : Attribute {
    public Type StrategyType { get; set; }

    public PolicySetMapAttribute(Type strategyType) {
      this.StrategyType = strategyType;
    }

    public static IPolicyStrategy CreateStrategyInstance(PolicySet policy) {
      var type = policy.GetType();
      var policyName = Enum.GetName(type, policy);
      // Reads the attribute from the enum field whose name matches the value. The strategy type it
      // names needs a public parameterless constructor, which Activator.CreateInstance calls.
      var attribute = type.GetField(policyName).GetCustomAttributes(false).OfType<PolicySetMapAttribute>().SingleOrDefault();
      var policyType = attribute.StrategyType;
      return (IPolicyStrategy)Activator.CreateInstance(policyType);
    }
  }
}
