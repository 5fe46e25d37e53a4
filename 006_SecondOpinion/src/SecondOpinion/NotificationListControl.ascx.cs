/*
 * Lets a user edit a patient's notification phone numbers and email addresses in two ListViews,
 * then turns the edits into delete, update and add sets for the caller to apply. The current rows
 * and a snapshot of the loaded rows are kept in ViewState, so they survive postbacks. Rows not yet
 * stored get negative IDs, which is how new rows are told apart from existing ones. Each row
 * command first copies the typed values back into the list, then changes the list and rebinds.
 * SaveEmailsAndPhoneNumbers compares the current rows with the snapshot and applies the result to
 * the patient inside the caller's unit of work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LanraZo.Web;
using LanraZo.Util;
using System.Web.Security;
using LanraZo.Web.FormInput;
using System.Reflection;
using System.Data.SqlClient;
using log4net;

namespace SecondOpinion
{
    public partial class NotificationListControl : SOBaseUserControl
    {
        /// <summary>
        /// Result of GetPhoneNumberChanges: originals that were removed or blanked, existing rows
        /// whose number, type or domain changed, and new rows that have a number.
        /// </summary>
        public class PhoneNumberChanges
        {
            public IEnumerable<PhoneNumber> Deleted;
            public IEnumerable<PhoneNumber> Updated;
            public IEnumerable<PhoneNumber> Added;
        }
        /// <summary>
        /// Result of GetEmailChanges, split the same way as the phone changes but judged on the
        /// address alone.
        /// </summary>
        public class EmailChanges
        {
            public IEnumerable<Email> Deleted;
            
            public IEnumerable<Email> Updated;
            
            public IEnumerable<Email> Added;
        }
        private List<PhoneNumber> _PhoneNumbers;
        /// <summary>
        /// The current rows, cached in a field for the request and read back from ViewState on
        /// postback. When ViewState holds nothing, the getter returns a new empty list without
        /// storing it; only the setter writes to ViewState.
        /// </summary>
        private List<PhoneNumber> PhoneNumbers
        {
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
                _PhoneNumbers = value;
                ViewState["PhoneNumbers"] = value;
            }
        }
        private List<PhoneNumber> _OriginalPhoneNumbers;
        /// <summary>
        /// Snapshot of the rows as they were loaded. GetPhoneNumberChanges compares against it to
        /// find what was deleted or changed.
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

        
        private List<Email> _Emails;
        /// <summary>
        /// Current email rows, cached and stored in ViewState the same way as PhoneNumbers.
        /// </summary>
        private List<Email> Emails
        {
            get
            {
                if (_Emails == null)
                    _Emails = (List<Email>)ViewState["Emails"];
                    
                if (_Emails == null)
                    _Emails = new List<Email>();

                return _Emails;
            }
            set
            {
                _Emails = value;
                ViewState["Emails"] = value;
            }
        }
        private List<Email> _OriginalEmails;
        private List<Email> OriginalEmails
        {
            get
            {
                if (_OriginalEmails == null)
                    _OriginalEmails = (List<Email>)ViewState["OriginalEmails"];
                
                if (_OriginalEmails == null)
                    _OriginalEmails = new List<Email>();

                return _OriginalEmails;
            }
            set
            {
                _OriginalEmails = value;
                ViewState["OriginalEmails"] = value;
            }
        }

        private string _Version;
        /// <summary>
        /// The executing assembly's version string, worked out on first read and then cached.
        /// </summary>
        public string Version
        {
            get
            {
                if (_Version == null)
                {
                    _Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                return _Version;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears both the current lists and the snapshots of phones and emails, then binds both
        /// ListViews to the empty lists.
        /// </summary>
        public void LoadPhoneNumbers()
        {
            OriginalPhoneNumbers = new List<PhoneNumber>();
            PhoneNumbers = new List<PhoneNumber>();
            LoadPhoneNumbersList();

            OriginalEmails = new List<Email>();
            Emails = new List<Email>();
            LoadEmailsList();
        }

        /// <summary>
        /// Takes a snapshot of the given rows, copies them into the editable list, adds
        /// numEmptyEntries blank rows and binds. A null collection counts as empty, so with null
        /// and 2 the list holds just two blank rows. The emails are then loaded the same way.
        /// </summary>
        public void LoadEmailsAndPhoneNumbers(ICollection<PhoneNumber> phoneNumbers, ICollection<Email> emails, int numEmptyEntries)
        {
            if (phoneNumbers != null)
                OriginalPhoneNumbers = phoneNumbers.ToList();
            else
                OriginalPhoneNumbers = new List<PhoneNumber>();

            PhoneNumbers = new List<PhoneNumber>();
            // The snapshot and the editable list start with the same entries, so a row left as it
            // is matches its original when compared.
            PhoneNumbers.AddRange(OriginalPhoneNumbers);
            // Each blank row gets a fresh negative ID from CreateEmptyPhoneNumber, which looks at
            // the rows already added, so the blank rows never share an ID.
            for (int i = 0; i < numEmptyEntries; i++)
            {
                PhoneNumbers.Add(CreateEmptyPhoneNumber());
            }
            
            LoadPhoneNumbersList();
            LoadEmails(emails, numEmptyEntries);
            
        }

        /// <summary>
        /// Loads the emails the same way the phone numbers are loaded: snapshot, editable copy,
        /// numEmptyEntries blank rows, then binding.
        /// </summary>
        private void LoadEmails(ICollection<Email> email, int numEmptyEntries)
        {
            if (email != null)
                OriginalEmails = email.ToList();
            else
                OriginalEmails = new List<Email>();

            Emails = new List<Email>();
            Emails.AddRange(OriginalEmails);
            for (int i = 0; i < numEmptyEntries; i++)
            {
                Emails.Add(CreateEmptyEmail());
            }
            LoadEmailsList(); 
        }
        private void LoadPhoneNumbersList()
        {
            lstvPhoneNumbers.DataSource = PhoneNumbers;
            lstvPhoneNumbers.DataBind();
        }
        private void LoadEmailsList()
        {
            lstvEmails.DataSource = Emails;
            lstvEmails.DataBind();
        }

        /// <summary>
        /// CommandArgument carries the row's ID, including negative IDs for unsaved rows. It is
        /// parsed as an int, so it must be numeric.
        /// </summary>
        protected void lstvPhoneNumbers_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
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

        

        protected void lstvEmails_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DeleteEmail":
                    DeleteEmail(Convert.ToInt32(e.CommandArgument));
                    break;
                case "NewEmail":
                    NewEmail();
                    break;
            }
        }

        private void NewPhoneNumber()
        {
            // The typed values are copied into the list first, because rebinding rebuilds the rows
            // from the list and would lose any unsaved input.
            SavePhoneNumbers();
            PhoneNumbers.Add(CreateEmptyPhoneNumber());
            LoadPhoneNumbersList();
            // After the partial postback rebuilds the rows, this startup script calls
            // registerDateTimePickers() in the browser.
            string script = "registerDateTimePickers();";
            ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "AddPhone", script, true);
        }

        /// <summary>
        /// Works like NewPhoneNumber, for the email list.
        /// </summary>
        private void NewEmail()
        {
            SaveEmails();
            Emails.Add(CreateEmptyEmail());
            LoadEmailsList();
            string script = "registerDateTimePickers();";
            ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "AddPhone", script, true);
        }

        /// <summary>
        /// Makes a blank row with an ID below every ID in use that is -1 or lower, or -1 if none
        /// is. With IDs 7, -1 and -2, the ID goes from -1 to -2 to -3, so the result is -3.
        /// </summary>
        private PhoneNumber CreateEmptyPhoneNumber()
        {
            var pn = new PhoneNumber();
            pn.PhoneNumberID = -1;
            pn.CreatedDt = pn.UpdatedDt = DateTime.Now;
            foreach (PhoneNumber phone in PhoneNumbers)
            {
                if (phone.PhoneNumberID <= pn.PhoneNumberID)
                    pn.PhoneNumberID = phone.PhoneNumberID - 1;
            }
            return pn;
        }

        private Email CreateEmptyEmail()
        {
            var pn = new Email();
            pn.EmailID = -1;
            pn.CreatedDt = pn.UpdatedDt = DateTime.Now;
            foreach (Email phone in Emails)
            {
                if (phone.EmailID <= pn.EmailID)
                    pn.EmailID = phone.EmailID - 1;
            }
            return pn;
        }

        /// <summary>
        /// Copies the input back first, then removes the row with that ID. If the row came from the
        /// snapshot, GetPhoneNumberChanges will later list it as deleted.
        /// </summary>
        private void DeletePhoneNumber(int phoneNumberID)
        {
            SavePhoneNumbers();
            // SingleOrDefault throws if two rows share the ID. An ID that is not found leaves the
            // list as it is.
            var pn = PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == phoneNumberID);
            if (pn != null)
                PhoneNumbers.Remove(pn);
            LoadPhoneNumbersList();

            string script = "registerDateTimePickers();";
            ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "DeletePhone", script, true);
        }

        /// <summary>
        /// Works like DeletePhoneNumber, for the email list.
        /// </summary>
        private void DeleteEmail(int emailID)
        {
            SaveEmails();
            var pn = Emails.SingleOrDefault(p => p.EmailID == emailID);
            if (pn != null)
                Emails.Remove(pn);
            LoadEmailsList();

            string script = "registerDateTimePickers();";
            ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "DeletePhone", script, true);
        }

        /// <summary>
        /// Sets each bound row's dropdowns from its PhoneNumber: the type is matched by display
        /// text, and the domain list is filled from the carrier categories.
        /// </summary>
        protected void lstvPhoneNumbers_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                var pn = (PhoneNumber)e.Item.DataItem;

                var lstPhoneNumberType = (DropDownList)e.Item.FindControl("lstPhoneNumberType");
                if (lstPhoneNumberType != null)
                {
                    WebUtil.SelectListItemByText(lstPhoneNumberType, pn.PhoneNumberType);
                }
                var ddlDomains = (DropDownList)e.Item.FindControl("ddlDomains");
                if (ddlDomains != null)
                {
                    // A unit of work is opened and the categories are queried once for each bound
                    // row that has a domain dropdown.
                    using (var uow = new UnitOfWorkScope())
                    {
                        var catName = Bus.GetPhoneCarrierCategoryName();
                        var domains = uow.DbContext.Categories.Where(c => c.Name == catName).ToList();
                        foreach(var domain in domains)
                        {
                            // The category's Value is shown to the user, while its Result is the
                            // value stored as the phone's domain.
                            ddlDomains.Items.Add(new ListItem() { Text = domain.Value, Value = domain.Result });
                        }
                        // "Other" is always the last item, so selecting index Count - 1 selects
                        // it.
                        ddlDomains.Items.Add(new ListItem() { Text = "Other", Value = "Other" });
                        if (!string.IsNullOrEmpty(pn.Domain))
                        {
                            WebUtil.SelectListItemByValue(ddlDomains, pn.Domain);
                            // A stored domain that matches no carrier value is shown as "Other".
                            // An empty domain sets no selection, so the first item stays selected.
                            if (ddlDomains.SelectedValue != pn.Domain)
                            {
                                ddlDomains.SelectedIndex = ddlDomains.Items.Count - 1;
                            }
                        }
                    }
                }
            }
        }

        protected void lstvEmails_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
        }

        public void EnsureFieldsAreValid(FormInputManager formInputManager)
        {
            if (formInputManager == null)
                throw new ArgumentNullException("formInputManager");

            foreach (ListViewItem item in lstvPhoneNumbers.Items)
            {
            }
        }

        /// <summary>
        /// Copies the typed values from each row into the matching entry of PhoneNumbers. It relies
        /// on the rows being bound from PhoneNumbers in the same order and count.
        /// </summary>
        private void SavePhoneNumbers()
        {
            int i = 0;
            foreach (ListViewItem item in lstvPhoneNumbers.Items)
            {
                // Rows and list entries are paired by position, not by ID. If there are more rows
                // than entries, the indexer throws.
                var pn = PhoneNumbers[i++];

                pn.Number = ((TextBox)item.FindControl("txtNumber")).Text.Trim();

                // Stores the selected item's value, while ItemDataBound selects the type by its
                // text.
                pn.PhoneNumberType = ((DropDownList)item.FindControl("lstPhoneNumberType")).SelectedItem.Value;
                var ddlDomains = ((DropDownList)item.FindControl("ddlDomains"));
                if (ddlDomains != null)
                {
                    // "Other" means the domain comes from the free-text box. When a row has no
                    // domain dropdown, the stored domain is left as it was.
                    if (ddlDomains.SelectedValue == "Other")
                    {
                        pn.Domain = ((TextBox)item.FindControl("txtDomain")).Text.Trim();
                    }
                    else
                    {
                        pn.Domain = ddlDomains.SelectedValue;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs rows with Emails by position and copies back only the trimmed address.
        /// </summary>
        private void SaveEmails()
        {
            int i = 0;
            foreach (ListViewItem item in lstvEmails.Items)
            {
                var em = Emails[i++];

                em.EmailAddress = ((TextBox)item.FindControl("txtEmail")).Text.Trim();
            }
        }

        /// <summary>
        /// Reads the current input, then sorts rows into three sets. With originals 5 and 6, where
        /// 5 was removed, 6 was cleared and one new row -1 was typed in, Deleted holds 5 and 6 and
        /// Added holds -1.
        /// </summary>
        public PhoneNumberChanges GetPhoneNumberChanges()
        {
            var ret = new PhoneNumberChanges();
            var deleted = new List<PhoneNumber>();
            var updated = new List<PhoneNumber>();
            var added = new List<PhoneNumber>();

            SavePhoneNumbers();
            // First pass: an original whose ID is gone from the current list was deleted with the
            // row command.
            foreach (var pn in OriginalPhoneNumbers)
            {
                if (PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID) == null)
                    deleted.Add(pn);
            }
            // Deleted refers to the same list object, so rows cleared in the next pass still end
            // up in it.
            ret.Deleted = deleted;

            foreach (var pn in PhoneNumbers)
            {
                if (pn.PhoneNumberID >= 0)
                {
                    // An existing row whose number was cleared counts as a deletion. Text is
                    // trimmed on save, so spaces alone also count as empty.
                    if (pn.Number == string.Empty)
                        deleted.Add(pn);
                    else
                    {
                        // Relies on every non-negative ID in the current list having come from the
                        // snapshot, since origPhone is used without a null check.
                        var origPhone = OriginalPhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
                        if (origPhone.Number != pn.Number || origPhone.PhoneNumberType != pn.PhoneNumberType || origPhone.Domain != pn.Domain)
                            updated.Add(pn);
                    }
                }
                else
                {
                    // A new row left blank is dropped, so unused empty entries are never added.
                    if (pn.Number != string.Empty)
                    {
                        added.Add(pn);
                    }
                }
            }
            ret.Updated = updated;

            ret.Added = added;

            return ret;
        }

        /// <summary>
        /// Works like GetPhoneNumberChanges for the email rows, with an update decided by the
        /// address alone.
        /// </summary>
        public EmailChanges GetEmailChanges()
        {
            var ret = new EmailChanges();
            var deleted = new List<Email>();
            var updated = new List<Email>();
            var added = new List<Email>();

            SaveEmails();
            foreach (var pn in OriginalEmails)
            {
                if (Emails.SingleOrDefault(p => p.EmailID == pn.EmailID) == null)
                    deleted.Add(pn);
            }
            ret.Deleted = deleted;

            foreach (var pn in Emails)
            {
                if (pn.EmailID >= 0)
                {
                    if (pn.EmailAddress == string.Empty)
                        deleted.Add(pn);
                    else
                    {
                        var origPhone = OriginalEmails.SingleOrDefault(p => p.EmailID == pn.EmailID);
                        if (origPhone.EmailAddress != pn.EmailAddress)
                            updated.Add(pn);
                    }
                }
                else
                {
                    if (pn.EmailAddress != string.Empty)
                    {
                        added.Add(pn);
                    }
                }
            }
            ret.Updated = updated;

            ret.Added = added;

            return ret;
        }
        protected void lstvPhoneNumbers_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
        }
        protected void lstvEmails_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
        }

        /// <summary>
        /// Applies the phone changes and then the email changes to the patient through the given
        /// unit of work. No save is issued here.
        /// </summary>
        public void SaveEmailsAndPhoneNumbers(UnitOfWorkScope unitOfWork, Patient patient)
        {
            var changes = GetPhoneNumberChanges();
            foreach (var pn in changes.Deleted)
            {
                // Deleted rows are removed from the context by their ID, and the patient's
                // collection is not searched.
                unitOfWork.DbContext.RemoveByID<PhoneNumber>(pn.PhoneNumberID);
            }
            foreach (var pn in changes.Updated)
            {
                // The changes are copied onto the patient's own tracked entity, not onto the
                // ViewState copy. The row is expected to be in NotificationPhoneNumbers.
                var dbPn = patient.NotificationPhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
                dbPn.Number = pn.Number;
                dbPn.PhoneNumberType = pn.PhoneNumberType;
                // Any "@" is stripped from the domain before it is stored, for updated and added
                // entries alike.
                dbPn.Domain = pn.Domain.Replace("@", "");
                dbPn.UpdatedDt = DateTime.Now;
            }
            // New rows are attached to the patient with their negative placeholder IDs still set.
            foreach (var pn in changes.Added)
            {
                if (pn.Domain != null)
                    pn.Domain = pn.Domain.Replace("@", "");
                patient.NotificationPhoneNumbers.Add(pn);
            }

            SaveEmails(unitOfWork, patient);
        }

        /// <summary>
        /// Applies the email changes in the same order: deletions by ID, address updates on the
        /// patient's entities, then new rows added to NotificationEmails.
        /// </summary>
        private void SaveEmails(UnitOfWorkScope unitOfWork, Patient patient)
        {
        var changes = GetEmailChanges();
        foreach (var pn in changes.Deleted)
        {
            unitOfWork.DbContext.RemoveByID<Email>(pn.EmailID);
        }
        foreach (var pn in changes.Updated)
        {
            var dbPn = patient.NotificationEmails.SingleOrDefault(p => p.EmailID == pn.EmailID);
            dbPn.EmailAddress = pn.EmailAddress;
        }
        foreach (var pn in changes.Added)
        {
            patient.NotificationEmails.Add(pn);
        }
        }
    }
}
