/*
 * Records a usage log posted by a client install and checks it against site-code asset records,
 * returning whether the site code is known and whether support has expired. Post saves the log,
 * links it as LastLog on the matching assets and sets ResponseCode to 1 (no match), 2 (matched) or
 * 3 (matched but the latest expiration has passed). When nothing matches, a broader lookup runs
 * and an asset flagged IsUnknown may be created. SendEmails may then mail an HTML summary for
 * codes 1 and 3, stamping LastSentEmailToCorp on the first asset so later posts do not send again.
 * All reads and saves share one UnitOfWorkScope DbContext.
 */
using System;
using System.Net;
using System.Web.Http;
using System.Net.Http;
using static SecondOpinion.RESTApi.v1.CRACRequest;
using static SecondOpinion.RESTApi.v1.CRACResponse;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Linq.Expressions;

namespace SecondOpinion.RESTApi.Controllers
{
    public class SOPLogController : ApiController
    {
        public HttpResponseMessage Post(LogRequest request)
        {
            // The status stays Unauthorized unless the using block reaches SetStatus, so the OK
            // status is set only after all the saves below have run.
            LogResponse response = new LogResponse(HttpStatusCode.Unauthorized);
            response.ResponseCode = 0; //default to no record

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SOPLog log = new SOPLog();
                log.DatagroupID = request.DatagroupID;
                log.Sites = request.Sites;
                log.Version = request.Version;
                log.DBPath = request.DBPath;
                log.DOCPath = request.DOCPath;
                log.ActiveDocCount = request.ActiveDocCount;
                log.ActiveFolCount = request.ActiveFolCount;
                log.DeletedDocCount = request.DeletedDocCount;
                log.DeletedFolCount = request.DeletedFolCount;
                log.OSVersion = request.OSVersion;
                log.AuthorizedLanCount = request.AuthorizedLanCount;
                log.AuthorizedComponents = request.AuthorizedComponents;
                log.CDriveCompID = request.CDriveCompID;
                log.CreatedDt = DateTime.Now;

                log.xdocVer = request.xdocVer;
                log.med01Ver = request.med01Ver;
                log.xuserVer = request.xuserVer;
                log.asdiagramVer = request.asdiagramVer;
                log.asgenhraVer = request.asgenhraVer;
                log.allannotationsVer = request.allannotationsVer;
                log.lesionannotationsVer = request.lesionannotationsVer;
                log.LesionannotationspvsVer = request.LesionannotationspvsVer;
                log.biopsyannotationsVer = request.biopsyannotationsVer;
                log.BiopsyannotationspvsVer = request.BiopsyannotationspvsVer;

                unitOfWork.DbContext.Add(log);
                // The log is saved before any asset is pointed at it, so it already exists as a
                // record when it is assigned as LastLog.
                unitOfWork.DbContext.SaveChanges();

                //Link this log to the records matching the datagroupid/site combo
                List<SOPSiteCodeAsset> siteCodeAssets = unitOfWork.DbContext.SOPSiteCodeAssets.Where(x => x.SiteCode == request.DatagroupID || request.Sites.Contains(x.SiteCode)).ToList();
                // Sites is a single string, so Contains tests whether the asset's SiteCode appears
                // inside it: for Sites "A1:x,B2:y", an asset with code "B2" matches even without a
                // DatagroupID match.
                siteCodeAssets.ForEach(x => x.LastLog = log);
                unitOfWork.DbContext.SaveChanges();

                //if no sitecodes or ran with an unknown site code
                if (siteCodeAssets == null || siteCodeAssets.Count == 0)
                {
                    // Code 1 stands for every path inside this branch, whether an existing asset
                    // is relinked or a new unknown one is created.
                    response.ResponseCode = 1;

                    // This wider lookup also accepts assets with a null SiteCode when the request
                    // has no DatagroupID, and it checks Sites for null before calling Contains.
                    siteCodeAssets = unitOfWork.DbContext.SOPSiteCodeAssets.Where(x => (request.DatagroupID == null && x.SiteCode == null) || (request.DatagroupID != null && x.SiteCode == request.DatagroupID) || (request.Sites != null && request.Sites.Contains(x.SiteCode))).ToList();
                    //Check if there is an assets not yet equal (to what it was originally authenticated for) and tied to this computer id. If so then whoever is using this computer id is probably just using an incorrect sitecode.
                    //But if license is mismatched and not tied to that computer id then likely someone is using the license on another computer which is unauthorized usage.
                    if (siteCodeAssets == null || siteCodeAssets.Count == 0)
                    {
                        //create record for future reports
                        SOPSiteCodeAsset unknownCodeAsset = new SOPSiteCodeAsset();
                        // The new unknown asset is keyed by the DatagroupID, or else by the first
                        // site code in Sites, so later logs from the same install can find it.
                        unknownCodeAsset.SiteCode = GetFirstKnownSiteCode(log);
                        unknownCodeAsset.IsUnknown = true;
                        unknownCodeAsset.LastLog = log;
                        unitOfWork.DbContext.Add(unknownCodeAsset);
                        unitOfWork.DbContext.SaveChanges();

                        // The asset is added to the list so SendEmails treats it as the first
                        // asset.
                        siteCodeAssets.Add(unknownCodeAsset);
                    }
                    else
                    {
                        // An asset whose last log came from the same computer ID suggests that
                        // machine is only using a wrong site code, and not that a license has
                        // moved to another machine.
                        SOPSiteCodeAsset codeAssets = siteCodeAssets.Where(x => x.LastLog.CDriveCompID == request.CDriveCompID).FirstOrDefault();
                        if (codeAssets == null)
                        {
                            //create record for future reports
                            SOPSiteCodeAsset unknownCodeAsset = new SOPSiteCodeAsset();
                            unknownCodeAsset.SiteCode = GetFirstKnownSiteCode(log);
                            unknownCodeAsset.IsUnknown = true;
                            unknownCodeAsset.LastLog = log;
                            unitOfWork.DbContext.Add(unknownCodeAsset);
                            unitOfWork.DbContext.SaveChanges();

                            // The list is cleared so that SendEmails reports on the new unknown
                            // asset instead of an unrelated match.
                            siteCodeAssets.Clear();
                            siteCodeAssets.Add(unknownCodeAsset);
                        }
                        else
                        {
                            //update last log info with latest info
                            siteCodeAssets.ForEach(x => x.LastLog = log);
                            // Reached only when one of the found assets was last seen on this
                            // computer; every found asset then takes the new log.
                            unitOfWork.DbContext.SaveChanges();
                        }
                    }
                }
                else
                {
                    response.ResponseCode = 2;
                    // The list is non-empty here, so Max has a value; the latest expiration across
                    // all matched assets decides the date returned.
                    DateTime latestExpirationDt = siteCodeAssets.Max(x => x.ExpirationDt);
                    response.ExpirationDt = latestExpirationDt;
                    // Contact and account details come only from the first matched asset, even
                    // when several match.
                    SOPSiteCodeAsset siteCodeAsset = siteCodeAssets.FirstOrDefault();
                    response.ContactsJSON = siteCodeAsset.ContactsJSON;
                    response.AccountEmail = siteCodeAsset.AccountEmail;
                    response.AccountName = siteCodeAsset.AccountName;
                    response.AccountPhone = siteCodeAsset.AccountPhone;
                    response.IsContactsPending = siteCodeAsset.IsContactsPending;

                    // For example, if the latest expiration was yesterday, the code becomes 3
                    // while the contact fields stay filled in.
                    if (latestExpirationDt < DateTime.Now)
                    {
                        response.ResponseCode = 3;
                    }
                }

                response.SetStatus(HttpStatusCode.OK, "");
                response.IsSuccess = true;
                SendEmails(response, request, siteCodeAssets, unitOfWork);
            }


