using System;
using System.Collections.Generic;
using System.Web;

/// <summary>The CRAC Request namespace.</summary>
namespace SecondOpinion.RESTApi.v1
{
    /// <summary>The CRAC Request class.</summary>
    public static class CRACRequest
    {
        /// <summary>A Request for SOP Site Code Assets.</summary>
        public class SOPSiteCodeAssetsRequest
        {
            /// <summary>The app key.</summary>
            private string _appKey;
            /// <summary>True to should update contacts.</summary>
            private bool _shouldUpdateContacts;
            /// <summary>List of assets.</summary>
            private List<Asset> _assets;

            /// <summary>Gets or sets the application key.</summary>
            /// <value>The application key.</value>
            public string app_key { get => _appKey; set => _appKey = value; }
            /// <summary>Gets or sets the should update contacts.</summary>
            /// <value>The should update contacts.</value>
            public bool ShouldUpdateContacts { get => _shouldUpdateContacts; set => _shouldUpdateContacts = value; }
            /// <summary>Gets or sets the assets.</summary>
            /// <value>The assets.</value>
            public List<Asset> Assets { get => _assets; set => _assets = value; }

            /// <summary>An asset.</summary>
            public class Asset
            {
                /// <summary>The site code.</summary>
                private string _siteCode;
                /// <summary>The expiration dt.</summary>
                private string _expirationDt;
                /// <summary>The contacts.</summary>
                private List<Contact> _contacts;
                /// <summary>The account email.</summary>
                private string _accountEmail;
                /// <summary>The account phone.</summary>
                private string _accountPhone;
                /// <summary>The name of the account.</summary>
                private string _accountName;

                /// <summary>Gets or sets the site code.</summary>
                /// <value>The site code.</value>
                public string SiteCode { get => _siteCode; set => _siteCode = value; }
                /// <summary>Gets or sets the expiration dt.</summary>
                /// <value>The expiration dt.</value>
                public string ExpirationDt { get => _expirationDt; set => _expirationDt = value; }
                /// <summary>Gets or sets the contacts.</summary>
                /// <value>The contacts.</value>
                public List<Contact> Contacts { get => _contacts; set => _contacts = value; }
                /// <summary>Gets or sets the account email.</summary>
                /// <value>The account email.</value>
                public string AccountEmail { get => _accountEmail; set => _accountEmail = value; }
                /// <summary>Gets or sets the account phone.</summary>
                /// <value>The account phone.</value>
                public string AccountPhone { get => _accountPhone; set => _accountPhone = value; }
                /// <summary>Gets or sets the name of the account.</summary>
                /// <value>The name of the account.</value>
                public string AccountName { get => _accountName; set => _accountName = value; }

                /// <summary>A contact.</summary>
                public class Contact
                {
                    /// <summary>The firstname.</summary>
                    private string _firstname;
                    /// <summary>The lastname.</summary>
                    private string _lastname;
                    /// <summary>The email.</summary>
                    private string _email;
                    /// <summary>The phone.</summary>
                    private string _phone;
                    /// <summary>The phone extra.</summary>
                    private string _phoneExtra;
                    /// <summary>Source of the leadsource.</summary>
                    private string _leadsource;

                    /// <summary>Gets or sets the firstname.</summary>
                    /// <value>The firstname.</value>
                    public string firstname { get => _firstname; set => _firstname = value; }
                    /// <summary>Gets or sets the lastname.</summary>
                    /// <value>The lastname.</value>
                    public string lastname { get => _lastname; set => _lastname = value; }
                    /// <summary>Gets or sets the email.</summary>
                    /// <value>The email.</value>
                    public string email { get => _email; set => _email = value; }
                    /// <summary>Gets or sets the phone.</summary>
                    /// <value>The phone.</value>
                    public string phone { get => _phone; set => _phone = value; }
                    /// <summary>Gets or sets the extra phone.</summary>
                    /// <value>The extra phone.</value>
                    public string phone_extra { get => _phoneExtra; set => _phoneExtra = value; }
                    /// <summary>Gets or sets the lead source.</summary>
                    /// <value>The lead source.</value>
                    public string leadsource { get => _leadsource; set => _leadsource = value; }
                }
            }
        }

