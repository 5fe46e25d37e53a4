/*
 * Collects a named group of controls for a DynamicMenu and later lays them out as table rows.
 * Callers add links, buttons, literals and separators in order, then CreateChildControls writes
 * one bold heading row and one row per item, styled with the menu's CSS classes. When isIE is
 * true, hyperlinks become script-driven cells and link buttons get hover classes; otherwise the
 * controls go into cells as they are. RemoveExtraSpaces separately hides repeated separators and
 * any literal that follows a hidden control.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace LanraZo.Web
{
	public class MenuSection
	{
		private string _ID;
		private string _Name;
		private ArrayList _Controls;
		private DynamicMenu _Menu;

		public string ID
		{
			get { return _ID; }

		}
		public string Name
		{
			get { return _Name; }

		}
		public MenuSection(DynamicMenu menu, string id, string name)
		{
			_ID = id;
			_Name = name;
			_Controls = new ArrayList();
			_Menu = menu;
		}
		public void Add( Control control)
		{
			_Controls.Add(control);
		}

		public HyperLink AddHyperlink(string id, string text, string navigateUrl, string target)
		{
			HyperLink hl = new HyperLink();
			hl.ID = id;
			hl.Text = text;
			hl.NavigateUrl = navigateUrl;
			hl.Target = target;
			Add(hl);
			return hl;
		}
		public LinkButton AddLinkButton(string id, string text, EventHandler clickEventHandler)
		{
			LinkButton lb = new LinkButton();
			lb.ID = id;
			lb.Text = text;
			lb.Click += clickEventHandler;
			lb.CausesValidation = false;
			Add(lb);
			return lb;
		}
		/// <summary>
		/// Marker type: CreateChildControls checks for it before Literal, so a separator yields an
		/// empty row rather than its text.
		/// </summary>
		private class Separator : Literal
		{
			public Separator()
			{
				Text = "nbsp;";
			}
		}
		public Literal AddLiteral(string id, string text)
		{
			Literal lit = new Literal();
			lit.ID = id;
			// Wraps the text in a black font tag; the text itself is not encoded.
			lit.Text = "<font color=\"black\">"+text+"</font>";
			Add(lit);
			return lit;
		}
		public void AddSeparator()
		{
			Add(new Separator());
		}	
		public void CreateChildControls(Table table, bool isIE)
		{
			// An empty section writes nothing, not even its heading.
			if( _Controls.Count > 0)
			{
				TableCell cell = new TableCell();
				cell.CssClass = _Menu.SectionCssClass;
				cell.Text = "<B>"+_Name+"</B>";
				TableRow row = new TableRow();
				row.Cells.Add(cell);
				table.Rows.Add(row);
				foreach( Control control in _Controls)
				{
					row = new TableRow();
					cell = new TableCell();

					if (!(control is Separator))
					{
						if( control is Literal)
						{
							cell.Controls.Add(control);
							cell.CssClass = _Menu.MenuTextCssClass;
						}
						else if( control is HyperLink)
						{
							HyperLink anchor = (HyperLink)control;

							// In the IE branch the HyperLink itself is not added. Only its Text
							// and NavigateUrl are copied into the cell, whose click calls navto
							// with the URL and whose hover swaps CSS classes and sets the status
							// bar.
							if( isIE)
							{
								cell.Attributes["onclick"] = "navto('" + anchor.NavigateUrl + "')";
								cell.Attributes["onmouseover"] = "this.className='" + _Menu.MenuCommandHoverCssClass + "'; window.status='" + anchor.NavigateUrl + "';";
								cell.Attributes["onmouseout"] = "this.className='" + _Menu.MenuCommandNormalCssClass + "'; window.status='';";
								cell.CssClass = _Menu.MenuCommandNormalCssClass;
								cell.Text = anchor.Text;
							}
							else
							{
								cell.Controls.Add(control);
							}
							cell.Wrap = false;
						}
						else if( control is LinkButton)
						{
							if( isIE)
							{
								cell.Attributes["onmouseover"] = "this.className='" + _Menu.MenuCommandHoverCssClass + "'";
								cell.Attributes["onmouseout"] = "this.className='" + _Menu.MenuCommandNormalCssClass + "'";
								cell.CssClass = _Menu.MenuCommandNormalCssClass;
							}
							cell.Controls.Add(control);
							cell.Wrap = false;
						}
					}					
					row.Cells.Add(cell);
					table.Rows.Add(row);
				}
			}
		}
		/// <summary>
		/// Walks the controls in order. A separator is hidden when another separator came before it
		/// with no other shown item in between, and a hidden control marks the next Literal to be
		/// hidden. For example, Link, Sep, Sep hides the second Sep, and HiddenLink, Literal hides
		/// the Literal. The first separator is kept even at the very start.
		/// </summary>
		public void RemoveExtraSpaces(Control cell)
		{
			bool skipLiteral = false;
			bool skipSeparator = false;
			foreach( Control control in cell.Controls)
			{
				if (control is Separator)
				{
					if (skipSeparator)
						control.Visible = false;
	
					skipSeparator = true;
				}
				else if (!control.Visible)
				{
					skipLiteral = true;
				}
				else if( skipLiteral && (control is Literal))
				{
					skipLiteral = false;
					control.Visible = false;
				}
				else 
				{
					skipSeparator = false;
				}
			}
		}
	}
}
