/*
 * Gathers server-side form state for one request and turns it into client script. InitInstance
 * creates the manager and stores it in HttpContext.Items, or in a thread-static field when there
 * is no context. Focus wiring fills a list of field client IDs and checkbox script snippets. The
 * Ensure* checks queue error calls through AddFormInputError. RegisterFormInputControls reads the
 * lists at call time and registers the embedded forminput.js, a RegisterFormInputElements function
 * and a startup call to it. ShowFormInputErrors registers one startup script that clears old
 * errors and then shows the queued ones, so all wiring and validation must happen before these two
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web.FormInput
{
    public class FormInputManager
    {
        /// <summary>
        /// Used only when HttpContext.Current is null; ThreadStatic gives each thread its own copy.
        /// </summary>
        [ThreadStatic]
        private static FormInputManager _Instance;
        private Page _Page;

        protected List<string> FormInputElements;
        protected List<string> FormInputFocusScripts;
        /// <summary>
        /// Created on the first AddFormInputError; null means no errors were queued.
        /// </summary>
        protected List<string> FormInputErrors = null;

        public bool HasFormInputErrors
        {
            get 
            {
                return FormInputErrors != null && FormInputErrors.Count > 0;
            }
        }

        /// <summary>
        /// Only reads the instance and never creates one, so it returns null until InitInstance has
        /// run for this request or thread.
        /// </summary>
        public static FormInputManager Instance
        {
            get
            {
                if (HttpContext.Current == null)
                {
                    return _Instance;
                }
                else
                {
                    if (HttpContext.Current.Items["FormInputManager"] != null)
                    {
                        return (FormInputManager)HttpContext.Current.Items["FormInputManager"];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Private, so InitInstance is the only way to create an instance.
        /// </summary>
        private FormInputManager(Page page)
        {
            _Page = page;
            FormInputElements = new List<string>();
            FormInputFocusScripts = new List<string>();
        }

        public void AddActivateFormInput(CheckBox control, FormInputField formInputField)
        {
            if (formInputField == null)
            {
                throw new ArgumentNullException("formInputField");
            }

            AddActivateFormInput(control, formInputField.ClientID);
        }

        public void AddActivateFormInput(CheckBox control, string formInputID)
        {
            StringBuilder scriptBlock;

            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (formInputID == null)
            {
                throw new ArgumentNullException("formInputID");
            }
            if (formInputID == String.Empty)
            {
                throw new ArgumentOutOfRangeException("formInputID", "Cannot be an empty string.");
            }

            // Each field ID is recorded once, however many controls point at it, so the generated
            // formInputs array has one entry per field.
            if(!FormInputElements.Contains(formInputID))
            {
                FormInputElements.Add(formInputID);
            }

            // Unlike the WebControl overload, a checkbox gets a script snippet that sets onfocus
            // on the client, emitted later inside RegisterFormInputElements. For example: fElem =
            // $get('chk1'); fElem.onfocus = function() { activateFormInput('field1'); }.
            scriptBlock = new StringBuilder();
            scriptBlock.Append("fElem = $get('");
            scriptBlock.Append(control.ClientID);
            scriptBlock.Append("');\r\n");
            scriptBlock.Append("fElem.onfocus = function() { activateFormInput('");
            scriptBlock.Append(formInputID);
            scriptBlock.Append("'); }\r\n");
            FormInputFocusScripts.Add(scriptBlock.ToString());
        }

        public void AddActivateFormInput(WebControl control, FormInputField formInputField)
        {
            if (formInputField == null)
            {
                throw new ArgumentNullException("formInputField");
            }

            AddActivateFormInput(control, formInputField.ClientID);
        }
        
        public void AddActivateFormInput(WebControl control, string formInputID)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (formInputID == null)
            {
                throw new ArgumentNullException("formInputID");
            }
            if (formInputID == String.Empty)
            {
                throw new ArgumentOutOfRangeException("formInputID", "Cannot be an empty string.");
            }

            if (!FormInputElements.Contains(formInputID))
            {
                FormInputElements.Add(formInputID);
            }

            // Adds the onfocus handler as an attribute of the control itself, so no queued script
            // is needed.
            control.Attributes.Add("onfocus", "activateFormInput('" + formInputID + "');");
        }

        public void AddActivateFormInputs()
        {
            // If the page has no server form, _Page.Form is null and the walk throws
            // ArgumentNullException.
            AddActivateFormInputs(_Page.Form);
        }

        private void AddActivateFormInputs(Control parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            // Invisible controls and everything beneath them are skipped.
            if (!parent.Visible) return;

            foreach (Control control in parent.Controls)
            {
                // A FormInputField walks its own subtree, so the manager does not descend further.
                // Any field nested inside it is registered against the outer field.
                if (control is FormInputField)
                {
                    ((FormInputField)control).ActivateOnAllChildControlsSelected();
                }
                else
                {
                    AddActivateFormInputs(control);
                }
            }
        }

        public void AddAndRegisterFormInputControls()
        {
            // Fresh lists keep a second call from repeating entries; FormInputErrors is left as it
            // is.
            FormInputElements = new List<string>();
            FormInputFocusScripts = new List<string>();

            AddActivateFormInputs(_Page.Form);
            RegisterFormInputControls();
        }

        public void AddFormInputError(FormInputField formInputField, string message)
        {
            if (formInputField == null)
            {
                throw new ArgumentNullException("formInputField");
            }

            AddFormInputError(formInputField.ClientID, message);
        }

        public void AddFormInputError(string formInputID, string message)
        {
            StringBuilder scriptBlock;

            if (formInputID == null)
            {
                throw new ArgumentNullException("formInputID");
            }
            if (formInputID == String.Empty)
            {
                throw new ArgumentOutOfRangeException("formInputID", "Cannot be an empty string.");
            }
            if(message == null)
            {
                throw new ArgumentNullException("message");
            }
            if (message == String.Empty)
            {
                throw new ArgumentOutOfRangeException("message", "Cannot be an empty string.");
            }
            
            if(FormInputErrors == null)
            {
                FormInputErrors = new List<string>();
            }

            scriptBlock = new StringBuilder();
            // Produces, for example: showFormInputError($get("field1"), "Name is required.");
            scriptBlock.Append("showFormInputError($get(\"");
            scriptBlock.Append(formInputID);
            scriptBlock.Append("\"), \"");
            // The message is encoded for a script string before it is inserted between double
            // quotes.
            scriptBlock.Append(HttpUtility.JavaScriptStringEncode(message));
            scriptBlock.Append("\");\r\n");
            FormInputErrors.Add(scriptBlock.ToString());
        }

        public bool EnsureFilledIn(ListControl control, string formInputID, string message)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // No selection, or a selected item whose value is "0", counts as not filled in, so a
            // placeholder item with value "0" fails.
            if ((control.SelectedItem == null) || (control.SelectedItem.Value == "0"))
            {
                AddFormInputError(formInputID, message);
                return false;
            }

            return true;
        }

        public bool EnsureFilledIn(TextBox control, string formInputID, string message)
        {
            return EnsureFilledIn(control, formInputID, message, null, null);
        }

        public bool EnsureFilledIn(TextBox control, string formInputID, string message, string pattern, string patternMessage)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // Whitespace-only text counts as empty, and this check returns before the pattern
            // test, so at most one error is queued per call.
            if (control.Text.Trim() == String.Empty)
            {
                AddFormInputError(formInputID, message);
                return false;
            }

            // The pattern test runs only for a non-empty pattern, against the untrimmed text, and
            // it reports patternMessage.
            if(!String.IsNullOrEmpty(pattern) && !EnsureMatchesPattern(control, formInputID, pattern, patternMessage))
            {
                return false;
            }

            return true;
        }

        public bool EnsureMatchesDate(TextBox control, string formInputID, bool required, string message)
        {
            DateTime date;

            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // Only zero-length text is skipped when the field is not required. Whitespace-only or
            // empty required text reaches TryParse, which parses with the current culture, and
            // fails.
            if ((control.Text.Length == 0) && !required)
            {
                return true;
            }
            if (!DateTime.TryParse(control.Text, out date))
            {
                AddFormInputError(formInputID, message);
                return false;
            }

            return true;
        }

        public bool EnsureMatchesPattern(TextBox control, string formInputID, string pattern, string message)
        {
            Regex regex;

            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // IsMatch finds a match anywhere in the text unless the pattern is anchored; for
            // example, \d+ matches "a1".
            regex = new Regex(pattern);
            if (!regex.IsMatch(control.Text))
            {
                AddFormInputError(formInputID, message);
                return false;
            }

            return true;
        }

        public bool EnsureOnlyDigits(TextBox control, string formInputID, string message, int minLength)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // The digit test uses the trimmed text, while the length test uses the raw text. Empty
            // text passes the digit test. With minLength 3, the input "12 " trims to "12", which
            // is all digits, and its raw length 3 passes. Char.IsDigit accepts any Unicode decimal
            // digit.
            if (!IsOnlyDigits(control.Text.Trim()) || ((minLength > 0) && (control.Text.Length < minLength)))
            {
                AddFormInputError(formInputID, message);
                // Replaces the control's whole CssClass, not only one class name.
                control.CssClass = "errorControl";
                return false;
            }
            
            return true;
        }

        public static FormInputManager InitInstance(Page page)
        {
            FormInputManager formInputManager;

            // An existing instance is returned as it is, and the page argument is then ignored.
            if (Instance == null)
            {
                formInputManager = new FormInputManager(page);
                if (HttpContext.Current == null)
                {
                    _Instance = formInputManager;
                    return formInputManager;
                }
                else
                {
                    HttpContext.Current.Items["FormInputManager"] = formInputManager;
                    return formInputManager;
                }                
            }

            return Instance;
        }
        
        /// <summary>
        /// An empty string returns true; a null string throws when foreach enumerates it.
        /// </summary>
        public static bool IsOnlyDigits(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsDigit(c))
                {
                    return false;
                }
            }

            return true;
        }

        public void RegisterFormInputControls()
        {
            StringBuilder scriptBlock = new StringBuilder("function RegisterFormInputElements() {\r\n");
            ClientScriptProxy proxy;
            string scriptUrl;

            // Indexes run from 0 to Count-1 in insertion order. The generated function assigns
            // into formInputs without declaring it.
            for (int loop = 0; loop < FormInputElements.Count; loop++)
            {
                scriptBlock.Append("formInputs[");
                scriptBlock.Append(loop);
                scriptBlock.Append("] = new FormInputElement(\"");
                scriptBlock.Append(FormInputElements[loop]);
                scriptBlock.Append("\");\r\n");
            }

            // fElem is declared once, and each checkbox snippet then reuses it.
            if (FormInputFocusScripts.Count > 0)
            {
                scriptBlock.Append("var fElem;\r\n");
            }
            foreach (string script in FormInputFocusScripts)
            {
                scriptBlock.Append(script + "\r\n");
            }

            scriptBlock.Append("}\r\n");

            proxy = ClientScriptProxy.Current;
            // The script URL points at the assembly's embedded forminput.js resource, keyed by
            // this type.
            scriptUrl = proxy.GetWebResourceUrl(_Page, GetType(), "LanraZo.Web.FormInput.forminput.js");

            proxy.RegisterClientScriptInclude(_Page, GetType(), "LanraZo.Web.FormInput", scriptUrl);
            proxy.RegisterClientScriptBlock(_Page, typeof(Page), "regforminputlements", scriptBlock.ToString(), true);
            // The try/catch swallows any error thrown by the generated function when the startup
            // script runs.
            proxy.RegisterStartupScript(_Page, typeof(Page), "regforminputs", "try{RegisterFormInputElements();}catch(err){}\r\n", true);
        }

        public void ShowFormInputErrors()
        {
            StringBuilder scriptBlock;

            if (HasFormInputErrors)
            {
                scriptBlock = new StringBuilder();

                // Nothing is registered when no errors are queued. Otherwise clearFormInputErrors
                // runs first, followed by each queued call in the order it was added.
                scriptBlock.Append("clearFormInputErrors();\r\n");
                foreach(string script in FormInputErrors)
                {
                    scriptBlock.Append(script);
                }

                ClientScriptProxy.Current.RegisterStartupScript(_Page, typeof(Page), "callAddErrorMessages", scriptBlock.ToString(), true);
            }
        }
    }
}