        /// <summary>A log request.</summary>
        public class LogRequest
        {
            /// <summary>Identifier for the datagroup.</summary>
            private string _datagroupID;
            /// <summary>The sites.</summary>
            private string _sites;
            /// <summary>The version.</summary>
            private int _version;
            /// <summary>Full pathname of the database file.</summary>
            private string _dbPath;
            /// <summary>Full pathname of the document file.</summary>
            private string _docPath;
            /// <summary>Number of active documents.</summary>
            private int _activeDocCount;
            /// <summary>Number of active fols.</summary>
            private int _activeFolCount;
            /// <summary>Number of deleted documents.</summary>
            private int _deletedDocCount;
            /// <summary>Number of deleted fols.</summary>
            private int _deletedFolCount;
            /// <summary>The os version.</summary>
            private string _osVersion;
            /// <summary>Number of authorized lans.</summary>
            private int _authorizedLanCount;
            /// <summary>The authorized components.</summary>
            private string _authorizedComponents;
            /// <summary>Identifier for the c drive comp.</summary>
            private string _cDriveCompID;
            /// <summary>The xdoc version.</summary>
            private int _xdocVer;
            /// <summary>The med 01 version.</summary>
            private int _med01Ver;
            /// <summary>The xuser version.</summary>
            private int _xuserVer;
            /// <summary>The asdiagram version.</summary>
            private int _asdiagramVer;
            /// <summary>The asgenhra version.</summary>
            private int _asgenhraVer;
            /// <summary>The allannotations version.</summary>
            private int _allannotationsVer;
            /// <summary>The lesionannotations version.</summary>
            private int _lesionannotationsVer;
            /// <summary>The lesionannotationspvs version.</summary>
            private int _lesionannotationspvsVer;
            /// <summary>The biopsyannotations version.</summary>
            private int _biopsyannotationsVer;
            /// <summary>The biopsyannotationspvs version.</summary>
            private int _biopsyannotationspvsVer;

            /// <summary>Gets or sets the identifier for the datagroup.</summary>
            /// <value>The identifier for the datagroup.</value>
            public string DatagroupID { get => _datagroupID; set => _datagroupID = value; }
            /// <summary>Gets or sets the sites.</summary>
            /// <value>The sites.</value>
            public string Sites { get => _sites; set => _sites = value; }
            /// <summary>Gets or sets the version.</summary>
            /// <value>The version.</value>
            public int Version { get => _version; set => _version = value; }
            /// <summary>Gets or sets the full pathname of the database file.</summary>
            /// <value>The full pathname of the database file.</value>
            public string DBPath { get => _dbPath; set => _dbPath = value; }
            /// <summary>Gets or sets the full pathname of the document file.</summary>
            /// <value>The full pathname of the document file.</value>
            public string DOCPath { get => _docPath; set => _docPath = value; }
            /// <summary>Gets or sets the number of active documents.</summary>
            /// <value>The number of active documents.</value>
            public int ActiveDocCount { get => _activeDocCount; set => _activeDocCount = value; }
            /// <summary>Gets or sets the number of active fols.</summary>
            /// <value>The number of active fols.</value>
            public int ActiveFolCount { get => _activeFolCount; set => _activeFolCount = value; }
            /// <summary>Gets or sets the number of deleted documents.</summary>
            /// <value>The number of deleted documents.</value>
            public int DeletedDocCount { get => _deletedDocCount; set => _deletedDocCount = value; }
            /// <summary>Gets or sets the number of deleted fols.</summary>
            /// <value>The number of deleted fols.</value>
            public int DeletedFolCount { get => _deletedFolCount; set => _deletedFolCount = value; }
            /// <summary>Gets or sets the os version.</summary>
            /// <value>The os version.</value>
            public string OSVersion { get => _osVersion; set => _osVersion = value; }
            /// <summary>Gets or sets the number of authorized lans.</summary>
            /// <value>The number of authorized lans.</value>
            public int AuthorizedLanCount { get => _authorizedLanCount; set => _authorizedLanCount = value; }
            /// <summary>Gets or sets the authorized components.</summary>
            /// <value>The authorized components.</value>
            public string AuthorizedComponents { get => _authorizedComponents; set => _authorizedComponents = value; }
            /// <summary>Gets or sets the identifier for the c drive comp.</summary>
            /// <value>The identifier for the comp driver c.</value>
            public string CDriveCompID { get => _cDriveCompID; set => _cDriveCompID = value; }
            /// <summary>Gets or sets the xdoc version.</summary>
            /// <value>The xdoc version.</value>
            public int xdocVer { get => _xdocVer; set => _xdocVer = value; }
            /// <summary>Gets or sets the med 01 version.</summary>
            /// <value>The med 01 version.</value>
            public int med01Ver { get => _med01Ver; set => _med01Ver = value; }
            /// <summary>Gets or sets the xuser version.</summary>
            /// <value>The xuser version.</value>
            public int xuserVer { get => _xuserVer; set => _xuserVer = value; }
            /// <summary>Gets or sets the asdiagram version.</summary>
            /// <value>The asdiagram version.</value>
            public int asdiagramVer { get => _asdiagramVer; set => _asdiagramVer = value; }
            /// <summary>Gets or sets the asgenhra version.</summary>
            /// <value>The asgenhra version.</value>
            public int asgenhraVer { get => _asgenhraVer; set => _asgenhraVer = value; }
            /// <summary>Gets or sets the allannotations version.</summary>
            /// <value>The allannotations version.</value>
            public int allannotationsVer { get => _allannotationsVer; set => _allannotationsVer = value; }
            /// <summary>Gets or sets the lesionannotations version.</summary>
            /// <value>The lesionannotations version.</value>
            public int lesionannotationsVer { get => _lesionannotationsVer; set => _lesionannotationsVer = value; }
            /// <summary>Gets or sets the lesionannotationspvs version.</summary>
            /// <value>The lesionannotationspvs version.</value>
            public int LesionannotationspvsVer { get => _lesionannotationspvsVer; set => _lesionannotationspvsVer = value; }
            /// <summary>Gets or sets the biopsyannotations version.</summary>
            /// <value>The biopsyannotations version.</value>
            public int biopsyannotationsVer { get => _biopsyannotationsVer; set => _biopsyannotationsVer = value; }
            /// <summary>Gets or sets the biopsyannotationspvs version.</summary>
            /// <value>The biopsyannotationspvs version.</value>
            public int BiopsyannotationspvsVer { get => _biopsyannotationspvsVer; set => _biopsyannotationspvsVer = value; }
        }

