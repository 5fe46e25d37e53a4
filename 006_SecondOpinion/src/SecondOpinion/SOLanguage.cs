/*
 * Lets a page switch its display language among a fixed list of cultures and keeps the choice in a
 * browser cookie. Each of the three selector properties builds its markup once on first read. Each
 * preselects or marks the culture named by the cookie, falling back to the page's current
 * UICulture. Each also registers a startup script that writes the picked culture name to that
 * cookie and posts the page back. On the next request, Init calls SetLanguageFromCookie, which
 * reads the same cookie through GetCookieValue and applies it to the page's Culture and UICulture.
 */
using System;
using System.Linq;
using System.Web;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    public class SOLanguage
    {
        /// <summary>
        /// Order matters: a selector's index 0 is the first entry here, and it stays selected
        /// whenever the current culture name matches none of them.
        /// </summary>
        private CultureInfo[] _supportedCultures = { new CultureInfo("en-US"), new CultureInfo("fr-CA") }; //languages to handle, use RFC 4646 language standard

        public CultureInfo[] supportedCultures { get { return _supportedCultures; } private set { _supportedCultures = value; } }

        /// <summary>
        /// Appended to the "SecondOpinionNET" prefix, this gives the cookie name
        /// "SecondOpinionNETCurrentUICulture" that the client scripts write and GetCookieValue
        /// reads.
        /// </summary>
        public const string cookieProp = "CurrentUICulture";

        /// <summary>
        /// Caches for the three selectors; each is built on first read and reused for the rest of
        /// this object's life.
        /// </summary>
        private DropDownList _ddlLanguages;
        private string _ddlLanguages2;
        private DropDownList _ddlLanguagesMobile;
        private SOBasePage _Page;

        public DropDownList ddlLanguages
        {
            get
            {
                // Built only once, so the selection reflects the cookie as it was on first read.
                if (_ddlLanguages == null)
                {
                    string currentCultureName = GetCookieValue(cookieProp);
                    if (String.IsNullOrEmpty(currentCultureName))
                    {
                        currentCultureName = _Page.UICulture;
                    }

                    int selectedIndex = 0;
                    _ddlLanguages = new DropDownList();
                    // No server-side postback on change; the registered script sets the cookie
                    // first and then posts back itself.
                    _ddlLanguages.AutoPostBack = false;
                    _ddlLanguages.Style.Add("background", "transparent");
                    _ddlLanguages.Style.Add("color", "White");
                    _ddlLanguages.Style.Add("border-width", "0px");
                    _ddlLanguages.CssClass = "ddlLanguages";

                    // Writes the chosen option's value, e.g. "fr-CA", into a cookie with a
                    // far-future expiry and path=/ so every page of the site sends it back.
                    string cookieScript = "document.cookie='" +
                        "SecondOpinionNET" + cookieProp + "=' + event.target.value + ';expires=Fri, 31 Dec 9999 23:59:59 GMT;path=/';";

                    string doPostBack = "__doPostBack(null, null);";

                    var script = @"
                        var langSelectors = document.querySelectorAll('.ddlLanguages');
                        for (var i = 0; i < langSelectors.length; i++) {
                            langSelectors[i].addEventListener('change', function (event) {
                                " + cookieScript + doPostBack + @"
                            });
                        }";

                    // Uses the same type and key as the mobile list's registration; the script
                    // hooks every element with the ddlLanguages class, which both lists carry, so
                    // one registration covers both.
                    ScriptManager.RegisterStartupScript(_Page, _Page.GetType(), "DoPostBackLanguageSelector", script, true);

                    for (int i = 0; i < supportedCultures.Count(); i++)
                    {
                        // Exact, case-sensitive name match: a cookie of "fr-CA" selects index 1,
                        // while an unknown name such as "de-DE" leaves index 0.
                        if (supportedCultures[i].Name == (currentCultureName))
                        {
                            selectedIndex = i;
                        }
                        _ddlLanguages.Items.Add(new ListItem()
                        {
                            Text = supportedCultures[i].NativeName,
                            Value = supportedCultures[i].Name
                        });

                    }
                    _ddlLanguages.SelectedIndex = selectedIndex;
                }
                return _ddlLanguages;
            }
        }

        public string ddlLanguages2
        {
            get
            {
                // Unlike the list controls, the cache is a string tested for emptiness, so an
                // empty result would be rebuilt on every read.
                if (String.IsNullOrEmpty(_ddlLanguages2))
                {
                    string currentCultureName = GetCookieValue(cookieProp);
                    if (String.IsNullOrEmpty(currentCultureName))
                    {
                        currentCultureName = _Page.UICulture;
                    }

                    // The click handler reads the culture name from the clicked anchor's
                    // data-SOLangName attribute rather than from a form value.
                    var cookieScript = "document.cookie='" +
                        "SecondOpinionNET" + cookieProp + "='+event.target.getAttribute('data-SOLangName')+';expires=Fri, 31 Dec 9999 23:59:59 GMT;path=/';";

                    var doPostBack = "__doPostBack(null, null);";

                    var script = @"var langSelectors = document.getElementsByClassName('ddLanguageItem');";
                    script = script + "for (var i = 0; i < langSelectors.length; i++) { langSelectors[i].addEventListener('click', (event) => {" + cookieScript + doPostBack + "}); }";

                    // Registered under its own key, so it is emitted alongside the list selectors'
                    // script rather than in its place.
                    ScriptManager.
                        RegisterStartupScript(_Page, _Page.GetType(), "DoPostBack", script, true);

                    for (int i = 0; i < supportedCultures.Count(); i++)
                    {
                        // The current culture's entry gets a check icon; the others are plain
                        // links.
                        if (supportedCultures[i].Name == (currentCultureName))
                        {
                            _ddlLanguages2 += "<a class='dropdown-item ddLanguageItem' data-SOLangName='" + supportedCultures[i].Name + "' href='#!'><div class='dropdown-item-icon'><i class='fas fa-check'></i></div>" + supportedCultures[i].NativeName + "</a>";
                        }
                        else
                        {
                            _ddlLanguages2 += "<a class='dropdown-item ddLanguageItem' data-SOLangName='" + supportedCultures[i].Name + "' href='#!'>" + supportedCultures[i].NativeName + "</a>";
                        }

                    }

                }
                return _ddlLanguages2;
            }
        }

        public DropDownList ddlLanguagesMobile
        {
            get
            {
                if (_ddlLanguagesMobile == null)
                {
                    string currentCultureName = GetCookieValue(cookieProp);
                    if (String.IsNullOrEmpty(currentCultureName))
                    {
                        currentCultureName = _Page.UICulture;
                    }

                    int selectedIndex = 0;
                    _ddlLanguagesMobile = new DropDownList();
                    _ddlLanguagesMobile.AutoPostBack = false;
                    // Carries the ddlLanguages class too, so the shared script attaches its change
                    // handler to this list as well; unlike the desktop list it gets no inline
                    // styles.
                    _ddlLanguagesMobile.CssClass = "ddlLanguages ddlLanguagesMobile";

                    string cookieScript = "document.cookie='" +
                        "SecondOpinionNET" + cookieProp + "=' + event.target.value + ';expires=Fri, 31 Dec 9999 23:59:59 GMT;path=/';";

                    string doPostBack = "__doPostBack(null, null);";

                    var script = @"
                        var langSelectors = document.querySelectorAll('.ddlLanguages');
                        for (var i = 0; i < langSelectors.length; i++) {
                            langSelectors[i].addEventListener('change', function (event) {
                                " + cookieScript + doPostBack + @"
                            });
                        }";

                    ScriptManager.RegisterStartupScript(_Page, _Page.GetType(), "DoPostBackLanguageSelector", script, true);

                    for (int i = 0; i < supportedCultures.Count(); i++)
                    {
                        if (supportedCultures[i].Name == (currentCultureName))
                        {
                            selectedIndex = i;
                        }
                        _ddlLanguagesMobile.Items.Add(new ListItem()
                        {
                            Text = supportedCultures[i].NativeName,
                            Value = supportedCultures[i].Name
                        });

                    }
                    _ddlLanguagesMobile.SelectedIndex = selectedIndex;
                }
                return _ddlLanguagesMobile;
            }
        }

        public SOLanguage(SOBasePage page)
        {
            _Page = page;
        }

        /// <summary>
        /// The cookie is applied only when the caller forces it or the bus reports that users may
        /// choose their language; otherwise the page keeps its own culture.
        /// </summary>
        public void Init(bool overrideConfigLangPref = false)
        {
            if (overrideConfigLangPref || SecondOpinionBus.Instance.GetAllowLanguagePreference())
            {
                SetLanguageFromCookie();
            }
        }

        public string GetCookieValue(string prop)
        {
            // Reads from the current request, so it needs an active HTTP context; returns "" when
            // the cookie is absent, which every caller treats as no preference.
            var context = HttpContext.Current;
            if (context.Request.Cookies["SecondOpinionNET" + prop] != null)
            {
                return context.Request.Cookies["SecondOpinionNET" + prop].Value.ToString();
            }

            return "";
        }

        public void SetLanguageFromCookie()
        {
            var currentCultureName = GetCookieValue(cookieProp);

            if (String.IsNullOrEmpty(currentCultureName))
            {
                // Falling back to the existing UICulture makes the assignment below re-apply the
                // current value.
                currentCultureName = _Page.UICulture;
            }

            try
            {
                // Sets UICulture first and then Culture to the same name, which is not checked
                // against supportedCultures; if a setter throws for an unusable name, the catch
                // swallows it and the request goes on.
                _Page.Culture = _Page.UICulture = currentCultureName;
            }
            catch (Exception)
            {
            }
        }

    }
}
