/*
 * Edits a list of phone numbers in a ListView and works out what changed. The current list and the
 * list as first loaded are both kept in ViewState. Each command first copies the posted control
 * values back into the current list, then changes it and rebinds. New entries get negative IDs.
 * GetPhoneNumberChanges compares the current list with the original to find deleted, updated and
 * added entries, and the SavePhoneNumbers overloads apply those changes to a user, patient or
 * contact.
 */
using LanraZo.Web;
using LanraZo.Web.FormInput;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using SecondOpinion.DataModel;
using Newtonsoft.Json;

namespace DalneTra
{
    public partial class PhoneNumbersControl : SOBaseUserControl
    {
        #region Properties

        /// <summary>
        /// Gets the version.
        /// </summary>
        public string Version
        {
            // Reads the executing assembly's version once and caches the string for later calls.
            get
            {
                if (_Version == null)
                {
                    _Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                return _Version;
            }
        }
        private string _Version;

        /// <summary>
        /// Gets/sets the list of phone numbers to edit.
        /// </summary>
        private List<PhoneNumber> PhoneNumbers
        {
            // Looks first in the cached field, then in ViewState, then falls back to a new empty
            // list, so the getter never returns null.
            get
            {
                if (_PhoneNumbers == null)
                    _PhoneNumbers = (List<PhoneNumber>)ViewState["PhoneNumbers"];

                if (_PhoneNumbers == null)
                    _PhoneNumbers = new List<PhoneNumber>();

                return _PhoneNumbers;
            }
            set
            {
                // The list is stored in ViewState so it survives postbacks. Later Add and Remove
                // calls on the returned list need no reassignment, because ViewState holds this
                // same list object.
                _PhoneNumbers = value;
                ViewState["PhoneNumbers"] = value;
            }
        }
        private List<PhoneNumber> _PhoneNumbers;

        /// <summary>
        /// Holds the entries as they were loaded. GetPhoneNumberChanges uses them as the baseline
        /// for detecting deletions and edits.
        /// </summary>
        private List<PhoneNumber> OriginalPhoneNumbers
        {
            get
            {
                if (_OriginalPhoneNumbers == null)
                    _OriginalPhoneNumbers = (List<PhoneNumber>)ViewState["OriginalPhoneNumbers"];

                if (_OriginalPhoneNumbers == null)
                    _OriginalPhoneNumbers = new List<PhoneNumber>();

                return _OriginalPhoneNumbers;
            }
            set
            {
                _OriginalPhoneNumbers = value;
                ViewState["OriginalPhoneNumbers"] = value;
            }
        }
        private List<PhoneNumber> _OriginalPhoneNumbers;

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the hidden field to "True" when no SMS gateway info is found and "False"
            // otherwise, which exposes that lookup result to the page markup.
            var lookedUpInfo = Bus.GetSMSGatewayInfo();
            if (lookedUpInfo == null)
            {
                hidUseSMSGatewayTypeEmail.Value = "True";
            }
            else
            {
                hidUseSMSGatewayTypeEmail.Value = "False";
            }
        }

        /// <summary>
        /// Clears both lists and binds an empty list.
        /// </summary>
        public void LoadPhoneNumbers()
        {
            OriginalPhoneNumbers = new List<PhoneNumber>();
            PhoneNumbers = new List<PhoneNumber>();

            LoadPhoneNumbersList();
        }

        public bool HasAtLeastOneMobilePhoneNumber()
        {
            // Called so that SavePhoneNumbers runs and the check sees values the user typed but
            // has not yet saved.
            var changes = GetPhoneNumberChanges();
            
            if (PhoneNumbers != null && PhoneNumbers.Count > 0)
            {
                // The type is compared with "Mobile" exactly, so the match is case-sensitive.
                return (this.PhoneNumbers.Where(x => x.PhoneNumberType == "Mobile").FirstOrDefault() != null);
            }
            else
            {
                return false;
            }
        }

        public string GetFirstMobilePhoneNumber()
        {
            var changes = GetPhoneNumberChanges();

            if (PhoneNumbers != null && PhoneNumbers.Count > 0)
            {
                var mobileNumber = this.PhoneNumbers.Where(x => x.PhoneNumberType == "Mobile").FirstOrDefault();
                if (mobileNumber != null)
                {
                    return mobileNumber.Number;
                }
            }

            // Returns an empty string, not null, when there are no entries or no mobile entry.
            return "";
        }

