/*
 * Sends a file on disk to a remote virus-scan web service and reports the outcome as a
 * VScanResponse. DoScan starts from a response marked as an error and reads the service URL and
 * credentials from SecondOpinionBus. It calls the service only when all four settings are
 * non-empty and the file exists. A completed call clears the error and flags a virus unless the
 * returned status is exactly "OK", and any exception becomes a fixed unavailability error.
 */
using System;
using System.Web;
using SecondOpinion;
using EHSnetVscan;
using System.IO;

namespace SecondOpinion
{
    public static class VScan
    {
        #region Public

        public static VScanResponse DoScan(string fullPath)
        {
            // This default is returned unchanged when any setting is empty or when the file does
            // not exist.
            VScanResponse response = new VScanResponse()
            {
                hasError = true,
                hasVirus = false,
                error = "The following must be specified in web.config: VScanServiceURL, VScanOrgId, VScanUserId, VScanPassword"
            };

            VScanInfo info = SecondOpinionBus.Instance.GetVScanInfo();

            if (!String.IsNullOrEmpty(info.VScanServiceURL) &&
                !String.IsNullOrEmpty(info.VScanUserId) &&
                !String.IsNullOrEmpty(info.VScanPassword) &&
                !String.IsNullOrEmpty(info.VScanOrgId))
            {
                FileInfo file = new FileInfo(fullPath);
                if (file.Exists)
                {
                    // create VScan service
                    VScanService service = new VScanService(info.VScanServiceURL);

                    // create VScan file object to send to the Vscan service
                    vscanPublishRequest vscanPublishRequest = new vscanPublishRequest();
                    vscanPublishResponse vscanPublishResponse = new vscanPublishResponse();
                    VScanFile vscanFile = new VScanFile();
                    SecurityHeaderType securityHeaderType = new SecurityHeaderType();
                    // The header is built from the user id, password and org id and attached to
                    // the service before the call, so the request carries these credentials.
                    securityHeaderType = securityHeaderType.GetSecurityHeaderType(
                                            info.VScanUserId,
                                            info.VScanPassword,
                                            info.VScanOrgId); 

                    service.Security = securityHeaderType;
                    vscanFile.fileName = fullPath;
                    // The whole file is read into memory, and fileName carries the full path as it
                    // was passed in.
                    vscanFile.fileContent = System.IO.File.ReadAllBytes(fullPath);
                    vscanPublishRequest.@file = vscanFile;

                    // VScan the file
                    try
                    {
                        vscanPublishResponse = service.PublishVScanFile(vscanPublishRequest);
                        response.hasError = false;
                        response.error = null;

                        // The comparison is exact and case-sensitive, so any other status,
                        // including null, counts as infected.
                        if (vscanPublishResponse.fileStatus == "OK")
                        {
                            response.hasVirus = false;
                        }
                        else
                        {
                            response.hasVirus = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception detail is dropped, and hasVirus stays false.
                        response.hasError = true;
                        response.error = "Vscan service is not available";
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Check hasError first, because hasVirus is false whenever the scan did not complete.
        /// </summary>
        public class VScanResponse
        {
            public bool hasVirus { get; set; }
            public bool hasError { get; set; }
            public string error { get; set; }

        }
        #endregion
    }
}
