/*
 * Moves form data between web controls and record objects. SaveToDb copies same-named properties
 * from one object onto a database record by reflection and leaves its key fields alone.
 * Multi-select values are kept as one string whose entries are split by ",,," and may hold a
 * "group::option" pair. LoadListBoxValues turns that string into ListBox items and display text,
 * and SaveListBoxValues rebuilds it from a hidden field, keeping entries whose parts are found
 * among the category values.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiteRen;
using System.Reflection;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq.Expressions;
using LanraZo;

namespace DalneTra
{
    public static class CategoryHandler
    {
        /// <summary>
        /// Properties are matched by name; the id field named by dbIdFieldName and documentid are
        /// compared without case and skipped, so the record keeps its keys, and the same dbR
        /// instance is returned.
        /// </summary>
        public static object SaveToDb(object dbR, object r, string dbIdFieldName)
        {
            dbIdFieldName = dbIdFieldName.ToLower();
            var dbDocIdFieldName = "documentid";
            var dbProperties = dbR.GetType().GetProperties();
            foreach (var p in dbProperties)
            {
                if (p.Name.ToLower() != dbIdFieldName && p.Name.ToLower() != dbDocIdFieldName)
                {
                    var rProperty = r.GetType().GetProperty(p.Name);
                    // Null source values are written as an empty string for string properties and as
                    // null otherwise.
                    object val = rProperty.GetValue(r, null);
                    p.SetValue(dbR, val == null && p.PropertyType == typeof(string) ? "" : val, null);
                }
            }

            return dbR;
        }

        /// <summary>
        /// Loads ListBox values. Used for Multi-select lists
        /// </summary>
        public static string LoadListBoxValues(ListBox lst, TextBox textbox, string rValue)
        {
            // The list is cleared first so repeated loads do not stack items; an empty rValue
            // leaves it empty and returns an empty string.
            lst.Items.Clear();
            string strDocOptions = "";
            if (!string.IsNullOrEmpty(rValue))
            {
                var catName = textbox.Attributes["data-categoryName"];
                var vars = rValue.Split(new string[] { ",,," }, StringSplitOptions.RemoveEmptyEntries);

                string grp = "";
                // Entries of one group share a line and a new group starts after a break, so
                // "A::x,,,A::y,,,B::z" gives "A: x, y<br />B: z", and each raw entry such as
                // "A::x" becomes one item.
                foreach (var v in vars)
                {
                    var chk = v.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                    if (chk.Length > 1)
                    {
                        if (grp == chk[0])
                            strDocOptions += chk[1] + ", ";
                        else
                        {
                            grp = chk[0];
                            // The trailing ", " is cut before the break; for the first group the
                            // text is still empty, so no break is added.
                            strDocOptions = strDocOptions.TrimEnd(' ').TrimEnd(',');
                            if (!string.IsNullOrEmpty(strDocOptions))
                                strDocOptions += "<br />";
                            strDocOptions += chk[0] + ": " + chk[1] + ", ";
                        }
                    }
                    else
                        strDocOptions += v + ", ";

                    lst.Items.Add(new ListItem() { Text = v });
                }
                strDocOptions = strDocOptions.TrimEnd(' ');
                strDocOptions = strDocOptions.TrimEnd(',');
            }

            return strDocOptions;
        }

        /// <summary>
        /// Builds the value string from the list's hidden field, keeping only options found among the category values
        /// </summary>
        public static string SaveListBoxValues(ListBox lst, TextBox textbox, ControlCollection controls, SecondOpinion.UnitOfWorkScope unitOfWork)
        {
            string strDocOptions = "";
            var catName = textbox.Attributes["data-categoryName"];
            var hidFieldName = "hid" + lst.ID;
            HiddenField hidOption = null;
            // Only the direct children of controls are searched, and the first id equal to "hid"
            // plus the list's id wins; without a match an empty string is returned.
            foreach (Control c in controls)
                if (c.ID == hidFieldName)
                    {
                        hidOption = (HiddenField)c;
                        break;
                    }

            if (hidOption != null)
            {
                var vars = hidOption.Value.Split(new string[] { ",,," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var v in vars)
                {
                    string[] mlItem = v.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                    if (mlItem.Length > 1)
                    {
                        // The group and the option are each looked up as a category value under
                        // the textbox's data-categoryName attribute, and the entry is appended
                        // after each part that matches.
                        foreach (var p in mlItem)
                        {
                            if (!string.IsNullOrEmpty(p))
                            {
                                var cat = (from c in unitOfWork.DbContext.Categories
                                           where c.Name == catName
                                           && c.Value == p
                                           select c.Value)
                                           .ToList();
                                if (cat != null && cat.Count > 0)
                                strDocOptions += v + ",,,";
                            }
                        }
                    }
                    else
                    {
                        var cat = (from c in unitOfWork.DbContext.Categories
                                   where c.Name == catName
                                   && c.Value == v
                                   select c.Value)
                                   .ToList();
                        if (cat != null && cat.Count > 0)
                            strDocOptions += v + ",,,";
                    }
                }
            }

            // Each kept entry ends with ",,,", which LoadListBoxValues splits on while dropping
            // empty entries.
            return strDocOptions;
        }

        public static void UncheckItemsInList(ListControl lst)
        {
            foreach (ListItem item in lst.Items)
                item.Selected = false;
        }
    }
}
