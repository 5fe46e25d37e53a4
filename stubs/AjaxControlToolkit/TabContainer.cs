// Stand-in for AjaxControlToolkit's TabContainer and TabPanel (not served by any registry), as
// 006 reviewex uses them (tabs added/removed in code, ActiveTab, FindControl by tab ID, a tab
// declared in markup with a ContentTemplate). Renders a header strip of links and each tab as a
// div, only the active one shown; a click switches tabs in the browser and a hidden field posts
// the active tab's ID back.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [ParseChildren(typeof(TabPanel)), PersistChildren(true)]
    public class TabContainer : WebControl, INamingContainer
    {
        string _activeId;

        public TabContainer() : base(HtmlTextWriterTag.Div) { }

        public ControlCollection Tabs { get { return Controls; } }

        public TabPanel ActiveTab
        {
            get
            {
                TabPanel first = null;
                foreach (Control c in Controls)
                {
                    var t = c as TabPanel;
                    if (t == null || !t.Visible) continue;
                    if (t.ID == _activeId) return t;
                    if (first == null) first = t;
                }
                return first;
            }
            set { _activeId = value == null ? null : value.ID; }
        }

        /// <summary>
        /// Markup children other than TabPanel, such as whitespace literals or stray controls, are
        /// dropped silently here; the toolkit's TabContainer also skips literals but throws for any
        /// other non-TabPanel control.
        /// </summary>
        protected override void AddParsedSubObject(object obj)
        {
            if (obj is TabPanel) base.AddParsedSubObject(obj);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_activeId == null && Page != null && Page.IsPostBack)
                _activeId = Page.Request.Form[UniqueID + "$active"];
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ScriptManager.RegisterClientScriptBlock(this, typeof(TabContainer), "actSelectTab",
                "function actSelectTab(c,id){var r=document.getElementById(c);var n=r.querySelectorAll('[data-tab]');" +
                "for(var i=0;i<n.length;i++){var e=n[i];if(e.parentNode.parentNode!==r)continue;var on=e.getAttribute('data-tab')===id;" +
                "if(e.tagName==='A')e.className=on?'ajax__tab_tab ajax__tab_active':'ajax__tab_tab';else e.style.display=on?'':'none';}" +
                "document.getElementById(c+'_active').value=id;return false;}", true);
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            TabPanel active = ActiveTab;
            w.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_header");
            w.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (Control c in Controls)
            {
                var t = c as TabPanel;
                if (t == null || !t.Visible) continue;
                w.AddAttribute(HtmlTextWriterAttribute.Class, t == active ? "ajax__tab_tab ajax__tab_active" : "ajax__tab_tab");
                w.AddAttribute("data-tab", t.ID);
                w.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                w.AddAttribute(HtmlTextWriterAttribute.Onclick, "return actSelectTab('" + HttpUtility.JavaScriptStringEncode(ClientID) +
                    "','" + HttpUtility.JavaScriptStringEncode(t.ID) + "');");
                w.RenderBeginTag(HtmlTextWriterTag.A);
                w.WriteEncodedText(t.HeaderText ?? "");
                w.RenderEndTag();
            }
            w.RenderEndTag();

            w.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            w.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_active");
            w.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "$active");
            w.AddAttribute(HtmlTextWriterAttribute.Value, active == null ? "" : active.ID);
            w.RenderBeginTag(HtmlTextWriterTag.Input);
            w.RenderEndTag();

            w.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_body");
            w.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (Control c in Controls)
            {
                var t = c as TabPanel;
                if (t == null) continue;
                t.Attributes["data-tab"] = t.ID;
                if (t == active) t.Style.Remove("display"); else t.Style["display"] = "none";
                t.RenderControl(w);
            }
            w.RenderEndTag();
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class TabPanel : WebControl
    {
        public TabPanel() : base(HtmlTextWriterTag.Div) { }

        public string HeaderText { get; set; }

        [TemplateInstance(TemplateInstance.Single), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TabPanel))]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (ContentTemplate != null) ContentTemplate.InstantiateIn(this);
        }
    }
}