        public void LoadPhoneNumbers(ICollection<PhoneNumber> phoneNumbers, int numEmptyEntries)
        {
            // A null collection is treated as an empty original list.
            if (phoneNumbers != null)
                OriginalPhoneNumbers = phoneNumbers.ToList();
            else
                OriginalPhoneNumbers = new List<PhoneNumber>();

            PhoneNumbers = new List<PhoneNumber>();
            PhoneNumbers.AddRange(OriginalPhoneNumbers);

            // Adds blank rows after the originals. For example, with original IDs 7 and 9 and
            // numEmptyEntries = 2, the blanks get IDs -1 and -2.
            for (int i = 0; i < numEmptyEntries; i++)
            {
                PhoneNumbers.Add(CreateEmptyPhoneNumber());
            }
            LoadPhoneNumbersList();
        }
        
        protected void btnDummyRefresh_Click(object sender, EventArgs e)
        {
            // The hidden field is expected to hold a JSON array of phone numbers. When it is
            // empty, the click does nothing.
            if (!String.IsNullOrEmpty(hidPhoneNumbersViewState.Value))
            {
                // Posted values are synced first so the rebind below does not discard edits.
                SavePhoneNumbers();

                var originalPhoneNumberList = JsonConvert.DeserializeObject<List<PhoneNumber>>(hidPhoneNumbersViewState.Value);

                foreach (var phNum in originalPhoneNumberList)
                {
                    phNum.CreatedDt = phNum.UpdatedDt = DateTime.Now;
                    // Each imported entry gets the next unused negative ID, as new entries do.
                    phNum.PhoneNumberID = CreateEmptyPhoneNumber().PhoneNumberID;

                    // An imported entry is skipped when an entry with the exact same Number string
                    // is already in the list.
                    if(PhoneNumbers.Where(x => x.Number == phNum.Number).FirstOrDefault() == null)
                    {
                        PhoneNumbers.Add(phNum);
                    }    
                }

                LoadPhoneNumbersList();
            }
        }

        private void LoadPhoneNumbersList()
        {
            lstvPhoneNumbers.DataSource = PhoneNumbers;
            lstvPhoneNumbers.DataBind();
        }

        protected void lstvPhoneNumbers_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            // CommandArgument carries the entry's PhoneNumberID.
            switch (e.CommandName)
            {
                case "DeletePhone":
                    DeletePhoneNumber(Convert.ToInt32(e.CommandArgument));
                    break;
                case "NewPhone":
                    NewPhoneNumber();
                    break;
            }
        }

        private void NewPhoneNumber()
        {
            // Sync must come before the Add. Otherwise the rebind would lose the values typed into
            // existing rows.
            SavePhoneNumbers();
            PhoneNumbers.Add(CreateEmptyPhoneNumber());
            LoadPhoneNumbersList();

            string script = "registerDateTimePickers();" +
            "setTimeout(function() { $('.lstPhoneNumberType').change(); }, 500);";
            
            // The script is registered against the UpdatePanel so that it runs after the partial
            // postback re-renders the rows.
            ScriptManager.RegisterStartupScript(UpdatePanel1, this.UpdatePanel1.GetType(), "AddPhone", script, true);


        }

        private PhoneNumber CreateEmptyPhoneNumber()
        {
            PhoneNumber newPhoneNumber = new PhoneNumber();
            // The candidate starts at -1 and drops below every ID that is less than or equal to
            // it. For IDs 5, -1 and -3, it goes from -1 to -2 to -4. The result is always negative
            // and never equal to any ID in PhoneNumbers.
            newPhoneNumber.PhoneNumberID = -1;
            newPhoneNumber.CreatedDt = newPhoneNumber.UpdatedDt = DateTime.Now;
            // New entries default to the "Home" type.
            newPhoneNumber.PhoneNumberType = "Home";

            foreach (PhoneNumber ph in PhoneNumbers)
            {
                if (ph.PhoneNumberID <= newPhoneNumber.PhoneNumberID)
                    newPhoneNumber.PhoneNumberID = ph.PhoneNumberID - 1;
            }

            return newPhoneNumber;
        }

        private void DeletePhoneNumber(int phoneNumberID)
        {
            SavePhoneNumbers();

            // SingleOrDefault depends on IDs being unique, which CreateEmptyPhoneNumber ensures
            // for new entries.
            var pn = PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == phoneNumberID);

            if (pn != null)
                PhoneNumbers.Remove(pn);

            LoadPhoneNumbersList();

