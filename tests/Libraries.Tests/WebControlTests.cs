/*
 * Renders ASP.NET pages in memory to check the markup and scripts that LanraZo.Web controls emit.
 * Each test page derives from FormPage, which puts one HtmlForm on the page and lets the subclass
 * fill it. PageRunner processes the page in a separate AppDomain with a hand-built HttpContext and
 * returns the HTML. It can then fetch the WebResource.axd script the page links to, so the tests
 * can check that the script defines the functions the markup calls.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LanraZo.Web;
using LanraZo.Web.FormInput;
using Xunit;

namespace Libraries.Tests
{
    public class WebControlTests
    {
        public abstract class FormPage : Page
        {
            protected abstract void Build(HtmlForm form);

            /// <summary>
            /// The form is built before base.OnInit raises Init, so its controls exist for every
            /// later page stage.
            /// </summary>
            protected override void OnInit(EventArgs e)
            {
                var form = new HtmlForm { ID = "form1" };
                Controls.Add(form);
                Build(form);
                base.OnInit(e);
            }
        }

        public class ConfirmButtonPage : FormPage
        {
            protected override void Build(HtmlForm form)
            {
                form.Controls.Add(new ConfirmButton { ID = "btnDelete", Text = "Delete", ConfirmText = "Delete it?" });
            }
        }

        // Validates as the site's pages do: register the fields, check them, show the errors.
        public class RequiredFieldPage : FormPage
        {
            /// <summary>
            /// The text is only blanks, and the test expects that to count as not filled in.
            /// </summary>
            readonly TextBox _Name = new TextBox { ID = "txtName", Text = "  " };

            protected override void Build(HtmlForm form)
            {
                var field = new FormInputField { ID = "fiName", Label = "Name", IsRequired = true };
                field.Controls.Add(_Name);
                form.Controls.Add(field);
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                FormInputManager manager = FormInputManager.InitInstance(this);
                manager.AddAndRegisterFormInputControls();
                // EnsureFilledIn returns false for the blank field, and errors are written out
                // only when the manager has recorded some.
                if (!manager.EnsureFilledIn(_Name, "fiName", "Name is required") && manager.HasFormInputErrors)
                    manager.ShowFormInputErrors();
            }
        }

        // Runs pages in an AppDomain of its own with this folder as the web application root:
        // once System.Web has read its configuration in a domain, ConfigurationManager there no
        // longer reads Libraries.Tests.dll.config, which the other tests need.
        public class PageRunner : MarshalByRefObject
        {
            public PageRunner()
            {
                // These app-domain values are what System.Web's hosting reads for the physical
                // application path, the virtual root and the framework install folder. The test
                // output folder becomes the application root, and the install folder is that of
                // the core library assembly.
                AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
                AppDomain.CurrentDomain.SetData(".appVPath", "/");
                AppDomain.CurrentDomain.SetData(".hostingVirtualPath", "/");
                AppDomain.CurrentDomain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            }

            /// <summary>
            /// The page type arrives as an assembly-qualified name, so it is resolved and the page
            /// is built inside the runner's own domain.
            /// </summary>
            public string Render(string pageType)
            {
                var output = new StringWriter();
                // The response writes into output, so the returned string is the whole rendered
                // page. HttpContext.Current is set so that code reading the ambient context finds
                // this one.
                var context = new HttpContext(new HttpRequest("test.aspx", "http://127.0.0.1/test.aspx", ""), new HttpResponse(output));
                HttpContext.Current = context;
                ((Page)Activator.CreateInstance(Type.GetType(pageType))).ProcessRequest(context);
                return output.ToString();
            }

            public string GetWebResource(string query)
            {
                var output = new StringWriter();
                // The worker request carries the handler name and query and writes the response
                // into output. AssemblyResourceLoader serves the embedded resource the query
                // names, and Flush pushes it into output before it is read.
                var context = new HttpContext(new SimpleWorkerRequest("WebResource.axd", query, output));
                ((IHttpHandler)new System.Web.Handlers.AssemblyResourceLoader()).ProcessRequest(context);
                context.Response.Flush();
                return output.ToString();
            }

            public static void Use(Action<PageRunner> use)
            {
                // The new domain uses this folder as its base, so it loads the same test assembly.
                // CreateInstanceAndUnwrap runs the constructor there and returns a proxy, because
                // PageRunner is a MarshalByRefObject. Unloading in finally discards System.Web's
                // state with the domain.
                AppDomain domain = AppDomain.CreateDomain("pages", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
                try { use((PageRunner)domain.CreateInstanceAndUnwrap(typeof(PageRunner).Assembly.FullName, typeof(PageRunner).FullName)); }
                finally { AppDomain.Unload(domain); }
            }
        }

        [Fact]
        public void ConfirmButtonIncludesTheCommonScriptThatDefinesItsHandler()
        {
            PageRunner.Use(runner =>
            {
                string html = runner.Render(typeof(ConfirmButtonPage).AssemblyQualifiedName);
                Assert.Contains("onclick=\"return ConfirmButtonClick(this, &#39;Delete it?&#39;);\"", html);
                Match include = Regex.Match(html, "<script src=\"WebResource.axd\\?([^\"]+)\" type=\"text/javascript\">");
                Assert.True(include.Success, html);
                // The src attribute is HTML-encoded, so the captured query is decoded before it is
                // requested.
                Assert.Contains("function ConfirmButtonClick(", runner.GetWebResource(WebUtility.HtmlDecode(include.Groups[1].Value)));
            });
        }

        [Fact]
        public void EmptyRequiredFieldGetsItsErrorShown()
        {
            PageRunner.Use(runner =>
            {
                string html = runner.Render(typeof(RequiredFieldPage).AssemblyQualifiedName);
                // The field registers in a client-side formInputs array, wires focus to
                // activateFormInput and renders an empty, hidden error box.
                Assert.Contains("formInputs[0] = new FormInputElement(\"fiName\");", html);
                Assert.Contains("onfocus=\"activateFormInput(&#39;fiName&#39;);\"", html);
                Assert.Contains("<div class=\"fiError\" style=\"display: none\"></div>", html);
                // The server-side error arrives as script that clears earlier errors and then
                // shows the message on the field's element.
                Assert.Matches("clearFormInputErrors\\(\\);\\s*showFormInputError\\(\\$get\\(\"fiName\"\\), \"Name is required\"\\);", html);
                Match include = Regex.Match(html, "<script src=\"WebResource.axd\\?([^\"]+)\" type=\"text/javascript\">");
                Assert.True(include.Success, html);
                Assert.Contains("function showFormInputError(", runner.GetWebResource(WebUtility.HtmlDecode(include.Groups[1].Value)));
            });
        }
    }
}
