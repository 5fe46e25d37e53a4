/*
 * Helpers that turn a Domain\User string into its parts, resolve a short domain name to a dotted
 * DNS name, and open a DirectoryEntry on port 3268 of that name. The usual chain is
 * GetStrippedDomain, then GetDistinguishedName, then one of the GetLDAPConnection overloads. The
 * SSO overload also checks the directory's objectSid against the caller's SID. No method lets an
 * exception escape: each one writes the error to the console and returns an empty string or null,
 * so callers must check the result.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;

namespace MiteRen
{
    public static class LDAPHelper
    {
        public static string ConvertSID(byte[] sidBinary)
        {
            return new SecurityIdentifier(sidBinary, 0).ToString();
        }

        public static string GetStrippedUsername(string username)
        {
            // username comes in as Domain\User
            Regex r = new Regex(@"\\.*");
            Match match = r.Match(username);
            string strippedUsername = "";
            if (match.Success)
            {
                strippedUsername = match.Value.Replace(@"\", "");
            }
            Console.WriteLine("User entered username: " + strippedUsername);
            return strippedUsername;
        }

        public static string GetStrippedDomain(string username)
        {
            // username comes in as Domain\User
            Regex r = new Regex(@".*\\");
            Match match = r.Match(username);
            string strippedDomain = "";
            if (match.Success)
            {
                strippedDomain = match.Value.Replace(@"\", "");
            }
            Console.WriteLine("User entered domain: " + strippedDomain + Environment.NewLine);
            return strippedDomain;
        }

        /// <summary>
        /// Asks the domain for its root DirectoryEntry and rewrites the distinguished name as a
        /// dotted name. The result feeds the LDAP path in GetLDAPConnection. It returns the empty
        /// string if the domain can't be reached or the property is missing.
        /// </summary>
        public static string GetDistinguishedName(string strippedDomain)
        {
            string distinguishedDomain = "";

            try
            {
                Console.WriteLine("Using domain " + strippedDomain + " to determine DistinguishedName" + Environment.NewLine);
                DirectoryContext objContext = new DirectoryContext(DirectoryContextType.Domain, strippedDomain);
                Domain objDomain = Domain.GetDomain(objContext);
                DirectoryEntry entry = objDomain.GetDirectoryEntry();
                distinguishedDomain = entry.Properties["DistinguishedName"].Value.ToString(); //comes out as DC=name,DC=com
                Console.WriteLine("DistinguishedName: " + distinguishedDomain + Environment.NewLine);
                // The two Replace calls must run in this order: "DC=corp,DC=local" becomes
                // "corp,local" and then "corp.local". This only strips "DC=" parts, so a name with
                // other parts such as OU= would keep them.
                distinguishedDomain = distinguishedDomain.Replace("DC=", ""); //comes out as name,com
                distinguishedDomain = distinguishedDomain.Replace(",", "."); //comes out name.com
                Console.WriteLine("DistinguishedName edited for LDAP connection: " + distinguishedDomain + Environment.NewLine);
            }
            catch (Exception ex)
            {
                Console.WriteLine("-------------------Error-------------------" + Environment.NewLine);
                Console.WriteLine(ex.Message + Environment.NewLine );
                Console.WriteLine("-------------------------------------------" + Environment.NewLine);
                Console.WriteLine("DistinguishedDomain could not be determined" + Environment.NewLine);
            }

            return distinguishedDomain;
        }

        /// <summary>
        /// Uses the DNS domain name reported by the local machine's network settings rather than
        /// any input. It stays the empty string if the lookup throws.
        /// </summary>
        public static string GetFQDNFromComputer()
        {
            string FQDN = "";

            try
            {
                Console.WriteLine("Using network information to determine FQDN" + Environment.NewLine);
                FQDN = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                Console.WriteLine("FQDN: " + FQDN + Environment.NewLine);
            }
            catch (Exception ex)
            {
                Console.WriteLine("-------------------Error-------------------" + Environment.NewLine);
                Console.WriteLine(ex.Message + Environment.NewLine);
                Console.WriteLine("-------------------------------------------" + Environment.NewLine);
                Console.WriteLine("FQDN could not be determined" + Environment.NewLine);
            }

            return FQDN;
        }

        /// <summary>
        /// Resolves the given name through DNS and returns the host name from the resolved entry.
        /// It returns the empty string if resolution fails.
        /// </summary>
        public static string GetFQDNFromDomain(string strippedDomain)
        {
            string FQDN = "";

            try
            {
                Console.WriteLine("Using domain " + strippedDomain + " to determine FQDN" + Environment.NewLine);
                FQDN = Dns.GetHostEntry(strippedDomain).HostName;
                Console.WriteLine("FQDN: " + FQDN + Environment.NewLine);
            }
            catch(Exception ex)
            {
                Console.WriteLine("-------------------Error-------------------" + Environment.NewLine);
                Console.WriteLine(ex.Message + Environment.NewLine);
                Console.WriteLine("-------------------------------------------" + Environment.NewLine);
                Console.WriteLine("FQDN could not be determined" + Environment.NewLine);
            }

            return FQDN;
        }

        /// <summary>
        /// Binds with explicit credentials to port 3268 of the dotted domain name. It returns null
        /// on any failure.
        /// </summary>
        public static DirectoryEntry GetLDAPConnection(string distinguishedDomain, string strippedUsername, string password)
        {
            DirectoryEntry entry = null;

            try
            {   
                Console.WriteLine("LDAP connection path: LDAP://" + distinguishedDomain + ":3268" + Environment.NewLine);
                entry = new DirectoryEntry("LDAP://" + distinguishedDomain + ":3268", strippedUsername, password);
                // Reading Name makes the DirectoryEntry bind now, so a bad server, path or
                // password throws here inside the try instead of later in the caller.
                string test = entry.Name;
                Console.WriteLine("LDAP connection established" + Environment.NewLine);
            }
            catch (Exception ex)
            {
                entry = null;
                Console.WriteLine("-------------------Error-------------------" + Environment.NewLine);
                Console.WriteLine(ex.Message + Environment.NewLine);
                Console.WriteLine("-------------------------------------------" + Environment.NewLine);
                Console.WriteLine("LDAP connection could not be established" + Environment.NewLine);
            }

            return entry;
        }

        /// <summary>
        /// Holds the caller's Domain\User name and SID string and splits the name once at
        /// construction. Building one therefore also prints the parsed user and domain to the
        /// console.
        /// </summary>
        public class WindowsIdentityInfo
        {
            public string Username { get; private set; }
            public string UserObjectSid { get; private set; }
            public string StrippedUsername { get; private set; }
            public string StrippedDomain { get; private set; }
            public WindowsIdentityInfo(string username, string userObjectSID)
            {
                this.Username = username;
                this.UserObjectSid = userObjectSID;
                this.StrippedUsername = LDAPHelper.GetStrippedUsername(username);
                this.StrippedDomain = LDAPHelper.GetStrippedDomain(username);
            }
        }

        /// <summary>
        /// Escapes the five characters that LDAP search filters treat as special, writing each as a
        /// backslash and two hex digits. For example "a*b" becomes "a\2ab". A null value is
        /// returned as null.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// SSO variant that binds without explicit credentials, so the current process identity is
        /// used. It then proves the caller by matching SIDs. It returns the bound entry only if the
        /// user is found and the SIDs are equal, and null otherwise.
        /// </summary>
        public static DirectoryEntry GetLDAPConnection(string distinguishedDomain, WindowsIdentityInfo wIdentity)
        {
            DirectoryEntry entry = null;

            try
            {
                Console.WriteLine("LDAP connection path: LDAP://" + distinguishedDomain + ":3268" + Environment.NewLine);
                entry = new DirectoryEntry("LDAP://" + distinguishedDomain + ":3268");
                string test = entry.Name;

                DirectorySearcher ds = new DirectorySearcher(entry);
                ds.SearchRoot = entry;
                // The username is escaped so characters like '*' or ')' can't change the filter's
                // meaning. Unescaped, a name of "*" would match any user.
                ds.Filter = "(&(objectClass=user)(SAMAccountName=" + EscapeLdapFilterValue(wIdentity.StrippedUsername) + "))";
                // Only objectSid is loaded, since the SID check is the only use of the search
                // result.
                ds.PropertiesToLoad.Add("objectSid");
                SearchResult searchResult = ds.FindOne();

                if (searchResult == null)
                {
                    throw new Exception("Windows SSO login failed; unable to find user");
                }

                // objectSid comes back as a binary value. The first byte[] is turned into S-1-…
                // text so it can be compared with the stored string. If the property is missing,
                // ConvertSID gets null, and the exception that follows is handled by the catch
                // below.
                string ldapSID = ConvertSID(searchResult.Properties["objectSid"].OfType<byte[]>().FirstOrDefault());
                // An ordinal string comparison. A user with the same sAMAccountName but a
                // different SID is rejected.
                if (ldapSID != wIdentity.UserObjectSid)
                {
                    throw new Exception("Windows SSO login failed; unable to authenticate");
                }

                Console.WriteLine("LDAP connection established" + Environment.NewLine);
            }
            catch (Exception ex)
            {
                // The entry is reset to null so that a bound entry whose later search or SID check
                // failed is never returned as a success.
                entry = null;
                Console.WriteLine("-------------------Error-------------------" + Environment.NewLine);
                Console.WriteLine(ex.Message + Environment.NewLine);
                Console.WriteLine("-------------------------------------------" + Environment.NewLine);
                Console.WriteLine("LDAP connection could not be established" + Environment.NewLine);
            }

            return entry;
        }
    }
}
