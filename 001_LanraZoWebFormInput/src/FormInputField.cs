/*
 * Wraps a field's child controls in a fixed block of div markup. The outer div carries the id,
 * class, DisplayStyle, style and default-button attributes. An optional label div comes next, then
 * a "fiField" div holding the children, then hidden instructions and error divs. Every setting
 * lives in ViewState, and each setter clears ChildControlsCreated. Focus wiring and error
 * reporting go to FormInputManager.Instance, so FormInputManager.InitInstance must already have
 * run for the current request or thread, or those calls fail on a null instance.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web.FormInput
{
    public class FormInputField : Panel
    {
        [Bindable(true)]
        [Description("CSS Class name applied to control.")]
        [Category("Appearance")]
        [DefaultValue("formInput")]
        public override string CssClass
        {
            get
            {
                return base.CssClass;
            }

            set
            {
                base.CssClass = value;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [Description("Specifies if the control has a validator")]
        [DefaultValue(true)]
        public bool HasValidator
        {
            get
            {
                // An unset value reads as true; after a set, the stored bool is returned.
                return (ViewState["HasValidator"] == null) || Convert.ToBoolean(ViewState["HasValidator"]);
            }

            set
            {
                ViewState["HasValidator"] = value;
                // Setting ChildControlsCreated to false makes ASP.NET run CreateChildControls
                // again on the next EnsureChildControls call; every setter here does the same.
                ChildControlsCreated = false;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [Description("Optional instructions for this field")]
        [DefaultValue("")]
        public string Instructions
        {
            get
            {
                string text = (string)ViewState["Instructions"];
                return text == null ? String.Empty : text;
            }

            set
            {
                ViewState["Instructions"] = value;
                ChildControlsCreated = false;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [Description("Specifies if this is a required field")]
        [DefaultValue(true)]
        public bool IsRequired
        {
            get
            {
                // Unlike HasValidator, an unset value reads as false, so the required marker
                // appears only once true has been stored.
                return (ViewState["IsRequired"] != null) && Convert.ToBoolean(ViewState["IsRequired"]);
            }

            set
            {
                ViewState["IsRequired"] = value;
                ChildControlsCreated = false;
            }
        }
        
        [Bindable(true)]
        [Category("Appearance")]
        [Description("The label for the field")]
        [DefaultValue("")]
        public string Label
        {
            get
            {
                string text = (string)ViewState["Label"];
                return text == null ? String.Empty : text;
            }

            set
            {
                ViewState["Label"] = value;
                ChildControlsCreated = false;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [Description("The ID of the first input control in the field. Used for the label.")]
        [DefaultValue("")]
        [IDReferenceProperty(typeof(WebControl))]
        public string TargetControlID
        {
            get
            {
                string text = (string)ViewState["TargetControlID"];
                return text == null ? String.Empty : text;
            }

            set
            {
                ViewState["TargetControlID"] = value;
                ChildControlsCreated = false;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [Description("Optional instructions for this field")]
        [DefaultValue("")]
        public string DisplayStyle
        {
            get
            {
                string text = (string)ViewState["DisplayStyle"];
                // An unset value reads as "block", so the DisplayStyle attribute is written unless
                // it is set to an empty string.
                return text == null ? "block" : text;
            }

            set
            {
                ViewState["DisplayStyle"] = value;
                ChildControlsCreated = false;
            }
        }

        public FormInputField()
        {
            // Writes through the overridden setter, so the outer div gets class="formInput" unless
            // a page changes it.
            CssClass = "formInput";
        }

        public void ActivateOnAllChildControlsSelected()
        {
            ActivateOnAllChildControlsSelected(this, this);
        }

        /// <summary>
        /// Walks the whole subtree depth first and points every WebControl at formInputField.
        /// CheckBox is tested first because it is also a WebControl, and the WebControl overload
        /// would otherwise take it.
        /// </summary>
        private void ActivateOnAllChildControlsSelected(FormInputField formInputField, Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is CheckBox)
                {
                    FormInputManager.Instance.AddActivateFormInput((CheckBox)control, formInputField);
                }
                else if (control is WebControl)
                {
                    FormInputManager.Instance.AddActivateFormInput((WebControl)control, formInputField);
                }

                // Recursion runs for every child, containers included, so inputs nested inside
                // other controls are also reached.
                ActivateOnAllChildControlsSelected(formInputField, control);
            }
        }

        public void ActivateOnControlSelected(CheckBox control)
        {
            FormInputManager.Instance.AddActivateFormInput(control, this);
        }

        public void ActivateOnControlSelected(WebControl control)
        {
            FormInputManager.Instance.AddActivateFormInput(control, this);
        }

        /// <summary>
        /// Writes name="value" straight to the output with a leading space, so it can sit between
        /// hand-written tag text; value is written exactly as passed.
        /// </summary>
        private void AddAttribute(HtmlTextWriter writer, string name, string value)
        {
            writer.Write(" ");
            writer.Write(name);
            writer.Write("=\"");
            writer.Write(value);
            writer.Write("\"");
        }

        /// <summary>
        /// Panel's Render writes the children between this method and RenderEndTag, so they end up
        /// inside the "fiField" div opened at the end of this method.
        /// </summary>
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"");
            writer.Write(ClientID);
            writer.Write("\"");

            if (!String.IsNullOrEmpty(CssClass))
            {
                AddAttribute(writer, "class", CssClass);
            }
            if (!String.IsNullOrEmpty(DisplayStyle))
            {
                AddAttribute(writer, "DisplayStyle", DisplayStyle);
            }            
            if (Style.Count > 0)
            {
                AddAttribute(writer, "style", Style.Value);
            }
            if (!String.IsNullOrEmpty(DefaultButton))
            {
                Control buttonControl = FindControl(DefaultButton);
                if (buttonControl != null)
                {
                    // The &#39; entities stand for single quotes inside the double-quoted
                    // attribute. FindControl resolves DefaultButton from this control, and the
                    // button's ClientID is passed to the handler.
                    AddAttribute(writer, "onkeypress", "javascript:return WebForm_FireDefaultButton(event, &#39;" + buttonControl.ClientID + "&#39;)");
                }
            }
            writer.Write('>');
            writer.WriteLine();
            // Balanced by the Indent-- at the start of RenderEndTag.
            writer.Indent++;

            if (!String.IsNullOrEmpty(Label))
            {
                writer.Write("<div");
                AddAttribute(writer, "class", "fiLabel");
                writer.Write("><label");
                if (!String.IsNullOrEmpty(TargetControlID))
                {
                    // TargetControlID is written as given, so the label points at the input only
                    // if this value equals that input's rendered id.
                    AddAttribute(writer, "for", TargetControlID);
                }
                AddAttribute(writer, "class", "fiLabelNormal");
                writer.Write(">");
                writer.Write(Label);
                if (IsRequired)
                {
                    writer.Write("<span");
                    AddAttribute(writer, "title", "required");
                    AddAttribute(writer, "class", "fiRequired");
                    writer.Write(">* </span>");
                }
                writer.Write("</label></div>");
                writer.WriteLine();
            }
            // Left open here; the first "</div>" in RenderEndTag closes it.
            writer.Write("<div");
            AddAttribute(writer, "class", "fiField");
            writer.Write(">");
        }

        public override void RenderEndTag(HtmlTextWriter writer)
        {
            writer.Indent--;
            writer.Write("</div>");

            if (!String.IsNullOrEmpty(Instructions))
            {
                writer.Write("<div");
                AddAttribute(writer, "class", "fiInstructions");
                // The instructions and error divs are both rendered with display: none.
                AddAttribute(writer, "style", "display: none");
                writer.Write(">");
                writer.Write(Instructions);
                writer.Write("</div>");
            }
            if (HasValidator)
            {
                writer.Write("<div");
                AddAttribute(writer, "class", "fiError");
                AddAttribute(writer, "style", "display: none");
                writer.Write(">");
                writer.Write("</div>");
            }

            // Closes the outer div opened at the start of RenderBeginTag.
            writer.Write("</div>");
        }

        public void ShowError(string msg)
        {
            // This only queues the message; nothing reaches the page until the manager's
            // ShowFormInputErrors registers its startup script.
            FormInputManager.Instance.AddFormInputError(this, msg);
        }
    }
}
