namespace LanraZo.Web
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Text;
    using System.Security.Principal;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// TextBox used for entry of phone numbers with client-side formatting
    /// </summary>
    public class PhoneTextBox : TextBox
    {
        bool _AllowExtension;

        [
        DefaultValue(true),
        Bindable(true),
        Category("Behavior"),
        Description("Allow phone extension digits.")
        ]
        public bool AllowExtension
        {
            get { return _AllowExtension; }
            set { _AllowExtension = value; }
        }

        public string Phone
        {
            get
            {
                // Parse the digits as best we can.
                StringBuilder phone = new StringBuilder();
                // Letters are kept along with digits, so vanity letters pass through unconverted.
                // Every other character is dropped.
                string textRaw = this.Text.ToUpper();
                foreach( char c in textRaw )
                {
                    if( (('A' <= c && c <= 'Z') || ('0' <= c && c <= '9')) )
                    {
                        phone.Append(c);
                    }
                }

                // If there are more than 10 characters and the first is a '1', remove it
                if( phone.Length > 10 && phone[0] == '1' )
                {
                    // The 1 is stripped only when more than 10 characters remain, so a
                    // 10-character number that starts with 1 stays intact.
                    phone.Remove(0, 1); // begin = 0, length = 1
                }

                if( phone.Length < 10 )
                {
                    // Too short to format, return the characters as parsed
                    return phone.ToString();
                }
                else
                {
                    // Each insert offset counts the characters already inserted. Example:
                    // "555123456789" becomes "(555) 123-4567 x89", and exactly 10 characters give
                    // "(555) 123-4567". AllowExtension does not change this formatting.
                    phone.Insert(0,  '(');
                    phone.Insert(4, ") ");
                    phone.Insert(9, '-');
                    if( phone.Length > 14 )
                    {
                        phone.Insert(14, " x");
                    }
                    return phone.ToString();
                }
            }
        }

        public PhoneTextBox ()
        {
            _AllowExtension = true;
        }
        protected override void OnPreRender(EventArgs e)
        {
            // Register common client-side script shared by all controls
            Page.ClientScript.RegisterClientScriptInclude( "LanraZo.Web.Common", Page.ClientScript.GetWebResourceUrl(GetType(), "LanraZo.Web.Common.js"));

            // Prepend our client validation to any existing attribute.
            string ourOnFocusScript = "PhoneTextBoxFormat(this," + _AllowExtension.ToString().ToLower() + ");";
            // With no existing handler, the script gets a "javascript:" prefix. Otherwise ours is
            // placed in front of the existing one. ToLower turns the flag into the script literal
            // true or false.
            if( Attributes["onfocus"] == null )
            {
                Attributes["onfocus"] = "javascript:" + ourOnFocusScript;
            }
            else
            {
                Attributes["onfocus"] = ourOnFocusScript + Attributes["onfocus"];
            }
        
            base.OnPreRender(e);
        }


    }
}
