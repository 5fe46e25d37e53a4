/*
 * Converts between a delimited multi-value string and ListBox contents, and copies properties
 * between objects by reflection. Entries are separated by ",,," and each entry may take the form
 * "category::value". LoadListBoxValues fills a list box from a stored string and builds HTML
 * display text grouped by category. SaveListBoxValues reads the posted selection from a hidden
 * field and keeps only entries found in the Categories table under the text box's
 * data-categoryName attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;
using SecondOpinion;
namespace WoundCAREProtocol
{
    public static class CategoryHandler
    {
        /// <summary>
        /// Copies every property of dbR from the same-named property of r, matching names
        /// case-insensitively. The id field and documentid are skipped so the row keeps its
        /// identity. r must expose every property dbR has, and a null source value is written as
        /// "" for string properties and as null otherwise.
        /// </summary>
        public static object SaveToDb(object dbR, object r, string dbIdFieldName)
        {
            dbIdFieldName = dbIdFieldName.ToLower();
            string docIdFieldName = "documentid";
            
            foreach(PropertyInfo item in dbR.GetType().GetProperties())
            {
                if (item.Name.ToLower() != dbIdFieldName && item.Name.ToLower() != docIdFieldName)
                {
                    var value = r.GetType().GetProperty(item.Name).GetValue(r, null);
                    item.SetValue(dbR, value == null && item.PropertyType == typeof(string) ? "" : value, null);
                }
            }
            // The same dbR instance is returned after being changed in place.
            return dbR;
        }

        /// <summary>
        /// Clears lst, then adds one item per non-empty ",,," entry with the raw entry as its text.
        /// The display text groups consecutive entries of one category:
        /// "Dressing::Foam,,,Dressing::Gauze,,,Size::Small" gives "Dressing: Foam, Gauze&lt;br
        /// /&gt;Size: Small". A null or empty rValue leaves lst empty and returns "".
        /// </summary>
        public static string LoadListBoxValues(ListBox lst, TextBox textbox, string rValue)
        {
            lst.Items.Clear();
            string displayText = "";
            if (!string.IsNullOrEmpty(rValue))
            {
                string catName = textbox.Attributes["data-categoryName"];
                string[] temp = rValue.Split(new string[] { ",,," }, StringSplitOptions.RemoveEmptyEntries);
                string prevCategory = "";
                foreach (string value in temp)
                {
                    string[] temp1 = value.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                    // An entry such as "::x" splits to a single part because empty parts are
                    // dropped, so it is shown as a plain value.
                    if (temp1.Length > 1)
                    {
                        if (prevCategory == temp1[0])
                        {
                            displayText += temp1[1] + ", ";
                        }
                        else
                        {
                            prevCategory = temp1[0];
                            // Drops the trailing ", " of the previous category before the "<br />"
                            // so each line ends on its last value.
                            displayText = displayText.TrimEnd(' ').TrimEnd(',');
                            if (!string.IsNullOrEmpty(displayText))
                            {
                                displayText += "<br />";
                            }
                            displayText += temp1[0] + ": " + temp1[1] + ", ";
                        }
                    }
                    else
                    {
                        // Plain entries do not change prevCategory, so a following entry of the
                        // earlier category is appended to the current line without a new heading.
                        displayText += value + ", ";
                    }
                    lst.Items.Add(new ListItem()
                    {
                        Text = value
                    });
                }
                displayText = displayText.TrimEnd(' ');
                displayText = displayText.TrimEnd(',');
            }
            
            return displayText;
        }

        /// <summary>
        /// Finds the hidden field named "hid" plus the list ID among the direct children of
        /// controls only. If it is absent, "" is returned. Each kept entry is followed by ",,,", so
        /// a non-empty result ends with the delimiter, which LoadListBoxValues drops when
        /// splitting.
        /// </summary>
        public static string SaveListBoxValues(ListBox lst, TextBox textbox, ControlCollection controls, SecondOpinion.UnitOfWorkScope unitOfWork)
        {
            string returnValue = "";
            string catName = textbox.Attributes["data-categoryName"];
            string hidName = "hid" + lst.ID;
            HiddenField hidOption = null;
            foreach(Control item in controls)
            {
                if (item.ID == hidName)
                {
                    hidOption = (HiddenField)item;
                    break;
                }
            }
            if (hidOption != null)
            {
                string[] temp = hidOption.Value.Split(new string[] { ",,," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string value in temp)
                {
                    string[] temp1 = value.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                    if (temp1.Length > 1)
                    {
                        // For a "category::value" entry, each part is looked up as a category
                        // Value, and the whole entry is appended once for each part that matches.
                        foreach (string value1 in temp1)
                        {
                            if (!string.IsNullOrEmpty(value1))
                            {
                                // Runs one database query per part checked.
                                List<string> option = unitOfWork.DbContext.Categories.Where(c => c.Name == catName && c.Value == value1).Select(c => c.Value).ToList();
                                if (option != null && option.Count > 0)
                                {
                                    returnValue += value + ",,,";
                                }
                            }
                        }
                    }
                    else
                    {
                        
                        List<string> option = unitOfWork.DbContext.Categories.Where(c => c.Name == catName && c.Value == value).Select(c => c.Value).ToList();
                        if (option != null && option.Count > 0)
                        {
                            returnValue += value + ",,,";
                        }
                    }
                }
            }
            return returnValue;
        }

    }
}