            // ReturnStatus is the status that SetStatus recorded, so a completed request answers
            // OK.
            return Request.CreateResponse(response.ReturnStatus, (iResponse)response);
        }

        /// <summary>
        /// Returns the DatagroupID if it is non-empty; otherwise returns the part before ':' in the
        /// first comma-separated entry of Sites, so "S1:abc,S2:def" gives "S1". Returns null when
        /// both are empty.
        /// </summary>
        private string GetFirstKnownSiteCode(SOPLog log)
        {
            if (!string.IsNullOrEmpty(log.DatagroupID))
                return log.DatagroupID;

            else if (!string.IsNullOrEmpty(log.Sites))
            {
               string[] elements = log.Sites.Split(',');
                if (elements.Length > 0)
                {
                    string icons = elements[0];
                    string[] sites = icons.Split(':');
                    if (sites.Length > 0)
                    {
                        return sites[0];
                    }
                   
                }
            }
            return null;

        }


        /// <summary>
        /// Null becomes an empty string; any other value is HTML-encoded, so characters such as
        /// '&lt;' in request fields show up as text in the HTML mail.
        /// </summary>
        private static string HtmlText(object value)
        {
            if (value == null)
                return string.Empty;
            return WebUtility.HtmlEncode(value.ToString());
        }

