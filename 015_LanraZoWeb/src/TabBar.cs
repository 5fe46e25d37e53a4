/*
 * Builds a tab strip from table cells. Each Tab adds its cells to a row using settings read from
 * the TabBar it was given, and CreateBottomBorder adds the same number of cells to a second row so
 * the bottom line stays aligned under each tab. A tab is active when its name equals
 * ActiveTabName. A tab with a non-empty URL becomes a HyperLink; otherwise it becomes a LinkButton
 * wired to its click handler. TabBarCommand puts just that link or button into one given cell.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
	public class Tab 
	{
		protected string _Name;
		protected string _Text;
		protected TabBar _TabBar;
		protected EventHandler _ClickEventHandler;
		protected string _NavigateURL;
		/// <summary>
		/// Defaults to true, so tab link buttons validate the page unless this is turned off; URL
		/// tabs ignore it.
		/// </summary>
		protected bool _CausesValidation = true;

		public string Name
		{
			get { return _Name; }
		}
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}
		public string navigateURL
		{
			get { return _NavigateURL; }
			set { _NavigateURL = value; }

		}
		public EventHandler ClickEventHandler
		{
			get { return _ClickEventHandler; }
			set {_ClickEventHandler = value; }
		}
		public bool CausesValidation
		{
			get { return _CausesValidation; }
			set { _CausesValidation = value; }
		}
		/// <summary>
		/// With this constructor the URL stays null, so CreateChildControls builds a LinkButton.
		/// </summary>
		public Tab(TabBar tabBar, string name, string text, EventHandler clickEventHandler)
		{
			_TabBar = tabBar;
			_Name = name;
			_Text = text;
			_ClickEventHandler = clickEventHandler;
			_NavigateURL = null;
		}
		
		public Tab(TabBar tabBar, string name, string text, string navigateURL)
		{		
			_TabBar = tabBar;
			_Name = name;
			_Text = text;
			_ClickEventHandler = null;
			_NavigateURL = navigateURL;
		}
		public void CreateChildControls( TableRow row)
		{
			bool isActiveTab = _Name == _TabBar.ActiveTabName;
			// Corner cells are added only for a non-empty image: with both images set each tab
			// takes three cells, and with neither it takes one.
			if (_TabBar.LeftTabCornerImage != string.Empty)
			{
				TableCell cell = new TableCell();
				cell.Text = "<IMG src=\"" + _TabBar.LeftTabCornerImage + "\">";
				cell.VerticalAlign = VerticalAlign.Top;
				row.Cells.Add(cell);
			}
			TableCell cell2 = new TableCell();
			cell2.CssClass = isActiveTab ? _TabBar.ActiveTabCssClass : _TabBar.InactiveTabCssClass;
			
			if (_NavigateURL != null && _NavigateURL != string.Empty)
			{
				HyperLink ctrl = new HyperLink();
				// The control ID is the tab name, so names must differ between tabs in the same
				// naming container.
				ctrl.ID = _Name;
				ctrl.Text = _Text;
				ctrl.NavigateUrl = _NavigateURL;
				cell2.Controls.Add(ctrl);
			}
			else
			{
				LinkButton ctrl = new LinkButton();
				ctrl.ID = _Name;
				ctrl.Text = _Text;
				ctrl.Click += _ClickEventHandler;
				ctrl.CausesValidation = _CausesValidation;
				cell2.Controls.Add(ctrl);
			}
			row.Cells.Add(cell2);

			if (_TabBar.RightTabCornerImage != string.Empty)
			{
				TableCell cell = new TableCell();
				cell.Text = "<IMG src=\"" + _TabBar.RightTabCornerImage + "\">";
				cell.VerticalAlign = VerticalAlign.Top;
				row.Cells.Add(cell);
			}
		}
	
		/// <summary>
		/// Tests the same corner images as CreateChildControls so both rows get equal cell counts;
		/// each cell takes the active or inactive bottom class.
		/// </summary>
		public void CreateBottomBorder(TableRow row)
		{
			bool isActiveTab = _Name == _TabBar.ActiveTabName;
			if (_TabBar.LeftTabCornerImage != string.Empty)
			{
				TableCell cell = new TableCell();
				cell.CssClass = isActiveTab ? _TabBar.ActiveTabBottomCssClass : _TabBar.InactiveTabBottomCssClass;
				row.Cells.Add(cell);
			}
			TableCell cell2 = new TableCell();
			cell2.CssClass = isActiveTab ? _TabBar.ActiveTabBottomCssClass : _TabBar.InactiveTabBottomCssClass;
			row.Cells.Add(cell2);

			if (_TabBar.RightTabCornerImage != string.Empty)
			{
				TableCell cell = new TableCell();
				cell.CssClass = isActiveTab ? _TabBar.ActiveTabBottomCssClass : _TabBar.InactiveTabBottomCssClass;
				row.Cells.Add(cell);
			}
		}
	}
	public class TabBarCommand : Tab
	{
		public TabBarCommand(TabBar tabBar, string name, string text, EventHandler clickEventHandler) : 
			base(tabBar, name, text, clickEventHandler)
		{
		}
		public TabBarCommand(TabBar tabBar, string name, string text, string navigateURL) : base (tabBar, name, text, navigateURL)
		{

		}
		/// <summary>
		/// This overload takes a cell the caller supplies and styles; no corner images or active
		/// check apply.
		/// </summary>
		public void CreateChildControls( TableCell cell)
		{
			if (_NavigateURL != null && _NavigateURL != string.Empty)
			{
				HyperLink ctrl = new HyperLink();
				ctrl.ID = _Name;
				ctrl.Text = _Text;
				ctrl.NavigateUrl = _NavigateURL;
				cell.Controls.Add(ctrl);
			}
			else
			{
				LinkButton ctrl = new LinkButton();
				ctrl.ID = _Name;
				ctrl.Text = _Text;
				ctrl.Click += _ClickEventHandler;
				ctrl.CausesValidation = _CausesValidation;
				cell.Controls.Add(ctrl);
			}
		}
	}
}
namespace LanraZo.Web
{
	/// <summary>
	/// Tab strip whose Tabs and TabBarCommands read the active tab and their look from it.
	/// </summary>
	public class TabBar : System.Web.UI.WebControls.WebControl
	{
		/// <summary>
		/// Each Tab compares its name with this value; with the empty default, only a tab whose
		/// name is empty counts as active.
		/// </summary>
		public string ActiveTabName { get; set; } = string.Empty;
		/// <summary>
		/// Empty, the default, means Tab adds no corner cells on that side.
		/// </summary>
		public string LeftTabCornerImage { get; set; } = string.Empty;
		public string RightTabCornerImage { get; set; } = string.Empty;
		public string ActiveTabCssClass { get; set; } = string.Empty;
		public string InactiveTabCssClass { get; set; } = string.Empty;
		public string ActiveTabBottomCssClass { get; set; } = string.Empty;
		public string InactiveTabBottomCssClass { get; set; } = string.Empty;
	}
}
