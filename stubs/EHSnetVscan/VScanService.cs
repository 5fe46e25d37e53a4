// Stand-in for the proprietary EHSnetVscan antivirus SOAP client (not served by any registry),
// as 006 VScan.cs calls it. No scanning service is reachable here, so the file is scanned in
// process: it is reported infected when its bytes hold the EICAR anti-virus test string, else
// "OK". As the service would, it refuses a request without credentials or without a file.
using System;
using System.Text;

namespace EHSnetVscan
{
    public class VScanService
    {
        static readonly byte[] Eicar = Encoding.ASCII.GetBytes(
            "X5O!P%@AP[4\\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");

        // The service's address; nothing is sent to it.
        readonly string _url;

        public VScanService(string url) { _url = url; }

        public SecurityHeaderType Security { get; set; }

        public vscanPublishResponse PublishVScanFile(vscanPublishRequest request)
        {
            if (Security == null || string.IsNullOrEmpty(Security.Username) || string.IsNullOrEmpty(Security.Password))
                throw new InvalidOperationException("The request has no security header.");
            if (request == null || request.file == null || request.file.fileContent == null)
                throw new ArgumentException("The request has no file.");
            return new vscanPublishResponse
            {
                fileStatus = Contains(request.file.fileContent, Eicar) ? "INFECTED: EICAR-Test-File" : "OK"
            };
        }

        static bool Contains(byte[] data, byte[] pattern)
        {
            for (int i = 0; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return true;
            }
            return false;
        }
    }

    public class SecurityHeaderType
    {
        internal string Username, Password, OrgId;

        public SecurityHeaderType GetSecurityHeaderType(string userId, string password, string orgId)
        {
            return new SecurityHeaderType { Username = userId, Password = password, OrgId = orgId };
        }
    }

    public class VScanFile
    {
        public string fileName { get; set; }
        public byte[] fileContent { get; set; }
    }

    public class vscanPublishRequest
    {
        public VScanFile file { get; set; }
    }

    public class vscanPublishResponse
    {
        public string fileStatus { get; set; }
    }
}