        /// <summary>A sop log contact information update request.</summary>
        public class SOPLogContactInfoUpdateRequest
        {
            /// <summary>The contacts json.</summary>
            private string _contactsJSON;
            /// <summary>Identifier for the datagroup.</summary>
            private string _datagroupID;
            /// <summary>The sites.</summary>
            private string _sites;

            /// <summary>Gets or sets the contacts json.</summary>
            /// <value>The contacts json.</value>
            public string ContactsJSON { get => _contactsJSON; set => _contactsJSON = value; }
            /// <summary>Gets or sets the identifier for the datagroup.</summary>
            /// <value>The identifier for the datagroup.</value>
            public string DatagroupID { get => _datagroupID; set => _datagroupID = value; }
            /// <summary>Gets or sets the sites.</summary>
            /// <value>The sites.</value>
            public string Sites { get => _sites; set => _sites = value; }
        }

        /// <summary>A device request.</summary>
        public class DeviceRequest
        {
            /// <summary>The application developer key.</summary>
            private string _appDeveloperKey;
            /// <summary>Identifier for the client device.</summary>
            private string _clientDeviceId;

            /// <summary>Gets or sets the application developer key.</summary>
            /// <value>The application developer key.</value>
            public string AppDeveloperKey { get => _appDeveloperKey; set => _appDeveloperKey = value; }
            /// <summary>Gets or sets the identifier for the client device.</summary>
            /// <value>The identifier for the client device.</value>
            public string ClientDeviceId { get => _clientDeviceId; set => _clientDeviceId = value; }
        }

        /// <summary>A login request.</summary>
        public class AuthRequest
        {
            /// <summary>The username.</summary>
            private string _username;
            /// <summary>The password.</summary>
            private string _password;
            /// <summary>Identifier for the client device.</summary>
            private string _clientDeviceId;

            /// <summary>Gets or sets the username.</summary>
            /// <value>The username.</value>
            public string Username { get => _username; set => _username = value; }
            /// <summary>Gets or sets the password.</summary>
            /// <value>The password.</value>
            public string Password { get => _password; set => _password = value; }
            /// <summary>Gets or sets the identifier for the client device.</summary>
            /// <value>The identifier for the client device.</value>
            public string ClientDeviceId { get => _clientDeviceId; set => _clientDeviceId = value; }
        }

        /// <summary>A user email request.</summary>
        public class UserEmailRequest
        {
            /// <summary>The token.</summary>
            private string _token;

            /// <summary>Gets or sets the token.</summary>
            /// <value>The token.</value>
            public string Token { get => _token; set => _token = value; }
        }

        /// <summary>A comment request.</summary>
        public class CommentRequest
        {
            /// <summary>Identifier for the parent comment.</summary>
            private int _parentCommentID;
            /// <summary>The content.</summary>
            private string _content;
            /// <summary>The date time.</summary>
            private DateTime _dateTime;

            /// <summary>Gets or sets the identifier for the parent comment.</summary>
            /// <value>The identifier for the parent comment.</value>
            public int Parent_CommentID { get => _parentCommentID; set => _parentCommentID = value; }
            /// <summary>Gets or sets the content.</summary>
            /// <value>The content.</value>
            public string Content { get => _content; set => _content = value; }
            /// <summary>Gets or sets the date time.</summary>
            /// <value>The date time.</value>
            public DateTime DateTime { get => _dateTime; set => _dateTime = value; }
        }

        /// <summary>Request for zoom p notification.</summary>
        public class ZoomPNotificationRequest
        {
            /// <summary>Identifier for the identifier.</summary>
            private string _id;
            /// <summary>Unique Identifier for the universally.</summary>
            private string _uuid;
            /// <summary>The status.</summary>
            private string _status;
            /// <summary>Identifier for the host.</summary>
            private string _hostId;

