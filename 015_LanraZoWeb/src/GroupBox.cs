/*
 * Renders a panel as a titled box with an optional footer, picking one of two layouts each time it
 * renders. When CssClass is set it writes nested divs whose classes and background images form a
 * title bar, a content area and a footer; otherwise it writes a fixed table with corner images and
 * cells filled with BorderColor. RenderBeginTag writes everything up to where child controls go
 * and leaves that element open; the panel's contents render next, and RenderEndTag closes it and
 * writes the rest. The properties are plain fields that only the two render methods read, so
 * values set in code are not kept in view state.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
    public class GroupBox : Panel
    {
        #region Properties

        // Fields
        private string _TitleText;

        /// <summary>
        /// A non-empty value makes the div layout write the title bar; the table layout always
        /// writes it into the header cell, even when empty.
        /// </summary>
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("Title of group box.")
        ]
        public string Text
        {
            get { return _TitleText; }
            set { _TitleText = value; }
        }

        private string _FooterText;
        /// <summary>
        /// A non-empty value, or either bottom corner URL, makes the div layout write the footer;
        /// the table layout never shows it.
        /// </summary>
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("Footer of group box.")
        ]
        public string FooterText
        {
            get { return _FooterText; }
            set { _FooterText = value; }
        }

        private string _TitleOuterCssClass;
        [
            Category("Appearance"),
            DefaultValue("groupTitle"),
            Bindable(true),
            Description("Css class of title bar outer div.")
        ]
        public string TitleOuterCssClass
        {
            // Null or empty falls back to the default, so setting "" brings back "groupTitle"
            // instead of removing the class; the emptiness check on this value in RenderBeginTag
            // therefore always passes.
            get { return string.IsNullOrEmpty(_TitleOuterCssClass) ? "groupTitle" : _TitleOuterCssClass; }
            set { _TitleOuterCssClass = value; }
        }

        private string _TitleInnerCssClass;
        [
            Category("Appearance"),
            DefaultValue("t"),
            Bindable(true),
            Description("Css class of title bar inner div.")
        ]
        public string TitleInnerCssClass
        {
            // Same fallback: a null or empty value reads back as "t".
            get { return string.IsNullOrEmpty(_TitleInnerCssClass) ? "t" : _TitleInnerCssClass; }
            set { _TitleInnerCssClass = value; }
        }

        private string _ContentCssClass;
        [
            Category("Appearance"),
            DefaultValue("groupContent"),
            Bindable(true),
            Description("Css class of content area.")
        ]
        public string ContentCssClass
        {
            // Same fallback: a null or empty value reads back as "groupContent".
            get { return string.IsNullOrEmpty(_ContentCssClass) ? "groupContent" : _ContentCssClass; }
            set { _ContentCssClass = value; }
        }

        private string _FooterOuterCssClass;
        [
            Category("Appearance"),
            DefaultValue("groupFooter"),
            Bindable(true),
            Description("Css class of footer outer div.")
        ]
        public string FooterOuterCssClass
        {
            // Same fallback: a null or empty value reads back as "groupFooter".
            get { return string.IsNullOrEmpty(_FooterOuterCssClass) ? "groupFooter" : _FooterOuterCssClass; }
            set { _FooterOuterCssClass = value; }
        }

        private string _FooterInnerCssClass;
        [
            Category("Appearance"),
            DefaultValue("f"),
            Bindable(true),
            Description("Css class of footer inner div.")
        ]
        public string FooterInnerCssClass
        {
            // Same fallback: a null or empty value reads back as "f".
            get { return string.IsNullOrEmpty(_FooterInnerCssClass) ? "f" : _FooterInnerCssClass; }
            set { _FooterInnerCssClass = value; }
        }

        private string _HelpLinkURL;
        [
            Category("Behavior"),
            DefaultValue(""),
            Bindable(true),
            Description("Link to Help topic.")
        ]
        public string HelpLinkURL
        {
            get { return _HelpLinkURL; }
            set { _HelpLinkURL = value; }
        }

        private string _HelpLinkURLTarget;
        [
            Category("Behavior"),
            DefaultValue(""),
            Bindable(true),
            Description("Help topic window target.")
        ]
        public string HelpLinkURLTarget
        {
            get { return _HelpLinkURLTarget; }
            set { _HelpLinkURLTarget = value; }
        }

        private string _HelpLinkImage;
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("Image for Help button.")
        ]
        public string HelpLinkImage
        {
            get { return _HelpLinkImage; }
            set { _HelpLinkImage = value; }
        }

        /// <summary>
        /// Div layout only: paints the title bar's inner div and, when set, takes precedence over
        /// TopSpriteImageUrl for that corner; a non-empty value alone also makes the title bar
        /// appear.
        /// </summary>
        private string _CornerTopLeftImageUrl;
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("URL of optional image to use for top left corner.")
        ]
        public string CornerTopLeftImageUrl
        {
            get { return _CornerTopLeftImageUrl; }
            set { _CornerTopLeftImageUrl = value; }
        }

        /// <summary>
        /// Div layout only: paints the title bar's outer div and, when set, takes precedence over
        /// TopSpriteImageUrl for that corner.
        /// </summary>
        private string _CornerTopRightImageUrl;
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("URL of optional image to use for top right corner.")
        ]
        public string CornerTopRightImageUrl
        {
            get { return _CornerTopRightImageUrl; }
            set { _CornerTopRightImageUrl = value; }
        }

        /// <summary>
        /// Div layout only: paints the footer's inner div, wins over BottomSpriteImageUrl, and a
        /// non-empty value alone makes the footer appear.
        /// </summary>
        private string _CornerBottomLeftImageUrl;
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("URL of optional image to use for bottom left corner.")
        ]
        public string CornerBottomLeftImageUrl
        {
            get { return _CornerBottomLeftImageUrl; }
            set { _CornerBottomLeftImageUrl = value; }
        }

        /// <summary>
        /// Div layout only: paints the footer's outer div and wins over BottomSpriteImageUrl for
        /// that corner.
        /// </summary>
        private string _CornerBottomRightImageUrl;
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("URL of optional image to use for bottom right corner.")
        ]
        public string CornerBottomRightImageUrl
        {
            get { return _CornerBottomRightImageUrl; }
            set { _CornerBottomRightImageUrl = value; }
        }

        /// <summary>
        /// Read only for a corner whose own URL is empty, and only inside a title bar that Text or
        /// a top corner URL already caused to be written; the sprite alone does not make the title
        /// bar appear.
        /// </summary>
        private string _TopSpriteImageUrl;
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("URL of optional PNG sprite image to use for top corners.")
        ]
        public string TopSpriteImageUrl
        {
            get { return _TopSpriteImageUrl; }
            set { _TopSpriteImageUrl = value; }
        }
        /// <summary>
        /// Vertical pixel offset at which the right-corner graphic starts inside the top sprite;
        /// the left corner is always taken from the sprite's top at 0px.
        /// </summary>
        private int _TopSpriteImageHeight;
        [
            Category("Appearance"),
            DefaultValue(0),
            Bindable(true),
            Description("Height of top left image in sprite.")
        ]
        public int TopSpriteImageHeight
        {
            get { return _TopSpriteImageHeight; }
            set { _TopSpriteImageHeight = value; }
        }

        /// <summary>
        /// Bottom counterpart of TopSpriteImageUrl, used only inside a footer that FooterText or a
        /// bottom corner URL caused to be written.
        /// </summary>
        private string _BottomSpriteImageUrl;
        [
            Category("Appearance"),
            DefaultValue(""),
            Bindable(true),
            Description("URL of optional PNG sprite image to use for bottom corners.")
        ]
        public string BottomSpriteImageUrl
        {
            get { return _BottomSpriteImageUrl; }
            set { _BottomSpriteImageUrl = value; }
        }
        /// <summary>
        /// Vertical pixel offset of the right-corner graphic inside the bottom sprite, used like
        /// TopSpriteImageHeight.
        /// </summary>
        private int _BottomSpriteImageHeight;
        [
            Category("Appearance"),
            DefaultValue(0),
            Bindable(true),
            Description("Height of bottom left image in sprite.")
        ]
        public int BottomSpriteImageHeight
        {
            get { return _BottomSpriteImageHeight; }
            set { _BottomSpriteImageHeight = value; }
        }
        #endregion

        private int GetDim(string value)
        {
            int result = 0;
            int.TryParse(value, out result);
            return -result;
        }

        /// <summary>
        /// Writes name="value" with a leading space straight to the writer, so it has to be called
        /// after the tag name and before the closing "&gt;"; the value goes out unchanged.
        /// </summary>
        private void AddAttribute(HtmlTextWriter writer, string name, string value)
        {
            writer.Write(" ");
            writer.Write(name);
            writer.Write("=\"");
            writer.Write(value);
            writer.Write("\"");
        }

        // Methods
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            // CssClass picks the layout, and RenderEndTag tests the same property, so it must not
            // change between the two calls or the closing markup will not match what was opened.
            if (!string.IsNullOrEmpty(this.CssClass))
            {
                // Group
                writer.Write("<div id=\"");
                // ClientID keeps the id unique when the control sits inside a naming container.
                writer.Write(this.ClientID);
                writer.Write("\"");
                if (!string.IsNullOrEmpty(this.CssClass))
                {
                    AddAttribute(writer, "class", this.CssClass);
                }
                // The control style (width, height, colours) and the inline Style entries are
                // combined into this attribute in the div branch.
                string styleValue = this.ControlStyle.GetStyleAttributes(this).Value + this.Style.Value;
                if (!string.IsNullOrEmpty(styleValue))
                {
                    AddAttribute(writer, "style", styleValue);
                }
                if (!string.IsNullOrEmpty(this.DefaultButton))
                {
                    // If no control matches DefaultButton, no onkeypress handler is written and
                    // Enter is not redirected to a button.
                    Control ctl = FindControl(this.DefaultButton);
                    // The &#39; entities decode to single quotes when the browser reads the
                    // attribute, so the script receives the button's ClientID as a string literal.
                    if (ctl != null)
                        AddAttribute(writer, "onkeypress", "javascript:return WebForm_FireDefaultButton(event, &#39;" + ctl.ClientID + "&#39;)");
                }
                writer.Write(">");
                writer.WriteLine();
                // HtmlTextWriter applies the indent at the start of each following line, which
                // nests the title and content markup.
                writer.Indent++;

                // The title bar appears only for title text or a top corner URL; the null checks
                // run on the raw fields, so sprite settings alone never trigger it.
                if (!string.IsNullOrEmpty(this._TitleText)
                    || !string.IsNullOrEmpty(this._CornerTopLeftImageUrl) || !string.IsNullOrEmpty(this._CornerTopRightImageUrl))
                {
                    // GroupTitle
                    writer.Write("<div ");
                    if (!string.IsNullOrEmpty(this.TitleOuterCssClass))
                    {
                        AddAttribute(writer, "class", this.TitleOuterCssClass);
                    }
                    // The outer div carries the top-right corner and the inner div the top-left,
                    // so each nested div needs only one background. ResolveUrl turns app-relative
                    // paths such as "~/img/tr.png" into paths the browser can request.
                    if (!string.IsNullOrEmpty(this.CornerTopRightImageUrl))
                    {
                        AddAttribute(writer, "style", "background: url(" + this.ResolveUrl(this.CornerTopRightImageUrl) + ") no-repeat right top;");
                    }
                    else if (!string.IsNullOrEmpty(this.TopSpriteImageUrl))
                    {
                        // With TopSpriteImageHeight 12 this writes "background-position: right
                        // -12px;", shifting the sprite up 12px so its lower part shows in the
                        // right corner, while the inner div shows the sprite from 0px 0px.
                        AddAttribute(writer, "style", "background-image: url(" + this.ResolveUrl(this.TopSpriteImageUrl) + "); background-repeat: no-repeat; background-position: right -" + this._TopSpriteImageHeight + "px;");
                    }
                    writer.Write(">");
                    writer.WriteLine();
                    writer.Indent++;
                    writer.Write("<div ");

                    if (!string.IsNullOrEmpty(this.TitleInnerCssClass))
                    {
                        AddAttribute(writer, "class", this.TitleInnerCssClass);
                    }
                    if (!string.IsNullOrEmpty(this.CornerTopLeftImageUrl))
                    {
                        AddAttribute(writer, "style", "background: url(" + this.ResolveUrl(this.CornerTopLeftImageUrl) + ") no-repeat left top;");
                    }
                    else if (!string.IsNullOrEmpty(this.TopSpriteImageUrl))
                    {
                        AddAttribute(writer, "style", "background-image: url(" + this.ResolveUrl(this.TopSpriteImageUrl) + "); background-repeat: no-repeat; background-position: 0px 0px;");
                    }
                    writer.Write(">");
                    writer.WriteLine();
                    writer.Indent++;
                    // The title sits inside the inner div, after both background styles are in
                    // place.
                    writer.Write(this._TitleText);
                    writer.Indent--;
                    writer.Write("</div>");
                    writer.WriteLine();
                    writer.Indent--;
                    writer.Write("</div>");
                    writer.WriteLine();
                }
                // GroupContent
                writer.Write("<div ");
                if (!string.IsNullOrEmpty(this.ContentCssClass))
                {
                    AddAttribute(writer, "class", this.ContentCssClass);
                }
                writer.Write(">");
            }
            else
            {
                // Table layout: the corner and spacer images are fixed paths resolved against the
                // page's URL, since they are not passed through ResolveUrl.
                writer.Write("<TABLE id=\"");
                writer.Write(this.ID);
                writer.Write("\" cellSpacing=\"0\" cellPadding=\"0\" align=\"center\" border=\"0\"");
                // Width is written only when set, through Unit.ToString, so 300 pixels becomes
                // width="300px".
                if (!this.Width.IsEmpty)
                {
                    writer.Write(" width=\"");
                    writer.Write(this.Width.ToString());
                    writer.Write("\"");
                }
                writer.Write(">");
                writer.WriteLine();
                writer.Indent++;
                writer.Write("<TR>");
                writer.WriteLine();
                writer.Indent++;
                writer.Write("<TD colspan=\"2\" vAlign=\"top\" width=\"15\" height=\"30\" bgColor=\"");
                // ColorTranslator.ToHtml gives a name for known colours and a hex string
                // otherwise, so Color.FromArgb(255, 0, 0) becomes "#FF0000".
                writer.Write(ColorTranslator.ToHtml(this.BorderColor));
                writer.Write("\"><IMG src=\"images/tl_corner.gif\"></TD>");
                writer.WriteLine();
                // The header row has a corner cell on each side spanning two columns and the title
                // cell between them, all filled with BorderColor.
                writer.Write("<TD noWrap align=\"middle\" height=\"30\" bgColor=\"");
                writer.Write(ColorTranslator.ToHtml(this.BorderColor));
                writer.Write("\" class=\"tablehead\">");
                writer.Write(this._TitleText);
                writer.Write("</TD>");
                writer.WriteLine();
                writer.Write("<TD colspan=\"2\" vAlign=\"top\" align=\"right\" width=\"15\" height=\"30\" bgColor=\"");
                writer.Write(ColorTranslator.ToHtml(this.BorderColor));
                writer.Write("\"><IMG src=\"images/tr_corner.gif\"></TD>");
                writer.WriteLine();
                writer.Indent--;
                writer.Write("</TR>");
                writer.WriteLine();
                // The second row starts with a 2px BorderColor cell for the left edge and a 6px
                // padding cell before the content cell.
                writer.Write("<tr>");
                writer.WriteLine();
                writer.Indent++;
                writer.Write("<TD width=\"2\" bgColor=\"");
                writer.Write(ColorTranslator.ToHtml(this.BorderColor));
                writer.Write("\"><IMG height=\"5\" src=\"images/spacer.gif\" width=\"2\"></TD>");
                writer.WriteLine();
                writer.Write("<td><IMG height=\"5\" src=\"images/spacer.gif\" width=\"6\"></td>");
                writer.WriteLine();
                // The content cell stays open for the child controls and is closed in
                // RenderEndTag; HorizontalAlign is written by its enum name, such as "Center".
                writer.Write("<TD ");
                if (this.HorizontalAlign != HorizontalAlign.NotSet)
                {
                    writer.Write("align=\"");
                    writer.Write(this.HorizontalAlign.ToString());
                    writer.Write("\" ");
                }
                writer.Write("width=\"100%\">");
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Branches on CssClass the same way RenderBeginTag does, first closing the element that
        /// method left open, then writing the footer or the bottom rows.
        /// </summary>
        public override void RenderEndTag(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(this.CssClass))
            {
                // Closes the content div left open at the end of RenderBeginTag.
                writer.Write("</div>");
                writer.WriteLine();
                // As with the title, the footer appears only for footer text or a bottom corner
                // URL; a bottom sprite alone does not trigger it.
                if (!string.IsNullOrEmpty(this._FooterText)
                    || !string.IsNullOrEmpty(this._CornerBottomLeftImageUrl) || !string.IsNullOrEmpty(this._CornerBottomRightImageUrl))
                {
                    // GroupFooter
                    writer.Write("<div ");
                    if (!string.IsNullOrEmpty(this.FooterOuterCssClass))
                    {
                        AddAttribute(writer, "class", this.FooterOuterCssClass);
                    }
                    // Mirrors the title bar: the outer div takes the bottom-right corner and the
                    // inner div the bottom-left, each preferring its explicit URL over the sprite.
                    if (!string.IsNullOrEmpty(this.CornerBottomRightImageUrl))
                    {
                        AddAttribute(writer, "style", "background: url(" + this.ResolveUrl(this.CornerBottomRightImageUrl) + ") no-repeat right bottom;");
                    }
                    else if (!string.IsNullOrEmpty(this.BottomSpriteImageUrl))
                    {
                        // With BottomSpriteImageHeight 8 the right corner shows the sprite shifted
                        // up 8px, and the inner div shows it from 0px 0px.
                        AddAttribute(writer, "style", "background: url(" + this.ResolveUrl(this.BottomSpriteImageUrl) + "); background-repeat: no-repeat; background-position: right -" + this._BottomSpriteImageHeight + "px;");
                    }
                    writer.Write(">");
                    writer.WriteLine();
                    writer.Indent++;
                    writer.Write("<div ");

                    if (!string.IsNullOrEmpty(this.FooterInnerCssClass))
                    {
                        AddAttribute(writer, "class", this.FooterInnerCssClass);
                    }
                    if (!string.IsNullOrEmpty(this.CornerBottomLeftImageUrl))
                    {
                        AddAttribute(writer, "style", "background: url(" + this.ResolveUrl(this.CornerBottomLeftImageUrl) + ") no-repeat left bottom;");
                    }
                    else if (!string.IsNullOrEmpty(this.BottomSpriteImageUrl))
                    {
                        AddAttribute(writer, "style", "background: url(" + this.ResolveUrl(this.BottomSpriteImageUrl) + "); background-repeat: no-repeat; background-position: 0px 0px;");
                    }
                    writer.Write(">");
                    writer.WriteLine();
                    writer.Indent++;
                    writer.Write(this._FooterText);
                    writer.Indent--;
                    writer.Write("</div>");
                    writer.WriteLine();
                    writer.Indent--;
                    writer.Write("</div>");
                    writer.WriteLine();
                }
                // GroupEnd
                writer.Write("</div>");
                writer.WriteLine();
            }
            else
            {
                // Closes the content cell, then adds a 6px padding cell and a 2px BorderColor cell
                // so the right edge matches the left.
                writer.Write("</TD>");
                writer.WriteLine();
                writer.Write("<td><IMG height=\"5\" src=\"images/spacer.gif\" width=\"6\"></td>");
                writer.WriteLine();
                writer.Write("<TD align=\"right\" width=\"2\" bgColor=\"");
                writer.Write(ColorTranslator.ToHtml(this.BorderColor));
                writer.Write("\"><IMG height=\"5\" src=\"images/spacer.gif\" width=\"2\"></TD>");
                writer.WriteLine();
                writer.Indent--;
                writer.Write("</TR>");
                writer.WriteLine();
                writer.Write("<TR>");
                writer.WriteLine();
                writer.Indent++;
                // The bottom corners span two rows; the middle column gets a 6px spacer row and
                // then a 2px BorderColor strip that forms the bottom edge.
                writer.Write("<TD colspan=\"2\" rowspan=\"2\" vAlign=\"top\" width=\"8\" height=\"8\"><IMG src=\"images/bl_corner.gif\"></TD>");
                writer.WriteLine();
                writer.Write("<TD height=\"6\"><IMG height=\"6\" src=\"images/spacer.gif\" width=\"5\"></TD>");
                writer.WriteLine();
                writer.Write("<TD colspan=\"2\" rowspan=\"2\" vAlign=\"top\" width=\"8\" height=\"8\"><IMG src=\"images/br_corner.gif\"></TD>");
                writer.WriteLine();
                writer.Indent--;
                writer.Write("</TR>");
                writer.WriteLine();
                writer.Write("<TR>");
                writer.WriteLine();
                writer.Indent++;
                writer.Write("<TD bgColor=\"");
                writer.Write(ColorTranslator.ToHtml(this.BorderColor));
                writer.Write("\"><IMG height=\"2\" src=\"images/spacer.gif\" width=\"5\"></TD>");
                writer.WriteLine();
                writer.Indent--;
                writer.Write("</TR>");
                writer.WriteLine();
                writer.Indent--;
                // Closes the table opened at the start of RenderBeginTag.
                writer.Write("</TABLE>");
                writer.WriteLine();
            }
        }
    }
}
