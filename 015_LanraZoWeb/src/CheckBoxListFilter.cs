/*
 * Extends the ASP.NET check box list with a comma-joined and an array view of the selected values,
 * a selected count and an all-selected test. It also renders All and None links above the list for
 * bulk toggling in the browser. Both value views are built from Items on first read and kept in
 * private fields. Their setters only change each item's Selected flag.
 */
namespace LanraZo.Web
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Security.AccessControl;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class CheckBoxListFilter : CheckBoxList
    {
        /// <summary>
        /// Joined string built on first read; null means it has not been built yet.
        /// </summary>
        private string _SelectedValuesAsString = null;
        /// <summary>
        /// Array built on first read; null means it has not been built yet.
        /// </summary>
        private string[] _SelectedValuesAsStringArray = null;

        public string SelectedValuesAsString
        {
            // Note: does not respect SelectedValuesAsString if setter was called after
            // first call to getter.
            get
            {
                // Values are joined in item order. With items a, b and c and only a and c checked,
                // the result is "a,c". No selection gives an empty string, and that empty string
                // is cached too.
                if (_SelectedValuesAsString == null)
                {
                    System.Text.StringBuilder selectedValuesAsString = new System.Text.StringBuilder();
                    foreach (ListItem li in Items)
                    {
                        if (li.Selected)
                        {
                            if (selectedValuesAsString.Length > 0)
                            {
                                selectedValuesAsString.Append(',');
                            }
                            selectedValuesAsString.Append(li.Value);
                        }
                    }
                    _SelectedValuesAsString = selectedValuesAsString.ToString();
                }
                return _SelectedValuesAsString;
            }
            set
            {
                // Every item is unchecked and then rechecked if its value equals any piece. "2,5"
                // checks only the items valued 2 or 5. An empty string splits to one empty piece,
                // so only an item with an empty value stays checked.
                string[] selectedValues = value.Split(',');
                foreach (ListItem li in Items)
                {
                    li.Selected = false;
                    foreach (string selectedValue in selectedValues)
                    {
                        if (li.Value == selectedValue)
                        {
                            li.Selected = true;
                            break;
                        }
                    }
                }
            }
        }
        public string[] SelectedValuesAsStringArray
        {
            get
            {
                if (_SelectedValuesAsStringArray == null)
                {
                    // The array length comes from a fresh count, so the loop below fills exactly
                    // that many slots.
                    _SelectedValuesAsStringArray = new string[this.NumSelectedItems];
                    int i = 0;
                    foreach (ListItem li in Items)
                    {
                        if (li.Selected)
                        {
                            _SelectedValuesAsStringArray[i++] = li.Value;
                        }
                    }
                }
                return _SelectedValuesAsStringArray;
            }

            set
            {
                // A null or empty array leaves the current selection as it is instead of clearing
                // it.
                if (value != null && value.Length > 0)
                {
                    foreach (ListItem li in Items)
                    {
                        li.Selected = false;
                        foreach (string selectedValue in value)
                        {
                            if (li.Value == selectedValue)
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Counts over Items again on every read.
        /// </summary>
        public int NumSelectedItems
        {
            get
            {
                int count = 0;
                foreach (ListItem li in Items)
                {
                    if (li.Selected)
                    {
                        count++;
                    }
                }
                return count;
            }
        }
        public bool AllSelected
        {
            // An empty list counts as all selected, since 0 equals 0.
            get { return (NumSelectedItems == Items.Count); }
        }
        /// <summary>
        /// The script is registered under a fixed key, so several of these controls on one page
        /// include the shared file once.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            // Register common client-side script shared by all controls
            Page.ClientScript.RegisterClientScriptInclude( "LanraZo.Web.Common", Page.ClientScript.GetWebResourceUrl(GetType(), "LanraZo.Web.Common.js"));

            base.OnPreRender(e);
        }
        protected override void Render(HtmlTextWriter writer)
        {
            // Each handler is passed ClientID plus an underscore, which begins the ids ASP.NET
            // gives the individual check boxes. The href is followed only when the handler does
            // not return false.
            writer.WriteLine( "<a onclick=\"return CheckBoxListFilterCheckAll('" + ClientID + "_')\" href=\".\">All</a>&nbsp;");

            writer.WriteLine( "<a onclick=\"return CheckBoxListFilterCheckNone('" + ClientID + "_')\" href=\".\">None</a>");

            base.Render(writer);
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
    }
}