            /// <summary>Gets or sets the identifier for the identifier.</summary>
            /// <value>The identifier for the identifier.</value>
            public string id { get => _id; set => _id = value; }
            /// <summary>Gets or sets the universally unique identifier for the uuid.</summary>
            /// <value>The uuid.</value>
            public string uuid { get => _uuid; set => _uuid = value; }
            /// <summary>Gets or sets the status.</summary>
            /// <value>The status.</value>
            public string status { get => _status; set => _status = value; }
            /// <summary>Gets or sets the identifier for the host.</summary>
            /// <value>The identifier for the host.</value>
            public string host_id { get => _hostId; set => _hostId = value; }
        }

        /// <summary>Request for zoom p notification2.</summary>
        public class ZoomPNotification2Request
        {
            /// <summary>The event timestamp.</summary>
            private string _eventTs;
            /// <summary>The event.</summary>
            private string _event;
            /// <summary>The payload.</summary>
            private Payload _payload;

            /// <summary>Gets or sets the event timestamp.</summary>
            /// <value>The event timestamp.</value>
            public string event_ts { get => _eventTs; set => _eventTs = value; }
            /// <summary>Gets or sets the event.</summary>
            /// <value>The event.</value>
            public string @event { get => _event; set => _event = value; }
            /// <summary>Gets or sets the payload.</summary>
            /// <value>The payload.</value>
            public Payload payload { get => _payload; set => _payload = value; }

            /// <summary>A payload.</summary>
            public class Payload
            {
                /// <summary>The object.</summary>
                private Object _object;

                /// <summary>Gets or sets the object.</summary>
                /// <value>The object.</value>
                public Object @object { get => _object; set => _object = value; }

                /// <summary>An object.</summary>
                public class Object
                {
                    /// <summary>Identifier for the identifier.</summary>
                    private string _id;

                    /// <summary>Gets or sets the identifier for the identifier.</summary>
                    /// <value>The identifier for the identifier.</value>
                    public string id { get => _id; set => _id = value; }
                }
            }
        }

        /// <summary>Request for zoom wh.</summary>
        public class ZoomWHRequest
        {
            /// <summary>The event timestamp.</summary>
            private string _eventTs;
            /// <summary>The event.</summary>
            private string _event;
            /// <summary>The payload.</summary>
            private Payload _payload;

            /// <summary>Gets or sets the event timestamp.</summary>
            /// <value>The event timestamp.</value>
            public string event_ts { get => _eventTs; set => _eventTs = value; }
            /// <summary>Gets or sets the event.</summary>
            /// <value>The event.</value>
            public string @event { get => _event; set => _event = value; }
            /// <summary>Gets or sets the payload.</summary>
            /// <value>The payload.</value>
            public Payload payload { get => _payload; set => _payload = value; }

            /// <summary>A payload.</summary>
            public class Payload
            {
                /// <summary>The plain token.</summary>
                private string _plainToken;
                /// <summary>The object.</summary>
                private Object _object;

                /// <summary>Gets or sets the plain token.</summary>
                /// <value>The plain token.</value>
                public string plainToken { get => _plainToken; set => _plainToken = value; }
                /// <summary>Gets or sets the object.</summary>
                /// <value>The object.</value>
                public Object @object { get => _object; set => _object = value; }

                /// <summary>An object.</summary>
                public class Object
                {
                    /// <summary>Identifier for the identifier.</summary>
                    private string _id;
                    /// <summary>The participant.</summary>
                    private Participant _participant;

                    /// <summary>Gets or sets the identifier for the identifier.</summary>
                    /// <value>The identifier for the identifier.</value>
                    public string id { get => _id; set => _id = value; }
                    /// <summary>Gets or sets the participant.</summary>
                    /// <value>The participant.</value>
                    public Participant participant { get => _participant; set => _participant = value; }

                    /// <summary>A participant.</summary>
                    public class Participant
                    {
                        /// <summary>The new role.</summary>
                        private string _newRole;

                        /// <summary>Gets or sets the new role.</summary>
                        /// <value>The new role.</value>
                        public string new_role { get => _newRole; set => _newRole = value; }
                    }
                }
            }
        }

        /// <summary>A request for the auto scale zoom meeting connector.</summary>
        public class AutoScaleZoomMeetingConnectorRequest
        {
            /// <summary>The encrypted v meeting resource.</summary>
            private string _encryptedVMeetingResource;

            /// <summary>Gets or sets the encrypted v meeting resource.</summary>
            /// <value>The encrypted v meeting resource.</value>
            public string EncryptedVMeetingResource { get => _encryptedVMeetingResource; set => _encryptedVMeetingResource = value; }
        }
    }
}
