/*
 * User control that renders a file input and a list panel, which the client-side MultiSelector
 * script from multifile.js turns into a multiple-file picker. Page_Load writes a caption with the
 * file-count limit and the configured maximum request size. It includes the script with the
 * assembly version in its query string, so each new version gets a new URL, and registers the
 * startup script that wires the two elements together. The upload button raises Click with
 * arguments built from the current request.
 */
using System;
using System.Text;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;

namespace SecondOpinion
{
    public delegate void MultipleFileUploadClick(object sender, FileCollectionEventArgs e);

    /// <summary>
    /// This is a custom MultipleFileUpload control.
    /// </summary>
    
    public partial class MultipleFileUpload1 : SOBaseUserControl
    {
        private int _Rows = 6;
        /// <summary>
        /// 0 means no file-count limit, both in the caption and in the generated script.
        /// </summary>
        private int _UpperLimit = 0;
        public event MultipleFileUploadClick Click;
        public int Rows
        {
            get { return _Rows; }
            // Values below 6 are raised to 6, so 3 becomes 6 and 10 stays 10.
            set { _Rows = value < 6 ? 6 : value; }
        }

        public int UpperLimit
        {
            get { return _UpperLimit; }
            set { _UpperLimit = value; }
        }

        #region Event Handlers
        protected void Page_Load( object sender, EventArgs e )
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (_UpperLimit == 0)
                builder.Append( "Maximum files: no limit" );
            else
            {
                builder.Append( "Maximum files: " );
                builder.Append( _UpperLimit );
            }
            builder.Append( " &nbsp;&nbsp;" );
            builder.Append( "Maximum combined size of all files: " );
            // Formatted with group separators, so 4096 shows as "4,096" in an English culture,
            // giving "Maximum combined size of all files: 4,096 KB".
            builder.Append( GetMaxRequestLength().ToString( "#,##0" ) );
            builder.Append( " KB" );
            lblCaption.Text = builder.ToString();

            //x.y.z.w x is major version, y is minor version, z is build, w is revision
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Page.ClientScript.RegisterClientScriptInclude( "multifile", ResolveUrl( "~/multifile.js?v=" + version) );
            Page.ClientScript.RegisterStartupScript( typeof( Page ), "MyScript", GetJavaScript() );
        }

        protected void btnUpload_Click( object sender, EventArgs e )
        {
            Click( this, new FileCollectionEventArgs( Request ) );
        }
        #endregion Event Handlers

        #region Helper Methods
        /// <summary>
        /// The block carries its own script tags because the three-argument RegisterStartupScript
        /// does not add them. ClientID lets the script find the elements under their rendered IDs,
        /// and the list panel is passed to MultiSelector before the file input is added.
        /// </summary>
        private string GetJavaScript()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append( "<script type='text/javascript'>" );
            if (_UpperLimit > 0)
                builder.AppendFormat( "var multi_selector = new MultiSelector( document.getElementById( '{0}' ), {1} );\n", pnlListBox.ClientID, _UpperLimit );
            else
                builder.AppendFormat( "var multi_selector = new MultiSelector( document.getElementById( '{0}' ));\n", pnlListBox.ClientID );
            builder.AppendFormat( "multi_selector.addElement( document.getElementById( '{0}' ) );\n", IpFile.ClientID );
            builder.Append( "</script>" );
            return builder.ToString();
        }

        private int GetMaxRequestLength()
        {
            // maxRequestLength is in kilobytes; 4096 is used only when the httpRuntime section
            // cannot be read.
            int rv = 4096;
            HttpRuntimeSection section = ConfigurationManager.GetSection( "system.web/httpRuntime" ) as HttpRuntimeSection;
            if (section != null)
                rv = section.MaxRequestLength;
            return rv;
        }
        #endregion Helper Methods
    }
}
