/*
 * Edits a list of phone numbers in a ListView inside an UpdatePanel, keeping two lists in view
 * state: the rows as loaded, and working copies plus any added rows. A host loads the lists with
 * LoadPhoneNumbers. Later it calls GetPhoneNumberChanges or one of the SavePhoneNumbers overloads.
 * These first copy the typed values back into the working list by position, then compare it with
 * the loaded rows to give deleted, updated and added sets. Rows not yet stored get negative IDs,
 * unique below every listed ID, so they can be told apart from stored rows and targeted by the
 * delete command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo.Web;
using SecondOpinion;
using LanraZo.Web.FormInput;

namespace WoundCAREProtocol
{
    public partial class PhoneNumbersControl : SecondOpinion.SOBaseUserControl
    {
        private List<PhoneNumber> _PhoneNumbers;
        private List<PhoneNumber> _OriginalPhoneNumbers;

        /// <summary>
        /// Working list bound to the ListView, holding copies of the loaded numbers plus rows added
        /// in the UI.
        /// </summary>
        private List<PhoneNumber> PhoneNumbers
        {
            get
            {
                // The field caches the view state copy, so it is read at most once per request; the
                // list survives partial postbacks through the view state.
                if (_PhoneNumbers == null)
                    _PhoneNumbers = (List<PhoneNumber>)ViewState["PhoneNumbers"];
                // When the view state holds nothing, an empty list is returned but not stored back
                // into it.
                if (_PhoneNumbers == null)
                    _PhoneNumbers = new List<PhoneNumber>();
                return _PhoneNumbers;
            }
            set
            {
                _PhoneNumbers = value;
                // Each instance of this control keeps its own list.
                ViewState["PhoneNumbers"] = value;
            }
        }

        /// <summary>
        /// Rows exactly as passed to LoadPhoneNumbers, kept unchanged as the baseline that
        /// GetPhoneNumberChanges compares against.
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

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts an empty editor: both lists are reset and the ListView is bound to no rows.
        /// </summary>
        public void LoadPhoneNumbers()
        {
            OriginalPhoneNumbers = new List<PhoneNumber>();
            PhoneNumbers = new List<PhoneNumber>();

            LoadPhoneNumbersList();
        }

        public void LoadPhoneNumbers(ICollection<PhoneNumber> phoneNumbers, int numEmptyEntries)
        {
            // ToList makes a new list, but its entries are the caller's own instances.
            if (phoneNumbers != null)
                OriginalPhoneNumbers = phoneNumbers.ToList();
            else
                OriginalPhoneNumbers = new List<PhoneNumber>();

            // This is a new list holding copies, so edits made through it leave the entries in
            // OriginalPhoneNumbers as loaded for GetPhoneNumberChanges to compare against.
            PhoneNumbers = new List<PhoneNumber>();
            PhoneNumbers.AddRange(OriginalPhoneNumbers.Select(p => new PhoneNumber { PhoneNumberID = p.PhoneNumberID, Number = p.Number, PhoneNumberType = p.PhoneNumberType, Domain = p.Domain, CreatedDt = p.CreatedDt, UpdatedDt = p.UpdatedDt }));

            // Blank rows get distinct negative IDs because each call scans the list as it grows.
            // With stored IDs 4 and 9 and two blanks, the blanks get -1 and then -2.
            for (int i = 0; i < numEmptyEntries; i++)
            {
                PhoneNumbers.Add(CreateEmptyPhoneNumber());
            }

            LoadPhoneNumbersList();
        }

        private void LoadPhoneNumbersList()
        {
            // Binding rebuilds the items, so any values typed into the old items must first be
            // copied back by SavePhoneNumbers.
            lstvPhoneNumbers.DataSource = PhoneNumbers;
            lstvPhoneNumbers.DataBind();
        }

        protected void lstvPhoneNumbers_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            string cmd = e.CommandName;
            // Any other command name is ignored.
            switch (cmd)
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
            // Copies the typed values into the list first, so the rebind below keeps them.
            SavePhoneNumbers();
            PhoneNumbers.Add(CreateEmptyPhoneNumber());
            LoadPhoneNumbersList();

            // Runs the client registerDateTimePickers function after the partial postback
            // re-renders the panel's items.
            string script = "registerDateTimePickers();";
            ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.UpdatePanel1.GetType(), "AddPhone", script, true);
        }

        private PhoneNumber CreateEmptyPhoneNumber()
        {
            PhoneNumber phoneNumber = new PhoneNumber();
            // The ID starts at -1 and is pushed below each listed ID it meets. Since it only
            // decreases, it ends lower than all of them. With IDs 7, -1 and -2 it goes from -1 to
            // -2 to -3.
            phoneNumber.PhoneNumberID = -1;
            phoneNumber.CreatedDt = phoneNumber.UpdatedDt = DateTime.Now;
            foreach (PhoneNumber ph in PhoneNumbers)
            {
                if (ph.PhoneNumberID <= phoneNumber.PhoneNumberID)
                    phoneNumber.PhoneNumberID = ph.PhoneNumberID - 1;
            }
            return phoneNumber;
        }

        private void DeletePhoneNumber(int phoneNumberID)
        {
            SavePhoneNumbers();
            // The command argument is the row's ID, and SingleOrDefault expects IDs to be unique,
            // which the negative IDs of new rows keep. If no row matches, the list is still
            // rebound unchanged.
            PhoneNumber phoneNumber = PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == phoneNumberID);
            if (phoneNumber != null)
                PhoneNumbers.Remove(phoneNumber);
            LoadPhoneNumbersList();

            string script = "registerDateTimePickers();";
            ScriptManager.RegisterStartupScript(this.UpdatePanel1, this.UpdatePanel1.GetType(), "DeletePhone", script, true);
        }

        protected void lstvPhoneNumbers_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                // Select the correct phone number type
                PhoneNumber phoneNumber = (PhoneNumber)e.Item.DataItem;
                // The type list is matched on item text here, while SavePhoneNumbers reads the
                // selected value.
                DropDownList lstPhoneNumberType = (DropDownList)e.Item.FindControl("lstPhoneNumberType");
                if (lstPhoneNumberType != null)
                {
                    WebUtil.SelectListItemByText(lstPhoneNumberType, phoneNumber.PhoneNumberType);
                }

                // Add the domains
                DropDownList ddlDomains = (DropDownList)e.Item.FindControl("ddlDomains");
                if (ddlDomains != null)
                {
                    // A scope is opened for each data item, so the carrier categories are queried
                    // once per row.
                    using (var db = new SecondOpinion.UnitOfWorkScope())
                    {
                        string catName = Bus.GetPhoneCarrierCategoryName();
                       var categories = db.DbContext.Categories.Where(c => c.Name == catName).ToList();
                        foreach (var category in categories)
                        {
                            // Each entry shows the category's Value and submits its Result.
                            ddlDomains.Items.Add(new ListItem() { Text = category.Value, Value = category.Result });
                        }
                        ddlDomains.Items.Add(new ListItem() { Text = "Other", Value = "Other" });
                        if (!string.IsNullOrEmpty(phoneNumber.Domain))
                        {
                            WebUtil.SelectListItemByValue(ddlDomains, phoneNumber.Domain);
                            
                            // If the stored domain is not among the listed values, the last item,
                            // Other, is selected. An empty domain leaves the default selection.
                            if (ddlDomains.SelectedValue != phoneNumber.Domain)
                            {
                                ddlDomains.SelectedIndex = ddlDomains.Items.Count - 1;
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

            foreach (ListViewItem item in lstvPhoneNumbers.Items)
            {
            }
        }

        private void SavePhoneNumbers()
        {
            // Items are matched to PhoneNumbers by position, so the ListView must still hold the
            // items from the last bind of this same list.
            int i = 0;
            foreach (ListViewItem item in lstvPhoneNumbers.Items)
            {
                PhoneNumber phoneNumber = PhoneNumbers[i++];
                phoneNumber.Number = ((TextBox)item.FindControl("txtNumber")).Text.Trim();
                phoneNumber.PhoneNumberType = ((DropDownList)item.FindControl("lstPhoneNumberType")).SelectedItem.Value;
                DropDownList ddlDomains = (DropDownList)item.FindControl("ddlDomains");
                if (ddlDomains != null)
                {
                    // Other takes the free text typed in txtDomain. When a row has no domain
                    // dropdown, its stored Domain is left as it is.
                    if (ddlDomains.SelectedValue == "Other")
                    {
                        phoneNumber.Domain = ((TextBox)item.FindControl("txtDomain")).Text.Trim();
                    }
                    else
                    {
                        phoneNumber.Domain = ddlDomains.SelectedValue;
                    }
                }
            }
        }

        public PhoneNumberChanges GetPhoneNumberChanges()
        {
            PhoneNumberChanges phoneNumberChanges = new PhoneNumberChanges();
            List<PhoneNumber> deleted = new List<PhoneNumber>();
            List<PhoneNumber> updated = new List<PhoneNumber>();
            List<PhoneNumber> added = new List<PhoneNumber>();

            // Flushes the typed values first, so the comparison sees what the user entered.
            SavePhoneNumbers();

            // Stored rows that are missing from the working list were removed with the delete
            // command.
            foreach (PhoneNumber pn in OriginalPhoneNumbers)
            {
                if (PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID) == null)
                    deleted.Add(pn);
            }
            // Entries found so far are the loaded instances. Stored rows that were blanked are
            // added below as working copies.
            phoneNumberChanges.Deleted = deleted;

            foreach (PhoneNumber pn in PhoneNumbers)
            {
                // New rows count as added only when a number was typed; blank new rows are
                // dropped. For example, originals {10: 555} against working {10 cleared, -1: 777,
                // -2 blank} gives Deleted {10}, Added {-1} and no updates.
                if (pn.PhoneNumberID < 0)
                {
                    if (pn.Number != string.Empty)
                        added.Add(pn);
                }
                else if (pn.Number == string.Empty)
                {
                    // Treat as a delete; cannot update
                    deleted.Add(pn);
                }
                else
                {
                    // OriginalPhoneNumbers holds the rows as loaded and PhoneNumbers copies of
                    // them, so this compares the edited values with the stored ones.
                    var orgPhoneNumber = OriginalPhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
                    // Only number, type and domain are compared, not the dates.
                    if ((orgPhoneNumber.Number != pn.Number) || (orgPhoneNumber.PhoneNumberType != pn.PhoneNumberType) || orgPhoneNumber.Domain != pn.Domain)
                        updated.Add(pn);
                }
            }
            // Updated and Added hold the working instances from view state, not new copies.
            phoneNumberChanges.Updated = updated;
            phoneNumberChanges.Added = added;

            return phoneNumberChanges;
        }

        /// <summary>
        /// Deletion goes through the DeletePhone item command; this handler does nothing.
        /// </summary>
        protected void lstvPhoneNumbers_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
        }

        /// <summary>
        /// Applies the changes to a user. Deleted rows are removed from the context by ID, updated
        /// rows are found in user.PhoneNumbers by ID and overwritten, and added rows are appended
        /// with their negative IDs. Nothing here calls SaveChanges.
        /// </summary>
        public void SavePhoneNumbers(SecondOpinion.UnitOfWorkScope unitOfWork, User user)
        {
            PhoneNumberChanges phoneNumberChanges = GetPhoneNumberChanges();

            foreach (PhoneNumber pn in phoneNumberChanges.Deleted)
            {
                unitOfWork.DbContext.RemoveByID<PhoneNumber>(pn.PhoneNumberID);
            }

            foreach (PhoneNumber pn in phoneNumberChanges.Updated)
            {
                // Expects every updated ID to be present in user.PhoneNumbers.
                PhoneNumber upn = user.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
                upn.Number = pn.Number;
                upn.PhoneNumberType = pn.PhoneNumberType;
                // Any "@" is stripped from the domain when saving for a user, for added rows
                // too.
                upn.Domain = pn.Domain.Replace("@", ""); ;
                // Only UpdatedDt is refreshed; CreatedDt keeps its loaded value.
                upn.UpdatedDt = DateTime.Now;
            }

            foreach (PhoneNumber pn in phoneNumberChanges.Added)
            {
                // The working instance itself is added, not a copy.
                PhoneNumber npn = pn;
                if (npn.Domain != null) npn.Domain = npn.Domain.Replace("@", "");
                user.PhoneNumbers.Add(npn);
            }
        }

        /// <summary>
        /// Same steps as the user overload, applied to the patient's numbers.
        /// </summary>
        public void SavePhoneNumbers(SecondOpinion.UnitOfWorkScope unitOfWork, Patient patient)
        {
            PhoneNumberChanges phoneNumberChanges = GetPhoneNumberChanges();

            foreach (PhoneNumber pn in phoneNumberChanges.Deleted)
            {
                unitOfWork.DbContext.RemoveByID<PhoneNumber>(pn.PhoneNumberID);
            }

            foreach (PhoneNumber pn in phoneNumberChanges.Updated)
            {
                PhoneNumber upn = patient.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
                upn.Number = pn.Number;
                upn.PhoneNumberType = pn.PhoneNumberType;
                upn.Domain = pn.Domain.Replace("@", ""); ;
                upn.UpdatedDt = DateTime.Now;
            }

            foreach (PhoneNumber pn in phoneNumberChanges.Added)
            {
                PhoneNumber npn = pn;
                if (npn.Domain != null) npn.Domain = npn.Domain.Replace("@", "");
                patient.PhoneNumbers.Add(npn);
            }
        }

        /// <summary>
        /// Unlike the other overloads, this reads the changes from the control passed in and
        /// removes deleted rows from the contact's collection rather than from the context. It
        /// keeps the domain exactly as entered, including any "@".
        /// </summary>
        public void SavePhoneNumbers(PhoneNumbersControl phoneNumbersControl, Contact contact)
        {
            PhoneNumberChanges phoneNumberChanges = phoneNumbersControl.GetPhoneNumberChanges();

            foreach (PhoneNumber pn in phoneNumberChanges.Deleted)
            {
                PhoneNumber dpn = contact.PhoneNumbers.FirstOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
                if (dpn != null)
                {
                    contact.PhoneNumbers.Remove(dpn);
                }
            }

            foreach (PhoneNumber pn in phoneNumberChanges.Updated)
            {
                PhoneNumber upn = contact.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
                upn.Number = pn.Number;
                upn.PhoneNumberType = pn.PhoneNumberType;
                upn.Domain = pn.Domain;
                upn.UpdatedDt = DateTime.Now;
            }

            foreach (PhoneNumber pn in phoneNumberChanges.Added)
            {
                // Added rows keep their negative IDs and their domain as entered.
                contact.PhoneNumbers.Add(pn);
            }
        }

        /// <summary>
        /// Result of GetPhoneNumberChanges; each field holds a List built there.
        /// </summary>
        public class PhoneNumberChanges
        {
            public IEnumerable<PhoneNumber> Deleted;
            public IEnumerable<PhoneNumber> Updated;
            public IEnumerable<PhoneNumber> Added;
        }
    }
}
