/*
 * Picks a Zoom host for a given day, then schedules or deletes meetings through it. The
 * user-and-date constructor resolves credentials, user first and then the user's default site.
 * getHostUserZoomAPI then repoints one ZoomAPI at each member of the site's Zoom group, or at
 * users whose email starts with "quamevik-" when the group has no name. It stops at the first host
 * with no meeting that day; otherwise it creates a new user with a database-unique 6-digit host
 * key. The other constructors build ZoomAPI straight from site credentials or a stored VMeeting's
 * decrypted context. createZoomMeeting and deleteZoomMeeting use whichever ZoomAPI was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DravoFen;
using MiteRen;

namespace SecondOpinion
{
    public class ZoomMeetingHelper
    {
        /// <summary>
        /// Stays null when no credentials were found; check isInitialized before calling the
        /// meeting methods.
        /// </summary>
        public ZoomAPI ZoomAPI;

        public bool isInitialized { get { return (ZoomAPI != null); } }

        public ZoomMeetingHelper(User user, DateTime forDate, string groupSiteId)
        {
            // User credentials win. The default site's credentials are used only when the user has
            // none, and if both are missing ZoomAPI_Initialize leaves ZoomAPI null.
            VMeetingCredentialInfo vmeetingcreds = MiteRenBus.Instance.getVMeetingCredentials(user, VMeetingType.Zoom);
            using (new UnitOfWorkScope())
            {
                if (vmeetingcreds == null)
                {
                    Site site = MiteRenBus.Instance.GetDefaultSite(user);
                    vmeetingcreds = MiteRenBus.Instance.getVMeetingCredentials(site, VMeetingType.Zoom);
                }
            }
            // Host selection calls Zoom repeatedly and may create a Zoom user, so building this
            // helper has side effects.
            ZoomAPI_Initialize(vmeetingcreds, forDate, groupSiteId);
        }

        public ZoomMeetingHelper(VMeeting vMeeting)
        {
            // Rebuilds the API from an existing meeting's stored security context, with no host
            // search.
            ZoomAPI = new ZoomAPI(MiteRenBus.Instance.decryptVMeetingCredentials(vMeeting.SecurityContext));
        }

        public ZoomMeetingHelper(Site site, VMeetingType type)
        {
            using (new UnitOfWorkScope())
            {
                VMeetingCredentialInfo vmeetingcreds = MiteRenBus.Instance.getVMeetingCredentials(site, type);
                // Site credentials are used as they are, with no host selection; null credentials
                // leave ZoomAPI null.
                if (vmeetingcreds != null)
                {
                    ZoomAPI = new ZoomAPI(new ZoomAPI.APIInfo
                    {
                        apiKey = vmeetingcreds.apiKey,
                        apiSecret = vmeetingcreds.apiSecret,
                        apiSite = vmeetingcreds.apiSite,
                        HostUserId = vmeetingcreds.HostUserId,
                        AccountId = vmeetingcreds.AccountId,
                        sdkKey = vmeetingcreds.sdkKey,
                        sdkSecret = vmeetingcreds.sdkSecret
                    });
                }
            }
        }

        private void ZoomAPI_Initialize(VMeetingCredentialInfo vmeetingcreds, DateTime forDate, string groupSiteId)
        {
            if (vmeetingcreds != null)
            {
                ZoomAPI = getHostUserZoomAPI(vmeetingcreds, forDate, groupSiteId);
            }
        }

        public string getSecurityContext()
        {
            return ZoomAPI.getSecurityContext();
        }

        /// <summary>
        /// Bytes of 250 and above are redrawn, so the 250 accepted values split evenly into 25 per
        /// digit. For example, byte 137 gives 137 % 10 = 7, or '7'.
        /// </summary>
        private static char RandomDigit(RandomNumberGenerator rng)
        {
            var buffer = new byte[1];
            do
            {
                rng.GetBytes(buffer);
            } while (buffer[0] >= 250);
            return "0123456789"[buffer[0] % "0123456789".Length];
        }

        /// <summary>
        /// Six digits, leading zeros allowed (e.g. "004219"); the generator is also used for
        /// meeting passwords.
        /// </summary>
        public static string Generate6DigitUIdWithoutDBUniqueCheck()
        {
            var RNG = RandomNumberGenerator.Create();
            var chars = Enumerable.Range(0, 6)
              .Select(x => RandomDigit(RNG));
            return new string(chars.ToArray());
        }

        /// <summary>
        /// Draws 6-digit candidates until none matches a HostKey already stored on a VMeeting. The
        /// check covers only rows present when it runs.
        /// </summary>
        public static string Generate6DigitUId()
        {
            var RNG = RandomNumberGenerator.Create();
            var uId = "";
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                bool done = false;
                while (!done)
                {
                    var chars = Enumerable.Range(0, 6)
                      .Select(x => RandomDigit(RNG));
                    uId = new string(chars.ToArray());

                    var count = scope.DbContext.VMeetings.Count(x => x.HostKey == uId);
                    done = (count <= 0);
                }
            }            
            return uId;
        }

        public string GetMainHostEmailDomain()
        {
            return MiteRenBus.Instance.GetZoomHostEmailDomain();
        }

        private ZoomAPI getHostUserZoomAPI(VMeetingCredentialInfo vmeetingcreds, DateTime forDate, string groupSiteId)
        {
            // For example, a prefix of "SO" and a groupSiteId of "42" give "SO-42".
            var groupName = MiteRenBus.Instance.GetZoomGroupNamePrefix() + "-" + groupSiteId;
            string OriginalHostUserId = vmeetingcreds.HostUserId;
            ZoomAPI.APIInfo ai = new ZoomAPI.APIInfo
            {
                apiKey = vmeetingcreds.apiKey,
                apiSite = vmeetingcreds.apiSite,
                apiSecret = vmeetingcreds.apiSecret,
                sdkKey = vmeetingcreds.sdkKey,
                sdkSecret = vmeetingcreds.sdkSecret,
                HostUserId = vmeetingcreds.HostUserId,
                AccountId = vmeetingcreds.AccountId
            };
            var zoomApi = new ZoomAPI(ai);

            var response = zoomApi.Group_List();
            var group = response.Groups.Where(x => x.Name == groupName).FirstOrDefault();
            if (group == null || String.IsNullOrEmpty(group.Name))
            {
                // When no group has that name one is created, and the first group in the create
                // response is used.
                response = zoomApi.Group_Create(groupName);
                group = response.Groups.FirstOrDefault();
            }

            if (!String.IsNullOrEmpty(group.Name))
            {
                var listOfGroupMember = zoomApi.Group_Members_List(group.GroupID);
                foreach (var ZoomAPI_User in listOfGroupMember.Users)
                {
                    var userResp = ZoomAPI_User;
                    // ChangeHostUserID mutates the shared instance, so Meeting_List returns this
                    // member's meetings. A free member is returned with the API still pointed at
                    // it.
                    zoomApi.ChangeHostUserID(userResp.UserID);
                    var meetings = zoomApi.Meeting_List();
                    if (canUseHost(meetings.Meetings, forDate))
                        return zoomApi;
                }
            }
            else
            {
                var users = zoomApi.User_List();

                //DO NOT FIND HOSTS FROM THE OTHER GROUPS, START LOOKING ONY FROM THE NON-GROUP HOSTS
                var quamevikHosts = users.Users.Where(x => x.Email.StartsWith("quamevik-")).ToList();
                foreach (var ZoomAPI_User in quamevikHosts)
                {
                    var userResp = ZoomAPI_User;
                    zoomApi.ChangeHostUserID(userResp.UserID);
                    var meetings = zoomApi.Meeting_List();
                    if (canUseHost(meetings.Meetings, forDate))
                        return zoomApi;
                }
            }

            // Reached only when no scanned host is free that day. The user type is Pro unless the
            // setting reads "basic" in any casing. The host is then reset to the credentials' own
            // host, because the loops left it at the last host tried.
            var zoomAutoCreateType = ZoomAPI.UserType.Pro;
            if (MiteRenBus.Instance.GetZoomAutoCreateType().ToLower() == "basic")
            {
                zoomAutoCreateType = ZoomAPI.UserType.Basic;
            }

            //retrieve the main HOST from zoom_hostEmail domain
            zoomApi.ChangeHostUserID(OriginalHostUserId);
            // Takes the domain from the original host's email, meaning the text after the first
            // '@'. It falls back to the configured domain when the lookup throws or the email has
            // no '@'.
            var mainHostEmailDomain = GetMainHostEmailDomain();
            try
            {
                var email = zoomApi.User_Get(OriginalHostUserId).Email;
                if (email.Contains("@"))
                {
                    mainHostEmailDomain = email.Split('@')[1];
                }
            }
            catch (Exception) { }
            

            var createdUser = CreateZoomUserWithNewHostKey(zoomAutoCreateType, mainHostEmailDomain, zoomApi);
            // The new user joins the group only when the group has an ID. The API is then pointed
            // at that user, so meetings created through it use the new host.
            if (!String.IsNullOrEmpty(group.GroupID))
                zoomApi.Group_Members_Add(group.GroupID, new List<ZoomAPI.UserResponse> { new ZoomAPI.UserResponse { UserID = createdUser.UserID } });

            zoomApi.ChangeHostUserID(createdUser.UserID);
            return zoomApi;
        }

        private ZoomAPI.UserResponse CreateZoomUserWithNewHostKey(ZoomAPI.UserType ZoomAutoCreateType, string mainHostEmailDomain, ZoomAPI mainZoomAPI)
        {
            var newHostKey = Generate6DigitUId();
            return mainZoomAPI.User_Create_Auto(ZoomAutoCreateType, mainHostEmailDomain, newHostKey);
        }

        /// <summary>
        /// A host is usable only when none of its meetings starts on the same calendar day as
        /// forDate, regardless of hour. Start times that fail to parse are ignored, and an empty
        /// list means usable.
        /// </summary>
        private bool canUseHost(List<ZoomAPI.Meeting> Meetings, DateTime forDate)
        {
            bool canUse = true;
            DateTime dateTime;

            foreach (var meet in Meetings)
            {
                if (DateTime.TryParse(meet.start_time, out dateTime))
                {
                    if (dateTime.Date == forDate.Date)
                    {
                        canUse = false;
                        break;
                    }
                }
            }
            return canUse;
        }

        /// <summary>
        /// Result of createZoomMeeting; Error carries the API's error text.
        /// </summary>
        public struct SchedInfo
        {
            public DateTime meetingDateTime { get; set; }
            public string MeetingId { get; set; }
            public int duration { get; set; }
            public string JoinURL { get; set; }
            public string StartURL { get; set; }
            public string Subject { get; set; }
            public string Attendee { get; set; }
            public string Error { get; set; }
            public string MeetingPassword { get; set; }
            public string HostKey { get; set; }
        }

        public SchedInfo createZoomMeeting(DateTime meetingDateTime, int duration, string topic, string attendees)
        {
            ZoomAPI.StartType startType = ZoomAPI.StartType.Video;

            // Stays empty unless the password setting is on; no uniqueness check is needed for a
            // password.
            string meetingPassword = "";
            if (MiteRenBus.Instance.GetUseZoomPasswordForMeetings())
            {
                meetingPassword = ZoomMeetingHelper.Generate6DigitUIdWithoutDBUniqueCheck();
            }

            // The start time is sent as UTC with a GMT zone, while SchedInfo keeps the
            // meetingDateTime exactly as passed in.
            var rc = ZoomAPI.Meeting_Create_Scheduled(topic, meetingPassword, startType, meetingDateTime.ToUniversalTime(), duration, ZoomAPI.TimeZone.GMT_00_00, false);
            var hostKey = ZoomAPI.GetCurrentUserHostKey();
            // MeetingPassword comes from the API response rather than the locally generated value,
            // and HostKey comes from the host the API currently points at.
            var si = new SchedInfo
            {
                MeetingId = rc.Id,
                duration = duration,
                JoinURL = rc.JoinURL,
                meetingDateTime = meetingDateTime,
                StartURL = rc.StartURL,
                Attendee = attendees,
                Subject = topic,
                Error = rc.Error,
                MeetingPassword = rc.Password,
                HostKey = hostKey
            };

            return si;
        }

        public bool deleteZoomMeeting(string Id)
        {
            var r = ZoomAPI.Meeting_Delete_Scheduled(Id);
            // Success means the response carries no error text (null or empty).
            return string.IsNullOrEmpty(r.Error);
        }
    }
}
