/*
 * Base page that gives each request lazily created helpers (language, business bus, security, web
 * helper), session-backed user identity, a license check, and a cached application path and
 * version. InitializeCulture sets up the language before the base culture step runs. Page_PreInit
 * runs CheckDown and then the cookie sign-in check before the page content loads. isValidLicense
 * fills isDemo, DaysLeftOnDemo and SitesCount as it goes, and redirects to the licensing page when
 * the license is not accepted. The ITestableControl wrappers let tests reach the protected
 * view-state methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Routing;
using SecondOpinion.Dal;
using myLFLib;

namespace SecondOpinion {
    /// <summary>
    /// Base page used in all our forms. Handles application security and login, and global cross-page events.
    /// </summary>
    public class SOBasePage : System.Web.UI.Page, ITestableControl {
        
        /// <summary>
        /// These three are set by isValidLicense and keep their defaults when it has not run on
        /// this page.
        /// </summary>
        public bool isDemo = false;
        public string DaysLeftOnDemo = "";
        public int SitesCount = 0;

        protected override void InitializeCulture() {
            Lang.Init(false); // Must call first
            base.InitializeCulture();
        }

        private readonly log4net.ILog _Log =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ISecondOpinionBus _Bus;

        private SOLanguage _Language;
        private SecurityHelper _Security;
        private WebHelper _WebHelper;

        private string _Version;

        /// <summary>
        /// Access to the language handler (singleton).
        /// </summary>
        public SOLanguage Lang
        {
            get
            {
                if (_Language == null)
                    _Language = new SOLanguage(this);

                return _Language;
            }
        }

        /// <summary>
        /// Provides access to the public api of the application.
        /// </summary>
        public ISecondOpinionBus Bus
        {
            // Takes SecondOpinionBus.Instance on first access and keeps it for this page instance;
            // Lang, Security and WebHelper follow the same create-once pattern, each built with
            // this page.
            get
            {
                if (_Bus == null)
                    _Bus = SecondOpinionBus.Instance;

                return _Bus;
            }
        }

        public SecurityHelper Security
        {
            get
            {
                if (_Security == null)
                    _Security = new SecurityHelper(this);

                return _Security;
            }
        }

        public WebHelper WebHelper
        {
            get
            {
                if (_WebHelper == null)
                    _WebHelper = new WebHelper(this);

                return _WebHelper;
            }
        }

        public int CurrentUserID
        {
            get
            {
                // Returns -1 when the session has no UserID, which callers can test as not signed
                // in.
                if (Session["UserID"] != null)
                    return Convert.ToInt32(Session["UserID"]);
                else
                    return -1;
            }
        }

        public string CurrentUserName
        {
            get
            {
                if (Session["UserName"] != null)
                    return Session["UserName"].ToString();
                else
                    return string.Empty;
            }
        }

        public User CurrentUser
        {
            get
            {
                // Looks the user up through the data layer on every access without caching, and
                // returns null when no one is signed in.
                if (Session["UserID"] != null) {
                    int UserID = Convert.ToInt32(Session["UserID"]);
                    return Bus.Dal.GetUserByUserID(UserID);
                }
                else
                    return null;
            }
        }

        public string PWRequirements
        {
            get { return PWRequirementsList(); }
        }


        /// <summary>
        /// Builds an HTML bullet list from the policy's requirement strings, inserted as they are;
        /// "8 characters" and "1 digit" give "&lt;ul&gt;&lt;li&gt;8
        /// characters&lt;/li&gt;&lt;li&gt;1 digit&lt;/li&gt;&lt;/ul&gt;", and an empty list gives
        /// "&lt;ul&gt;&lt;/ul&gt;".
        /// </summary>
        private string PWRequirementsList()
        {
            List<string> list = Bus.PasswordPolicyHandler.GetRequirements();
            string ret = "<ul>";

            foreach (string x in list)
            {
                ret += "<li>" + x + "</li>";
            }

            ret += "</ul>";
            return ret;
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            CheckDown();
            Security.CheckSignInFromCookie();
        }

        /// <summary>
        /// Decides whether the license lets the site run. The license file in the application's
        /// base directory must link, and then it must either be authorized with no more sites in
        /// the database than GetMaxFacil allows, or have demo days left. For example, 5 sites
        /// against a maximum of 3 fails, while an unauthorized file with 10 days left passes as a
        /// demo. The licensing handler then has the final say through IsWithinGracePeriod.
        /// </summary>
        public bool isValidLicense ()
        {
            bool ret = false;

            myLFLib.LF LFFile = new myLFLib.LF();
            string lfpath = AppDomain.CurrentDomain.BaseDirectory;


            if (LFFile.EstablishSOEnterpriseLink(lfpath, "SoEnterprise.lfs"))
            {
                if (LFFile.isAuthorized())
                {
                    using (UnitOfWorkScope uow = new UnitOfWorkScope())
                    {
                        // SitesCount is only set on the authorized path, so it stays 0 for a demo
                        // or a failed link.
                        SitesCount = uow.DbContext.Sites.Count();
                        if (SitesCount > LFFile.GetMaxFacil())
                        {
                            ret = false;
                        }
                        else
                        {
                            ret = true;
                        }
                    }
                }
                else
                {
                    int daysLeft = LFFile.DaysLeft();
                    if (daysLeft > 0)
                    {
                        isDemo = true;
                        DaysLeftOnDemo = daysLeft.ToString();
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            else
            {
                ret = false;
            }

            ret = Bus.LicensingHandler.IsWithinGracePeriod(ret);

            if(ret) //License is OK
            {
                return true;
            }
            else
            {
                // The path check keeps the licensing page from redirecting to itself; Redirect
                // with true ends the response, so false is returned only when the request is
                // already for the licensing page.
                if(this.Page.Request.Url.AbsolutePath != "/licensing.aspx")
                    this.Page.Response.Redirect("~/licensing.aspx", true);
                return false;
            }
        }



        private bool dropdeadDate(bool canContinue, LF LFFile)
        {
            if (canContinue == true)
            {//Let check demo version date
                DateTime t0 = DateTime.Now;
                DateTime dropdead = new DateTime(2014, 4, 20);
                if (t0 >= dropdead)
                {
                    if (LFFile.EstablishSOEnterpriseLink(AppDomain.CurrentDomain.BaseDirectory, "SoEnterprise.lfs"))
                    {
                        int rnd = LFFile.EncryptSessionCode();
                        int cmpBW = LFFile.GetCmpID();
                        int sessionCode = LFFile.DecryptSessionCode(rnd, cmpBW);
                        int encFacilCount = LFFile.EncryptFacilityLimit(0, cmpBW);

                        LFFile.doAuthorize(rnd, sessionCode, encFacilCount);
                    }
                }
            }
            return canContinue;
        }

        public void CheckDown()
        {
        }

        /// <summary>
        /// provides access to all sites (as user object) that user currently has access to.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Site> CurrentUserAvailableSites
        {
            get
            {
                // Passes CurrentUser, which is null when no one is signed in, so each access also
                // makes another user lookup.
                return Bus.GetUserAccessibleSites(CurrentUser);
            }
        }

        /// <summary>
        /// <para>This redirects the user to the website home page.</para>
        /// 
        /// </summary>
        public void RedirectToHomePage()
        {
            // "~/." resolves to the application root, whether the app sits at the site root or in
            // a virtual directory.
            Response.Redirect(this.Page.ResolveUrl("~/."));
        }

        #region Private Fields

        private string _appPath;

        #endregion Private Fields



        /// <summary>
        /// This an absolute path that ends in a slash like
        /// http://localhost/
        /// </summary>
        public string AppPath
        {
            get
            {
                // Global.GetAppPath is called again whenever the cached value is null or empty.
                if (string.IsNullOrEmpty(_appPath))
                {
                    _appPath = Global.GetAppPath();
                }

                return _appPath;
            }
        }

        public string Version
        {
            get
            {
                // Read from the executing assembly only once per page instance and reused after
                // that.
                if (_Version == null)
                {
                    // x.y.z.w - x is major version, y is minor version, z is build, w is revision
                    _Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                return _Version;
            }
        }


        #region ITestableControl Members

        #region Wrapper for core implementations
        /// <summary>
        /// Explicit interface members forward to the protected Control view-state methods, so tests
        /// can call them through ITestableControl.
        /// </summary>
        void ITestableControl.LoadViewState(object savedState)
        {
            LoadViewState(savedState);
        }

        object ITestableControl.SaveViewState()
        {
            return SaveViewState();
        }

        void ITestableControl.TrackViewState()
        {
            TrackViewState();
        }
        #endregion
        #endregion

    }
}
