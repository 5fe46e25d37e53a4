using System;
using System.Resources;
using System.Reflection;

namespace SecondOpinion.PasswordPolicy
{
	/// <summary>
	/// Custom resource lookups for password policy messages.
	/// Utilizes the compiled global resources "Resources.PasswordPolicyRules".
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// Gets the resource manager for the compiled resources file.
		/// Attempts to utilize a pre-existing reference preferentially.
		/// </summary>
		private static ResourceManager PasswordPolicyRulesResource
		{
			get
			{
				// If the load below throws, _Resources stays null, so the next call tries the load
				// again.
				if (_Resources == null)
				{
                    // Loads the assembly by name; if it cannot be found, this line throws.
                    _Resources = new ResourceManager("Resources.PasswordPolicyRules", Assembly.Load("App_GlobalResources"));
				}
				return _Resources;
			}
		}

		// Resource manager for the compiled resources file.
		private static ResourceManager _Resources = null;

		/// <summary>
		/// Attempts to return the value from the local resources file that matches the specified key.
		/// If the value is not found, the specified default message is returned. Any exceptions encountered will also resolve in the specified default message.
		/// </summary>
		/// <param name="resourceKey">String: Resource lookup key for matching localized resources file.</param>
		/// <param name="defaultValue">String: Default message to return if a resource is not found. This could be a verbose as a full sentence or as limited as a resource tag.</param>
		/// <returns>String: Localized value if exists. Otherwise returns defaultValue.</returns>
		public static string TryGetResourceString(string resourceKey, string defaultValue)
		{
			var finalValue = defaultValue;
			try
			{
				// GetString uses the current UI culture and returns null for a key found in no
				// culture. A null key throws ArgumentNullException, which the catch below turns
				// into defaultValue.
				finalValue = PasswordPolicyRulesResource.GetString(resourceKey) ?? defaultValue;
			}
			catch (Exception)
			{
			}
			return finalValue;
		}
	}
}