            string script = "registerDateTimePickers();";
            ScriptManager.RegisterStartupScript(UpdatePanel1, this.UpdatePanel1.GetType(), "DeletePhone", script, true);
        }

        protected void lstvPhoneNumbers_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Only data rows hold a PhoneNumber; other item types are skipped.
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                PhoneNumber phone = (PhoneNumber)e.Item.DataItem;

                var ddlType = (DropDownList)e.Item.FindControl("lstPhoneNumberType");

                if(ddlType != null)
                {
                    // The type dropdown is matched by item text.
                    WebUtil.SelectListItemByText(ddlType, phone.PhoneNumberType);
                }

                var ddlDomain = (DropDownList)e.Item.FindControl("ddlDomains");

                if(ddlDomain != null)
                {
                    using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                    {
                        var catName = Bus.GetPhoneCarrierCategoryName();

                        // Domain choices are the Categories rows whose Name equals the carrier
                        // category name. Each row's Value is shown as the text and its Result is
                        // used as the item value.
                        var domains = unitOfWork.DbContext.Categories.Where(c => c.Name == catName).ToList();

                        foreach(var domain in domains)
                        {
                            ddlDomain.Items.Add(new ListItem { Text = domain.Value, Value = domain.Result });
                        }

                        // "Other" is always appended last. SavePhoneNumbers uses it to read the
                        // domain from the free-text box instead.
                        ddlDomain.Items.Add(new ListItem { Text = "Other", Value = "Other" });

                        //Select the current Domain
                        if(!String.IsNullOrEmpty(phone.Domain))
                        {
                            WebUtil.SelectListItemByValue(ddlDomain, phone.Domain);
                            // If the stored domain is not one of the listed values, the selection
                            // falls to the last item, "Other". For example, a domain missing from
                            // Categories ends up selected as "Other". An empty domain leaves the
                            // default selection.
                            if (ddlDomain.SelectedValue != phone.Domain)
                            {
                                ddlDomain.SelectedIndex = ddlDomain.Items.Count - 1;
                            }
                        }
                    }
                }
            }
        }

        public void EnsureFieldsAreValid(FormInputManager formInputManager)
        {
            if (formInputManager == null)
                throw new ArgumentNullException("formInputManager");

            foreach (ListViewItem itm in lstvPhoneNumbers.Items)
            {
            }
        }

        /// <summary>
        /// Syncs front-end editable/display controls with the non-viewstate version of 
        /// the data.
        /// </summary>
        private void SavePhoneNumbers()
        {

            // Sync with list
            int i = 0;
            // Rows are matched to PhoneNumbers by position, so the ListView must be bound to this
            // same list in this same order.
            foreach (ListViewItem itm in lstvPhoneNumbers.Items)
            {
                PhoneNumber ph = PhoneNumbers[i++];
                ph.Number = ((TextBox)itm.FindControl("txtNumber")).Text.Trim();
                // The type is read from the selected item's Value.
                ph.PhoneNumberType = ((DropDownList)itm.FindControl("lstPhoneNumberType")).SelectedItem.Value;

                var ddlDomain = (DropDownList)itm.FindControl("ddlDomains");

                //Need to handle this in the case of a drop down or text box
                if(ddlDomain != null)
                {
                    // With "Other" selected, the trimmed text box value becomes the domain.
                    // Otherwise the dropdown value is used.
                    if (ddlDomain.SelectedValue == "Other")
                    {
                        ph.Domain = ((TextBox)itm.FindControl("txtDomain")).Text.Trim();
                    }
                    else
                    {
                        ph.Domain = ddlDomain.SelectedValue;
                    }
                }
            }
        }

        public PhoneNumberChanges GetPhoneNumberChanges()
        {
            var changes = new PhoneNumberChanges();

            var deleted = new List<PhoneNumber>();
            var updated = new List<PhoneNumber>();
            var added = new List<PhoneNumber>();

            /* Determine what's deleted:
             * (1) Find any in the 'original' list that aren't in the post-back list
             * Save them
             */
            SavePhoneNumbers();
            // An original entry counts as deleted when no current entry has its ID.
            foreach (var pn in OriginalPhoneNumbers)
            {
                if (PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID) == null)
                    deleted.Add(pn);
            }

            // This is the same list object, so entries added to deleted in the loop below also
            // appear in changes.Deleted.
            changes.Deleted = deleted;

            /* Determine what's updated:
             * (1) Find any in the post-back list that have an ID > 0
             * Compare them against their original counterparts, and if any values changed, save it.
             */
            foreach (var pn in PhoneNumbers)
            {
                // Negative IDs mark entries not yet stored. They are reported as added only when
                // Number is non-empty; blank new rows are dropped.
                if (pn.PhoneNumberID < 0)
                {
                    if (pn.Number != String.Empty)
                        added.Add(pn);
                }
                else if (pn.Number == String.Empty)
                {
                    // Due to the lists control, user may have added contact and deleted it without saving.
                    deleted.Add(pn);
                }
                else
                {
                    // Entries with a non-negative ID are looked up among the originals. They are
                    // reported as updated only if Number, PhoneNumberType or Domain differs.
                    var orig = OriginalPhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
                    if (
                        orig.Number != pn.Number ||
                        orig.PhoneNumberType != pn.PhoneNumberType ||
                        orig.Domain != pn.Domain
                    )
                        updated.Add(pn);
                }
            }
            changes.Updated = updated;
            changes.Added = added;

            return changes;
        }

        protected void lstvPhoneNumbers_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
        }

        public void SavePhoneNumbers(SecondOpinion.UnitOfWorkScope unitOfWork, User user)
        {
            // Deleted entries are removed through the DbContext by ID. Updated values are copied
            // onto the user's matching entry, and added entries are appended to the user's
            // collection.
            var changes = GetPhoneNumberChanges();

            foreach (var ph in changes.Deleted)
                unitOfWork.DbContext.RemoveByID<PhoneNumber>(ph.PhoneNumberID);
            foreach (var ph in changes.Updated)
            {
                var userPhoneNumber = user.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == ph.PhoneNumberID);
                userPhoneNumber.Number = ph.Number;
                userPhoneNumber.PhoneNumberType = ph.PhoneNumberType;
                // "@" is stripped so that only the bare domain is stored.
                userPhoneNumber.Domain = ph.Domain.Replace("@", ""); //Ensure no @ symbols
                userPhoneNumber.UpdatedDt = DateTime.Now;
            }
            foreach (var ph in changes.Added)
            {
                // Added entries get the same "@" stripping, but only when Domain is not null.
                if (ph.Domain != null) ph.Domain = ph.Domain.Replace("@", "");
                user.PhoneNumbers.Add(ph);
            }
        }

        public void SavePhoneNumbers(SecondOpinion.UnitOfWorkScope unitOfWork, Patient patient)
        {
            // Follows the same steps as the user overload, applied to the patient's collection.
            var changes = GetPhoneNumberChanges();

            foreach (var ph in changes.Deleted)
                unitOfWork.DbContext.RemoveByID<PhoneNumber>(ph.PhoneNumberID);

            foreach (var ph in changes.Updated)
            {
                var patPhoneNumber = patient.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == ph.PhoneNumberID);
                patPhoneNumber.Number = ph.Number;
                patPhoneNumber.PhoneNumberType = ph.PhoneNumberType;
                patPhoneNumber.Domain = ph.Domain.Replace("@", ""); //Ensure no @ symbols
                patPhoneNumber.UpdatedDt = DateTime.Now;
            }

            foreach (var ph in changes.Added)
            {
                if (ph.Domain != null) ph.Domain = ph.Domain.Replace("@", "");
                patient.PhoneNumbers.Add(ph);
            }
        }

        public void SavePhoneNumbers(PhoneNumbersControl phoneNumbersControl, Contact contact)
        { 
            // The changes come from the control passed in, not from this instance. Deletions here
            // remove entries from the contact's collection instead of going through a DbContext.
            var changes = phoneNumbersControl.GetPhoneNumberChanges();

            foreach (var ph in changes.Deleted)
            {
                var delete = contact.PhoneNumbers.FirstOrDefault(p => p.PhoneNumberID == ph.PhoneNumberID);
                if (delete != null)
                {
                    contact.PhoneNumbers.Remove(delete);
                }
            }

            foreach (var ph in changes.Updated)
            {
                var conPhoneNumber = contact.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == ph.PhoneNumberID);
                conPhoneNumber.Number = ph.Number;
                conPhoneNumber.PhoneNumberType = ph.PhoneNumberType;
                // Unlike the user and patient overloads, the domain is copied without stripping
                // "@".
                conPhoneNumber.Domain = ph.Domain;
                conPhoneNumber.UpdatedDt = DateTime.Now;
            }
            foreach (var ph in changes.Added)
                contact.PhoneNumbers.Add(ph);
        }

        /// <summary>
        /// Holds the result of GetPhoneNumberChanges: three sequences of the PhoneNumber objects to
        /// delete, update and add.
        /// </summary>
        public class PhoneNumberChanges
        {
            public IEnumerable<PhoneNumber> Deleted;
            public IEnumerable<PhoneNumber> Updated;
            public IEnumerable<PhoneNumber> Added;
        }

        #endregion
    }
}
