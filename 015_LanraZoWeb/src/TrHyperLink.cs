/*
 * Renders a hyperlink as a whole table row with one cell, in place of the base anchor. The cell
 * swaps CSS classes on mouse over and mouse out and navigates on click. The four properties hold
 * the off class, the hover class and the cell alignment. They start with the constructor's values
 * and are read only by Render.
 */
namespace LanraZo.Web
{
    using System.Web;
    using System.Web.Security;
    using System.Security.Principal;
    using System.ComponentModel.Design;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    [
    Designer("MFWebGadgets.TrHyperLinkDesigner, MFWebGadgets"),
    ]
    public class TrHyperLink : HyperLink 
    {
        /// <summary>
        /// Class written on the cell at render time and put back on mouseout.
        /// </summary>
        string _CssClassOff;
        /// <summary>
        /// Class set on mouseover; null or empty omits that handler.
        /// </summary>
        string _CssClassOn;
        VerticalAlign _VerticalAlign;
        HorizontalAlign _HorizontalAlign;

        [
        DefaultValue(""),
        Bindable(true),
        Category("Appearance"),
        Description("CSS class name applied to control when inactive.")
        ]
        public string CssClassOff
        {
            get { return _CssClassOff; }
            set { _CssClassOff = value; }
        }
        
        [
        DefaultValue(""),
        Bindable(true),
        Category("Appearance"),
        Description("CSS class name applied to control when hover.")
        ]
        public string CssClassOn
        {
            get { return _CssClassOn; }
            set { _CssClassOn = value; }
        }

        [
        DefaultValue(HorizontalAlign.Center),
        Bindable(true),
        Category("Appearance"),
        Description("Specifies the horizontal alignment of the text."),
        TypeConverter(typeof(EnumConverter))
        ]
        public HorizontalAlign HorizontalAlign
        {
            get { return _HorizontalAlign; }
            set { _HorizontalAlign = value; }
        }

        [
        DefaultValue(VerticalAlign.Middle),
        Bindable(true),
        Category("Appearance"),
        Description("Specifies the vertical alignment of the text."),
        TypeConverter(typeof(EnumConverter))
        ]
        public VerticalAlign VerticalAlign
        {
            get { return _VerticalAlign; }
            set { _VerticalAlign = value; }
        }

        /// <summary>
        /// A new instance starts with the classes themenuoff and themenuon and a centred,
        /// middle-aligned cell.
        /// </summary>
        public TrHyperLink()
        {
            _CssClassOff = "themenuoff";
            _CssClassOn = "themenuon";
            _VerticalAlign = VerticalAlign.Middle;
            _HorizontalAlign = HorizontalAlign.Center;
        }

        /// <summary>
        /// Base Render is never called, so only Text, NavigateUrl and the four properties here
        /// reach the markup. A control that is not visible writes nothing.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if(Visible)
            {
                writer.Write("<TR><TD class=\"");
                writer.Write(_CssClassOff);
                writer.Write("\" noWrap ");

                // Enum names are written as they are, so the defaults give align="Center" and
                // vAlign="Middle". NotSet drops the attribute.
                if( HorizontalAlign != HorizontalAlign.NotSet )
                {
                    writer.Write("align=\"");
                    writer.Write(HorizontalAlign.ToString());
                    writer.Write("\" ");
                }
                if( VerticalAlign != VerticalAlign.NotSet )
                {
                    writer.Write("vAlign=\"");
                    writer.Write(VerticalAlign.ToString());
                    writer.Write("\" ");
                }
                if( _CssClassOn != null && _CssClassOn.Length > 0 )
                {
                    writer.Write("onmouseover=\"this.className='");
                    writer.Write(_CssClassOn);
                    writer.Write("'\" ");
                }
                // An empty off class still writes class="" on the cell but adds no mouseout
                // handler.
                if( _CssClassOff != null && _CssClassOff.Length > 0 )
                {
                    writer.Write("onmouseout=\"this.className='");
                    writer.Write(_CssClassOff);
                    writer.Write("'\" ");
                }
                // The URL is resolved against the application, so "~/Menu.aspx" becomes a site
                // path. It is written both to the cell's click handler and to the inner anchor. An
                // empty NavigateUrl leaves a plain text cell with neither.
                if( NavigateUrl != null && NavigateUrl.Length > 0 )
                {
                    writer.Write("onclick=\"navigate('");
                    writer.Write(ResolveUrl(NavigateUrl));
                    writer.Write("')\"");
                }
                writer.Write(">");
                
                if( NavigateUrl != null && NavigateUrl.Length > 0 )
                {
                    writer.Write("<A href=\"");
                    writer.Write(ResolveUrl(NavigateUrl));
                    writer.Write("\">");
                }
                   
                writer.Write(Text);

                if( NavigateUrl != null && NavigateUrl.Length > 0 )
                {
                    writer.Write("</A>");
                }
                writer.Write("</TD></TR>");
            }
        }
    }
}
