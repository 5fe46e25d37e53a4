/*
 * Draws a panel as a framed box with a caption. The begin tag opens an outer table, writes a
 * caption row and a border row from a nested table, then opens the body cell; the end tag closes
 * that cell and the table, so the panel's children land inside the body cell. Text and
 * HeaderCssClass are plain fields, not view state, so they must be set again on each request.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
	[System.ComponentModel.Designer(typeof(System.Web.UI.Design.WebControls.PanelContainerDesigner))]
	public class GroupBoxThin : System.Web.UI.WebControls.Panel
	{
		private string _HeaderCssClass;
		private string _Text;

		[
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.DefaultValue(""),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Label for the group box.")
		]
		public string Text
		{
			get
			{
				return _Text;
			}
			set
			{
				_Text = value;
			}
		}

		[
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.DefaultValue("groupBoxHeader"),
			System.ComponentModel.Description("Style class for the label area.")
		]				
		public string HeaderCssClass
		{
			get
			{
				return _HeaderCssClass;
			}
			set
			{
				_HeaderCssClass = value;
			}
		}

		public GroupBoxThin()
		{
			// This is the default header class; setting HeaderCssClass to null or empty leaves the
			// class attribute off the caption cell.
			_HeaderCssClass = "groupBoxHeader";
		}

		public override void RenderBeginTag(HtmlTextWriter output)
		{
			// Overriding both tag methods replaces the panel's own opening and closing tag, so
			// attributes set on the panel itself are not written here.
			if (this.Visible)
			{
				output.Write("<TABLE cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"><TR><TD>");
				output.Write("<TABLE cellSpacing=\"0\" cellPadding=\"0\" width=\"100%\" border=\"0\">");								
				// The caption cell spans two rows, so the next row has only two cells.
				// groupBoxTopLeft falls under the blank first cell and groupBoxTopRight under the
				// empty third cell, leaving the caption between the two border pieces.
				output.Write("<TR><TD>&nbsp;</TD><TD noWrap rowSpan=\"2\"");
				if (_HeaderCssClass != null && _HeaderCssClass.Length > 0)
				{
					output.Write(" class=\""); output.Write(_HeaderCssClass); output.Write("\"");					
				}				
				output.Write(">&nbsp;");			
				// The text is written as is, so any markup in it renders as markup.
				output.Write(_Text); 
				output.Write("&nbsp;</TD><TD></TD></TR>");
				output.Write("<TR>");
				output.Write("<TD class=\"groupBoxTopLeft\">&nbsp;&nbsp;</TD>");
				output.Write("<TD class=\"groupBoxTopRight\" width=\"100%\">&nbsp;</TD>");
				output.Write("</TR>");
				output.Write("</TABLE>");				
				output.Write("</TD>");												
				output.Write("</TR>");				
				output.Write("<TR><TD class=\"groupBoxBody\">");
			}
		}
								
		public override void RenderEndTag(HtmlTextWriter output)
		{
			if (this.Visible)
			{
				// Closes the body cell, its row and the outer table opened in RenderBeginTag; the
				// two methods must stay matched.
				output.Write("</TD></TR></TABLE>");								
			}
		}
	}
}
