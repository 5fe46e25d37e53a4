namespace WindowsFormsApplication47
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System.Net.NetworkInformation;
    using System.Net;
    using System.DirectoryServices;
    using System.Security.Principal;
    using System.DirectoryServices.ActiveDirectory;


    public static class LDAPHelper
    {
        /// <summary>
        /// Holds the entered login together with its account and domain parts, which are split once
        /// in the constructor. The setStatus callback is invoked twice while the object is built.
        /// </summary>
        public class WindowsIdentityInfo
        {
            public string Username { get; private set; }
            public string UserObjectSid {get; private set; }
            public string StrippedUsername { get; private set; }
            public string StrippedDomain { get; private set; }

            public WindowsIdentityInfo(string username, string userObjectSID, Action<string> setStatus)
            {
                this.Username = username;
                this.UserObjectSid = userObjectSID;

                this.StrippedUsername = GetStrippedUsername(username, setStatus);
                this.StrippedDomain = GetStrippedDomain(username, setStatus);
            }
        }

        /// <summary>
        /// Binary SID read from offset 0 and returned in its "S-1-..." string form, the same form
        /// that UserObjectSid is compared against.
        /// </summary>
        public static string ConvertSID(byte[] sidBinary)
        {
            return new SecurityIdentifier(sidBinary, 0).ToString();
        }

        /// <summary>
        /// Grabs username part from full entered username
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static string GetStrippedUsername(string username, Action<string> setStatus)
        {
            // Matches from the first backslash to the end of the line, so "CORP\jdoe" gives
            // "\jdoe" and then "jdoe". If there is no backslash the result is empty.
            Regex rgx = new Regex(@"\\.*");
            Match match = rgx.Match(username);
            string strippedUsername = "";

            if (match.Success)
            {
                strippedUsername = match.Value;
                strippedUsername = strippedUsername.Replace("\\", "");
            }

            setStatus("User entered username: " + strippedUsername);

            return strippedUsername;
        }
        

        /// <summary>
        /// Grabs domain part from full enter username
        /// </summary>
        /// <returns></returns>
        public static string GetStrippedDomain(string username, Action<string> setStatus)
        {
            // The match is greedy and runs up to the last backslash, so "CORP\jdoe" gives "CORP\"
            // and then "CORP". If there is no backslash the result is empty.
            Regex rgx = new Regex(@".*\\");
            Match match = rgx.Match(username);
            string strippedDomain = "";

            if (match.Success)
            {
                strippedDomain = match.Value;
                strippedDomain = strippedDomain.Replace("\\", "");
            }

            setStatus("User entered domain: " + strippedDomain + Environment.NewLine);

            return strippedDomain;
        }

        /// <summary>
        /// Grabs DistinguishDomainName AKA 'distinguishedName'
        /// </summary>
        /// <returns></returns>
        public static string GetDistinguishedName(string strippedDomain, Action<string>setStatus)
        {
            string strippedDistinguishedDomain = "";
            try
            {
                setStatus("Using domain " + strippedDomain + " to determine DistinguishedName" + Environment.NewLine);

                DirectoryContext context = new DirectoryContext(DirectoryContextType.Domain, strippedDomain);
                Domain domain = Domain.GetDomain(context);
                // The domain root's distinguishedName holds only DC= parts, which is what the two
                // Replace calls below rely on.
                DirectoryEntry entry = domain.GetDirectoryEntry();
                strippedDistinguishedDomain = entry.Properties["DistinguishedName"].Value.ToString();

                setStatus("DistinguishedName: " + strippedDistinguishedDomain + Environment.NewLine);

                // Turns "DC=corp,DC=example,DC=com" into "corp.example.com", the dotted form used
                // in the LDAP path. On any failure the method returns an empty string.
                strippedDistinguishedDomain = strippedDistinguishedDomain.Replace("DC=", "");
                strippedDistinguishedDomain = strippedDistinguishedDomain.Replace(",", ".");

                setStatus("DistinguishedName edited for LDAP connection: " + strippedDistinguishedDomain + Environment.NewLine);

            }
            catch (Exception ex)
            {
                setStatus("-------------------Error-------------------" + Environment.NewLine);
                setStatus(ex.Message + Environment.NewLine);
                setStatus("-------------------------------------------" + Environment.NewLine);

                setStatus("DistinguishedDomain could not be determined" + Environment.NewLine);
            }

            return strippedDistinguishedDomain;
        }


        /// <summary>
        /// Grabs FQDN from current computer
        /// </summary>
        /// <returns></returns>
        public static string GetFQDNFromComputer(Action<string> setStatus)
        {
            string domain = "";

            try
            {
                setStatus("Using network information to determine FQDN" + Environment.NewLine);

                // This is the domain the local computer belongs to, not the one the user typed. It
                // is empty if the machine is not joined to a domain.
                domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;

                setStatus("FQDN: " + domain + Environment.NewLine);

            }
            catch (Exception ex)
            {
                setStatus("-------------------Error-------------------" + Environment.NewLine);
                setStatus(ex.Message + Environment.NewLine);
                setStatus("-------------------------------------------" + Environment.NewLine);

                setStatus("FQDN could not be determined" + Environment.NewLine);
            }
            
            return domain;
        }




        /// <summary>
        /// Grabs FDQN from user's domain
        /// </summary>
        /// <returns></returns>
        public static string GetFQDNFromDomain(string strippedDomain, Action<string> setStatus)
        {
            string domain = "";

            try
            {
                setStatus("Using domain " + strippedDomain + " to determine FQDN" + Environment.NewLine);

                // Resolves the short domain name through DNS and keeps the host name it returns.
                // If resolution fails, the result stays empty.
                domain = Dns.GetHostEntry(strippedDomain).HostName;

                setStatus("FQDN: " + domain + Environment.NewLine);

            }
            catch (Exception ex)
            {
                setStatus("-------------------Error-------------------" + Environment.NewLine);
                setStatus(ex.Message + Environment.NewLine);
                setStatus("-------------------------------------------" + Environment.NewLine);

                setStatus("FQDN could not be determined" + Environment.NewLine);
            }

            return domain;
        }

        /// <summary>
        /// Create new LDAP connection to domain; returns DirectoryEntry created
        /// If unable to create new connection, DirectoryEntry created is NULL
        /// </summary>
        /// <returns></returns>
        public static DirectoryEntry GetLDAPConnection(string distinguishedDomain, string strippedUsername, string password, Action<string> setStatus)
        {
            DirectoryEntry entry = null;
            try
            {
                // Port 3268 is the Active Directory global catalog port, so the search covers the
                // whole forest and not only one domain.
                setStatus("LDAP connection path: LDAP://" + distinguishedDomain + ":3268" + Environment.NewLine);

                entry = new DirectoryEntry("LDAP://" + distinguishedDomain + ":3268", strippedUsername, password);
                // A DirectoryEntry does not bind until a property is read. Reading Name forces the
                // bind here, so bad credentials or an unreachable server throw now and end up as a
                // null return.
                string garbage = entry.Name;

                setStatus("LDAP connection established" + Environment.NewLine);
            }
            catch (Exception ex)
            {
                entry = null;
                setStatus("-------------------Error-------------------" + Environment.NewLine);
                setStatus(ex.Message + Environment.NewLine);
                setStatus("-------------------------------------------" + Environment.NewLine);

                setStatus("LDAP connection could not be established" + Environment.NewLine);
            }

            return entry;
        }

        /// <summary>
        /// Single sign-on check. The bind uses the credentials of the running process, and it
        /// succeeds only if the directory's objectSid for the account matches the SID supplied in
        /// wIdentity. Any failure returns null.
        /// </summary>
        public static DirectoryEntry GetLDAPConnection(string distinguishedDomain, WindowsIdentityInfo wIdentity, Action<string> setStatus)
        {
            DirectoryEntry entry = null;

            try
            {
                setStatus("LDAP connection path: LDAP://" + distinguishedDomain + ":3268" + Environment.NewLine);

                entry = new DirectoryEntry("LDAP://" + distinguishedDomain + ":3268");
                string garbage = entry.Name;

                DirectorySearcher search = new DirectorySearcher(entry);
                search.SearchRoot = entry;
                // The account name comes from user input and is escaped so that it cannot change
                // the structure of the filter.
                search.Filter = "(&(objectClass=user)(SAMAccountName=" + EscapeLdapFilterValue(wIdentity.StrippedUsername) + "))";
                search.PropertiesToLoad.Add("objectSid");
                SearchResult result = search.FindOne();

                if (result == null)
                {
                    throw new Exception("Windows SSO login failed; unable to find user");
                }

                string resultSid = ConvertSID(result.Properties["objectSid"].OfType<byte[]>().FirstOrDefault());

                // This is an ordinal string comparison of the two SID strings, so both must be in
                // the same string form.
                if (resultSid != wIdentity.UserObjectSid)
                {
                    throw new Exception("Windows SSO login failed; unable to authenticate");
                }

                setStatus("LDAP connection established" + Environment.NewLine);

            }
            catch (Exception ex)
            {
                entry = null;
                setStatus("-------------------Error-------------------" + Environment.NewLine);
                setStatus(ex.Message + Environment.NewLine);
                setStatus("-------------------------------------------" + Environment.NewLine);

                setStatus("LDAP connection could not be established" + Environment.NewLine);
            }

            return entry;
        }

        /// <summary>
        /// Each filter metacharacter becomes a backslash followed by its two hex digits, so "a*b("
        /// becomes "a\2ab\28". A null value is returned unchanged.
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
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }

            return escaped.ToString();
        }
    }


}
