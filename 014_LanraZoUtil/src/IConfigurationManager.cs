using System.Collections.Specialized;

namespace LanraZo.Util
{
    /// <summary>
    /// The single interface between configuration sources.  This allows
    /// configuration data to be stored in a business object and later
    /// passed to other business objects without specifying the type of
    /// source data being used.
    /// </summary>
    public interface IConfigurationManager
    {
		NameValueCollection AppSettings
		{
			get;
		}

		/// <summary>
		/// Looks up one connection string by name, so callers never need to know which
		/// configuration source holds it.
		/// </summary>
		string ConnectionStrings(string name);

		T GetSection<T>(string sectionName);
    }
}
