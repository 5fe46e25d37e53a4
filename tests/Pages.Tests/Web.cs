/*
 * Builds the ASP.NET request context a page or handler runs under, makes pages whose declared
 * control fields are filled, and runs them. Context replaces the static _Request and Output and
 * sets HttpContext.Current. Page, Process, Invoke and Sent all act on the latest context, so calls
 * go Context, then Page and Process or Invoke, then Sent. Process, Invoke and Call cancel a
 * ThreadAbortException so a redirect or ended response returns control to the scenario.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Pages.Tests
{
    /// <summary>
    /// Requests as the site's pages get them, inside the site's domain: a context with session
    /// (and a signed-in user), a page whose declared controls exist, and the page run.
    /// </summary>
    static class Web
    {
        /// <summary>
        /// A worker request that is GET without a form body and POST with a URL-encoded one, and
        /// keeps the response bytes in Body.
        /// </summary>
        class Request : SimpleWorkerRequest
        {
            readonly byte[] _Body;
            public Request(string page, string query, string form, TextWriter output) : base(page, query, output)
            {
                // Null form means GET; an empty string still gives a POST with a zero-length body.
                _Body = form == null ? null : Encoding.UTF8.GetBytes(form);
            }
            public override string GetHttpVerbName() { return _Body == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return _Body; }
            /// <summary>
            /// The whole body is given up front, so the runtime reads nothing further.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public readonly MemoryStream Body = new MemoryStream();
            /// <summary>
            /// Every byte the response sends lands in Body, which Sent returns.
            /// </summary>
            public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
            public override string GetKnownRequestHeader(int index)
            {
                // Without these headers the runtime would not parse the POST body as form fields.
                if (_Body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (_Body != null && index == HeaderContentLength) return _Body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        public static StringWriter Output;
        /// <summary>
        /// Set by each Context call; Sent reads the latest request.
        /// </summary>
        static Request _Request;

        /// <summary>
        /// The bytes the response sent.
        /// </summary>
        public static byte[] Sent
        {
            get
            {
                // The pipeline would flush at the request's end.
                HttpContext.Current.Response.Flush();
                // Only bytes already flushed to the worker request are in Body.
                return _Request.Body.ToArray();
            }
        }

        /// <summary>
        /// Makes the current context; user signs it in (session UserID and forms identity).
        /// </summary>
        public static HttpContext Context(string page, string query = "", string form = null, SecondOpinion.User user = null)
        {
            Output = new StringWriter();
            _Request = new Request(page, query, form, Output);
            var ctx = new HttpContext(_Request);
            // A new session id per call, with a 20-minute timeout and in-process mode, so no
            // session state carries over between contexts.
            var session = new HttpSessionStateContainer("s" + Guid.NewGuid().ToString("N"), new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(ctx, session);
            // Page code that reads HttpContext.Current sees this context.
            HttpContext.Current = ctx;
            if (user != null)
            {
                // Sign-in puts the user into the session as UserID and full name and sets a
                // principal.
                ctx.Session["UserID"] = user.UserID;
                ctx.Session["UserName"] = user.FirstName + " " + user.LastName;
                // A GenericIdentity with a non-empty name counts as authenticated; roles come from
                // the comma-separated Roles string.
                ctx.User = new GenericPrincipal(new GenericIdentity(user.UserName, "Forms"), user.Roles.Split(','));
            }
            return ctx;
        }

        /// <summary>
        /// The page with every declared control created and placed in the page's form, as the
        /// markup would have them.
        /// </summary>
        public static T Page<T>() where T : Control, new()
        {
            // Construction fills no control fields, so every control the markup would declare is
            // created here.
            T page = new T();
            var controls = new System.Collections.Generic.List<Control>();
            HtmlForm form = null;
            // Walks from T up to Page or UserControl; DeclaredOnly makes each level list only its
            // own fields, so none is handled twice.
            for (Type t = typeof(T); t != typeof(Page) && t != typeof(UserControl) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(page) == null
                        && f.FieldType.GetConstructor(Type.EmptyTypes) != null && !typeof(UserControl).IsAssignableFrom(f.FieldType))
                    {
                        // Only fields still null, of a concrete control type with a parameterless
                        // constructor and not a user control, get a new instance.
                        var c = (Control)Activator.CreateInstance(f.FieldType);
                        // The ID is the field name, as the markup's id would make it.
                        c.ID = f.Name;
                        // A ListView needs a layout holding an "itemPlaceholder" to bind; each
                        // item renders as an empty Literal.
                        if (c is System.Web.UI.WebControls.ListView)
                        {
                            ((System.Web.UI.WebControls.ListView)c).LayoutTemplate = new Template(() => new PlaceHolder { ID = "itemPlaceholder" });
                            ((System.Web.UI.WebControls.ListView)c).ItemTemplate = new Template(() => new Literal());
                        }
                        f.SetValue(page, c);
                        // The form is kept apart to become the parent; a head control is created
                        // but not placed.
                        if (c is HtmlForm) form = (HtmlForm)c;
                        else if (!(c is HtmlHead)) controls.Add(c);
                    }
            // For a UserControl type the fields are set but nothing is added to a control tree.
            if (page is Page)
            {
                // Without a declared form a "form1" form is made, since many controls must sit
                // inside one.
                form = form ?? new HtmlForm { ID = "form1" };
                page.Controls.Add(form);
                // A ScriptManagerProxy needs the ScriptManager the master page would hold.
                if (!controls.Any(c => c is ScriptManager) && controls.Any(c => c is ScriptManagerProxy))
                    form.Controls.Add(new ScriptManager { ID = "ScriptManager" });
                // Controls are added after any ScriptManager, in the order their fields were
                // found.
                foreach (Control c in controls)
                    form.Controls.Add(c);
            }
            return page;
        }

        class Template : ITemplate
        {
            readonly Func<Control> _Create;
            public Template(Func<Control> create) { _Create = create; }
            /// <summary>
            /// Each instantiation adds one new control from the factory to the container.
            /// </summary>
            public void InstantiateIn(Control container) { container.Controls.Add(_Create()); }
        }

        /// <summary>
        /// Runs the page's life cycle; a redirect that ends the response ends it here.
        /// </summary>
        public static void Process(Page page, HttpContext ctx)
        {
            // ProcessRequest runs the whole page life cycle on this context.
            Call(() => page.ProcessRequest(ctx));
        }

        /// <summary>
        /// Calls a page's (non-public) method, e.g. an event handler.
        /// </summary>
        public static object Invoke(object target, string method, params object[] args)
        {
            object result = null;
            Call(() =>
            {
                // Public or non-public, instance or static; a thread abort inside the target
                // reaches here wrapped in TargetInvocationException, so it is reset, while any
                // other exception propagates.
                try { result = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args); }
                catch (TargetInvocationException e) when (e.InnerException is ThreadAbortException) { Thread.ResetAbort(); }
            });
            // Stays null when the method returns nothing or the response was ended.
            return result;
        }

        public static T Field<T>(object target, string name)
        {
            // Searches the most derived type first, so a field hidden in a subclass wins.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(target);
            }
            // Thrown when no type in the chain declares the field.
            throw new MissingFieldException(name);
        }

        static void Call(Action a)
        {
            // ResetAbort cancels the abort from Response.End or a redirect, so the scenario goes
            // on after the call.
            try { a(); }
            catch (ThreadAbortException) { Thread.ResetAbort(); }
        }
    }
}
