/*
 * Reads app settings, connection strings and config sections from the application's configuration
 * file through the static ConfigurationManager, behind the IConfigurationManager interface.
 */
using System.Configuration;
using System.Collections.Specialized;

namespace LanraZo.Util
{
   public class ConfigurationManagerWrapper : IConfigurationManager
   {
      public NameValueCollection AppSettings
      {
         get
         {
            return ConfigurationManager.AppSettings;
         }
      }

      public string ConnectionStrings(string name)
      {
         ConnectionStringSettings value = ConfigurationManager.ConnectionStrings[name];
         // A missing name throws at once, with a message showing the connectionStrings element to
         // add, instead of returning null.
         if (value == null)
         {
            throw new ConfigurationErrorsException("Unable to find connection string. Ensure that the configuration file contains <connectionStrings><add name=\"" + name + "\" connectionString=\"...\"/>");
         }

         return value.ConnectionString;
      }

      public T GetSection<T>(string sectionName)
      {
         // GetSection returns null for a missing section, and that null passes the cast for a
         // reference T; a section object of another type throws InvalidCastException.
         return (T)ConfigurationManager.GetSection(sectionName);
      }
   }
}