        /// <summary>
        /// Only the first asset in the list is used, both to decide whether mail is sent and to
        /// record that it was sent.
        /// </summary>
        private void SendEmails(LogResponse response, LogRequest request, List<SOPSiteCodeAsset> siteCodeAssets, UnitOfWorkScope unitOfWork)
        {

            if (siteCodeAssets != null && siteCodeAssets.Count > 0)
            {
                SOPSiteCodeAsset siteCodeAsset = siteCodeAssets.FirstOrDefault();

                // MinValue means the corporate office has never been mailed about this asset; once
                // it is stamped, no more mail is sent for it.
                if (siteCodeAsset.LastSentEmailToCorp == DateTime.MinValue)
                {
                    string emailMessage = "<b>SOP Log Info</b> \n";
                    emailMessage += "DatagroupID: " + HtmlText(request.DatagroupID) + "\n";
                    emailMessage += "Sites: " + HtmlText(request.Sites) + "\n";
                    emailMessage += "Computer ID: " + HtmlText(request.CDriveCompID) + "\n";
                    emailMessage += "SOP Version: " + HtmlText(request.Version) + "\n";
                    emailMessage += "Authorized Components: " + HtmlText(request.AuthorizedComponents) + "\n";
                    emailMessage += "Authorized LAN Count: " + HtmlText(request.AuthorizedLanCount) + "\n";
                    emailMessage += "Active Folder Count: " + HtmlText(request.ActiveFolCount) + "\n";
                    emailMessage += "Active Document Count: " + HtmlText(request.ActiveDocCount) + "\n";
                    // For code 1 the expiration date was never set by Post, so this line prints
                    // whatever value the response already held.
                    emailMessage += "Support Expiration Date: " + (response.ExpirationDt.ToString("MM/dd/yyyy")) + "\n";
                    emailMessage += "---------------------------\n";

                    bool shouldSendEmail = false;
                    // Only codes 1 and 3 send mail, so a matched, unexpired site code (code 2)
                    // never sends any.
                    if (response.ResponseCode == 1)//No sitecode match
                    {
                        shouldSendEmail = true;
                        emailMessage += "SOP is being run with a sitecode that we do not have a record of";
                    }
                    else if (response.ResponseCode == 3)//expired
                    {
                        shouldSendEmail = true;
                        emailMessage += "SOP is being run with an expired sitecode";
                    }


                    if (shouldSendEmail)
                    {
                        // The message is sent as HTML, so the plain newlines used while building
                        // it are turned into line breaks.
                        emailMessage = emailMessage.Replace("\n", "<br/>");

                        //Notify corp
                        List<string> recipients = new List<string>
                        {
                            "alerts@corp-office.example"
                        };
                        MailSender.MailRequest mailRequest = new MailSender.MailRequest
                        {
                            HTMLMessageString = emailMessage,
                            Recipients = recipients,
                            SuccessfullSendLogPrefix = "SOPLog sent Corp"
                        };
                        MailSender.SendMail(mailRequest);

                        SOPSiteCodeAsset assets = siteCodeAssets.FirstOrDefault();
                        // The timestamp is saved through the same unit of work, which stops the
                        // MinValue check from passing on later posts.
                        assets.LastSentEmailToCorp = DateTime.Now;
                        unitOfWork.DbContext.SaveChanges();
                    }
                }
            }
        }
    }
}
