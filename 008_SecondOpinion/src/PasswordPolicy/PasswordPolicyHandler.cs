/*
 * Checks a password against a chosen policy. The handler resolves a strategy for its PolicySet
 * once, in the constructor. Each evaluation wraps the raw password, username and email in
 * sanitized inputs and hands them to that strategy, which returns an EvaluationResult. The
 * requirements list also comes straight from the same strategy.
 */
using System.Collections.Generic;
using SecondOpinion.PasswordPolicy.Strategies;

namespace SecondOpinion.PasswordPolicy
{
	public class SanitizedInput
	{
		public string Value { get; private set; }

		public SanitizedInput(string input)
		{
			// Null and empty both become "" and other input is trimmed, so "  abc " becomes "abc"
			// and whitespace-only input becomes "".
			Value = string.IsNullOrEmpty(input) ? "" : input.Trim();
		}
	}

	public class PasswordPolicyInputs
	{
		public SanitizedInput Password { get; private set; }
		public SanitizedInput Username { get; private set; }
		public SanitizedInput EmailAddress { get; private set; }

		public bool AllowEmptyPasswordBypass { get; private set; }

		public PasswordPolicyInputs(bool allowEmptyPasswordBypass, string password, string username, string emailAddress)
		{
			AllowEmptyPasswordBypass = allowEmptyPasswordBypass;
			Password = new SanitizedInput(password);
			Username = new SanitizedInput(username);
			EmailAddress = new SanitizedInput(emailAddress);
		}
	}

	public class EvaluationResult
	{
		public bool IsSuccess { get; set; }

		public string Message { get; set; }

		public EvaluationResult(bool isSuccess, string message)
		{
			IsSuccess = isSuccess;
			Message = message;
		}

		/// <summary>
		/// Leaves IsSuccess false and Message null until they are set.
		/// </summary>
		public EvaluationResult()
		{
		}
	}

	public class PasswordPolicyHandler
	{
		private SecondOpinion.PasswordPolicy.StrategyMap.PolicySet Policy { get; set; }

		private IPolicyStrategy PolicyStrategy { get; set; }

		public PasswordPolicyHandler(SecondOpinion.PasswordPolicy.StrategyMap.PolicySet policy)
		{
			Policy = policy;
			PolicyStrategy = StrategyMap.PolicySetMapAttribute.CreateStrategyInstance(policy);
		}

		/// <summary>
		/// Builds a fresh PasswordPolicyInputs on each call, so nothing from one evaluation carries
		/// into the next.
		/// </summary>
		public EvaluationResult EvaluatePolicyRules(bool allowEmptyPasswordBypass, string password, string username, string emailAddress)
		{
			return PolicyStrategy.EvaluateRules(new PasswordPolicyInputs(allowEmptyPasswordBypass, password, username, emailAddress));
		}

		public List<string> GetRequirements()
		{
			return PolicyStrategy.GetRequirements();
		}
	}
}
