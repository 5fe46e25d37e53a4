/*
 * Groups connection settings for three outside services as plain mutable holders. The first holds
 * a VScan service endpoint with user, password and org ID. The second holds a meeting API's site,
 * key, secret, host user, account, and SDK key and secret. The third holds RingCentral client and
 * login credentials plus the details of one fax. None of the classes validates, derives or checks
 * its values, and each property simply reads and writes its own backing field.
 */
namespace SecondOpinion
{
    public class VScanInfo
        {
            /// <summary>
            /// Every field starts as null, so reading a setting that was never assigned returns
            /// null.
            /// </summary>
            private string _VScanServiceURL;
            private string _VScanUserId;
            private string _VScanPassword;
            private string _VScanOrgId;

            public string VScanServiceURL
            {
                get { return _VScanServiceURL; }
                set { _VScanServiceURL = value; }
            }

            public string VScanUserId
            {
                get { return _VScanUserId; }
                set { _VScanUserId = value; }
            }

            public string VScanPassword
            {
                get { return _VScanPassword; }
                set { _VScanPassword = value; }
            }

            public string VScanOrgId
            {
                get { return _VScanOrgId; }
                set { _VScanOrgId = value; }
            }
        }

    public class VMeetingCredentialInfo
    {
        /// <summary>
        /// Holds an API key and secret alongside a separate SDK key and secret; the two pairs are
        /// independent fields, and setting one does not set the other.
        /// </summary>
        private string _apiSite;
        private string _apiKey;
        private string _apiSecret;
        private string _HostUserId;
        private string _AccountId;
        private string _sdkKey;
        private string _sdkSecret;

        public string apiSite
        {
            get { return _apiSite; }
            set { _apiSite = value; }
        }
        public string apiKey
        {
            get { return _apiKey; }
            set { _apiKey = value; }
        }
        public string apiSecret
        {
            get { return _apiSecret; }
            set { _apiSecret = value; }
        }
        public string HostUserId
        {
            get { return _HostUserId; }
            set { _HostUserId = value; }
        }
        public string AccountId
        {
            get { return _AccountId; }
            set { _AccountId = value; }
        }
        public string sdkKey
        {
            get { return _sdkKey; }
            set { _sdkKey = value; }
        }
        public string sdkSecret
        {
            get { return _sdkSecret; }
            set { _sdkSecret = value; }
        }
    }

    public class RingCentralCredentialInfo
    {
        /// <summary>
        /// Combines client credentials (ClientID, ClientSecret) with login values (Username,
        /// Password, Extension) in one object.
        /// </summary>
        private string _ClientID;
        private string _ClientSecret;
        private string _Username;
        private string _Password;
        private string _Extension;
        /// <summary>
        /// Production is a bool, so it reads false until it is set explicitly.
        /// </summary>
        private bool _Production;
        /// <summary>
        /// The remaining fields hold exactly one recipient number and name and one file path per
        /// instance.
        /// </summary>
        private string _RecipientFaxNumber;
        private string _RecipientName;
        private string _InteropGateway;
        private string _FileToSendPath;

        public string ClientID
        {
            get { return _ClientID; }
            set { _ClientID = value; }
        }

        public string ClientSecret
        {
            get { return _ClientSecret; }
            set { _ClientSecret = value; }
        }

        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public string Extension
        {
            get { return _Extension; }
            set { _Extension = value; }
        }

        public bool Production
        {
            get { return _Production; }
            set { _Production = value; }
        }

        public string RecipientFaxNumber
        {
            get { return _RecipientFaxNumber; }
            set { _RecipientFaxNumber = value; }
        }

        public string RecipientName
        {
            get { return _RecipientName; }
            set { _RecipientName = value; }
        }

        public string InteropGateway
        {
            get { return _InteropGateway; }
            set { _InteropGateway = value; }
        }

        public string FileToSendPath
        {
            get { return _FileToSendPath; }
            set { _FileToSendPath = value; }
        }
    }
}
