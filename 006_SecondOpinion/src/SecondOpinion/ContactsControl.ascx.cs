/*
 * Lets a user edit a site's list of contacts in a ListView and turns those edits into database
 * changes. The working list (Contacts) and the list as first loaded (OriginalContacts) are both
 * kept in ViewState so they survive postbacks. LoadContacts fills both lists and binds the
 * ListView. Each row command first copies the row text boxes back into the working list with
 * SaveContacts, then adds or removes an entry and rebinds. GetContactChanges compares the two
 * lists to sort contacts into deleted, updated and added. SaveSiteContacts applies those groups
 * through the unit of work to the site's AdditionalContacts, with new unsaved contacts marked by
 * negative IDs.
 */
using LanraZo.Web.FormInput;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;  
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    public partial class ContactsControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Per-request cache of the ViewState list, filled on first access.
        /// </summary>
        List<Contact> _Contacts;
        List<Contact> _OriginalContacts;
        /// <summary>
        /// The getter tries the cache, then ViewState, then falls back to an empty list. The setter
        /// writes both the cache and ViewState.
        /// </summary>
        private List<Contact> Contacts
        {
            get
            {
                if (_Contacts == null)
                    _Contacts = (List<Contact>)this.ViewState["Contacts"];

                if (_Contacts == null)
                    _Contacts = new List<Contact>();

                return _Contacts;
            }
            set
            {
                _Contacts = value;
                this.ViewState["Contacts"] = value;
            }
        }

        /// <summary>
        /// Snapshot of the contacts as loaded; GetContactChanges uses it as the baseline.
        /// </summary>
        private List<Contact> OriginalContacts
        {
            get
            {
                if (_OriginalContacts == null)
                    _OriginalContacts = (List<Contact>)this.ViewState["OriginalContacts"];

                if (_OriginalContacts == null)
                    _OriginalContacts = new List<Contact>();

                return _OriginalContacts;
            }
            set
            {
                _OriginalContacts = value;
                this.ViewState["OriginalContacts"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets both lists to empty and binds, which leaves the ListView with no rows.
        /// </summary>
        public void LoadContacts()
        {
            Contacts = new List<Contact>();
            OriginalContacts = new List<Contact>();
            LoadContactsList();
        }

        /// <summary>
        /// A null collection is treated as empty. The working list starts as the original entries
        /// followed by numEmptyEntries blank ones, so 2 contacts with numEmptyEntries 1 bind as 3
        /// rows; a value of zero or less adds no blank rows.
        /// </summary>
        public void LoadContacts(ICollection<Contact> contacts, int numEmptyEntries)
        {
            if (contacts != null)
                OriginalContacts = contacts.ToList();
            else
                OriginalContacts = new List<Contact>();

            Contacts = new List<Contact>();
            Contacts.AddRange(OriginalContacts);

            for (int i = 0; i < numEmptyEntries; i++)
            {
                Contacts.Add(CreateEmptyContact());
            }

            LoadContactsList();
        }

        private void LoadContactsList()
        {
            lstvContacts.DataSource = Contacts;
            lstvContacts.DataBind();
        }

        /// <summary>
        /// Handles row commands by name; any other command name is ignored. For DeleteContact, the
        /// command argument is parsed as a ContactID.
        /// </summary>
        protected void lstvContacts_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DeleteContact":
                    DeleteContact(Convert.ToInt32(e.CommandArgument));
                    break;
                case "NewContact":
                    NewContact();
                    break;
            }
        }

        private void NewContact()
        {
            // Saves the rows first so text typed into the existing rows is not lost when the list
            // is rebound.
            SaveContacts();
            Contacts.Add(CreateEmptyContact());
            LoadContactsList();
        }

        /// <summary>
        /// Gives a new contact a temporary ID below every negative ID already in the list. Example:
        /// with IDs 5, -1 and -2, c starts at -1, becomes -2 at the second contact and -3 at the
        /// third. If every ID is positive, the result is -1. GetContactChanges treats a negative ID
        /// as an added contact.
        /// </summary>
        private Contact CreateEmptyContact()
        {
            Contact c = new Contact();
            c.ContactID = -1;
            c.CreatedDt = c.UpdatedDt = DateTime.Now;

            foreach (var contact in Contacts)
            {
                if (contact.ContactID <= c.ContactID)
                    c.ContactID = contact.ContactID - 1;
            }

            return c;
        }

        private void DeleteContact(int contactID)
        {
            // Copies the rows back before removing, so edits in the remaining rows are kept. An ID
            // that is not found leaves the list unchanged, but the list is still rebound.
            SaveContacts();
            var contact = Contacts.SingleOrDefault(p => p.ContactID == contactID);

            if (contact != null)
                Contacts.Remove(contact);

            LoadContactsList();
        }

        /// <summary>
        /// Result of GetContactChanges, one sequence per kind of change.
        /// </summary>
        public class ContactChanges
        {
            public IEnumerable<Contact> Deleted;
            public IEnumerable<Contact> Updated;
            public IEnumerable<Contact> Added;
        }

        /// <summary>
        /// For each data row, loads that contact's phone numbers into the row's nested
        /// PhoneNumbersControl, passing 1 as the second argument.
        /// </summary>
        protected void lstvContacts_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                Contact contact = (Contact)e.Item.DataItem;
                var phoneNumbersControl = (PhoneNumbersControl)e.Item.FindControl("PhoneNumbersControl");

                if (contact != null && phoneNumbersControl != null)
                {
                    phoneNumbersControl.LoadPhoneNumbers(contact.PhoneNumbers, 1);
                }
            }
        }

        /// <summary>
        /// A null manager throws. Required-field and pattern checks run only on rows where the
        /// first name, last name or email holds non-blank text, so wholly blank rows pass. Phone
        /// numbers are checked on every row.
        /// </summary>
        public void EnsureFieldsAreValid(FormInputManager formInputManager)
        {
            if (formInputManager == null)
                throw new ArgumentNullException("formInputManager");

            foreach (ListViewItem item in lstvContacts.Items)
            {
                var txtFirstName = (TextBox)item.FindControl("txtFirstName");
                var txtLastName = (TextBox)item.FindControl("txtLastName");
                var txtEmail = (TextBox)item.FindControl("txtEmail");

                if (txtFirstName.Text.Trim() != string.Empty || txtLastName.Text.Trim() != string.Empty || txtEmail.Text.Trim() != string.Empty)
                {
                    // Name pattern: letters, digits, underscore, spaces and the characters
                    // ',.()-#&.
                    formInputManager.EnsureFilledIn(txtFirstName, item.FindControl("fldFirstName").ClientID, "The first name is required.", "^[ ',.()\\-\\w#&]+$", "The name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                    formInputManager.EnsureFilledIn(txtLastName, item.FindControl("fldLastName").ClientID, "The last name is required.", "^[ ',.()\\-\\w#&]+$", "The name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                    formInputManager.EnsureFilledIn(txtEmail, item.FindControl("fldEmail").ClientID, "The email is required.", @"(([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)(\s*;\s*|\s*$))*", "The email needs to be in a xxx@xxx.xxx format.");
                    formInputManager.EnsureMatchesPattern((TextBox)item.FindControl("txtDescription"), item.FindControl("fldDescription").ClientID, "^[ ',.()\\-\\w#&]+$", "The description can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                }

                var phoneNumbersControl = (PhoneNumbersControl)item.FindControl("PhoneNumbersControl");
                phoneNumbersControl.EnsureFieldsAreValid(formInputManager);
            }
        }

        /// <summary>
        /// Matches rows to contacts by position: the nth ListView item writes into Contacts[n],
        /// because the ListView is bound straight from Contacts. Values are trimmed, so
        /// whitespace-only input becomes empty. GetContactChanges relies on that when it spots
        /// blank contacts.
        /// </summary>
        private void SaveContacts()
        {
            int index = 0;

            foreach (ListViewItem item in lstvContacts.Items)
            {
                Contact contact = Contacts[index++];
                contact.FirstName = ((TextBox)item.FindControl("txtFirstName")).Text.Trim();
                contact.LastName = ((TextBox)item.FindControl("txtLastName")).Text.Trim();
                contact.Email = ((TextBox)item.FindControl("txtEmail")).Text.Trim();
                contact.Description = ((TextBox)item.FindControl("txtDescription")).Text.Trim();

                var phoneNumbersControl = (PhoneNumbersControl)item.FindControl("PhoneNumbersControl");
                phoneNumbersControl.SavePhoneNumbers(phoneNumbersControl, contact);
            }
        }

        /// <summary>
        /// Deleted holds originals whose ID no longer appears in the working list, plus existing
        /// contacts whose first name, last name and email are all empty. Added holds negative-ID
        /// contacts with at least one of those three fields filled; blank negative-ID rows are
        /// dropped. Updated holds existing contacts that ContactChanged reports as different.
        /// Example: originals 4 and 7, working list 4 (edited), 7 (blanked) and -1 (named) gives
        /// deleted 7, updated 4 and added -1.
        /// </summary>
        public ContactChanges GetContactChanges()
        {
            ContactChanges results = new ContactChanges();
            var deleted = new List<Contact>();
            var updated = new List<Contact>();
            var added = new List<Contact>();

            // we need to save contacts here or we loose phone numbers.
            SaveContacts();

            foreach (Contact originalContact in OriginalContacts)
            {
                if (Contacts.SingleOrDefault(p => p.ContactID == originalContact.ContactID) == null)
                    deleted.Add(originalContact);
            }

            results.Deleted = deleted;

            foreach (Contact currentContact in Contacts)
            {
                // Only IDs below zero count as new, so an ID of 0 is handled as an existing
                // contact.
                if (currentContact.ContactID < 0)
                {
                    if (currentContact.FirstName != string.Empty || currentContact.LastName != string.Empty || currentContact.Email != string.Empty)
                        added.Add(currentContact);
                }
                else
                {
                    if (currentContact.FirstName == string.Empty && currentContact.LastName == string.Empty && currentContact.Email == string.Empty)
                    {
                        deleted.Add(currentContact);
                    }
                    else
                    {
                        var originalContact = OriginalContacts.SingleOrDefault(p => p.ContactID == currentContact.ContactID);
                        if (ContactChanged(originalContact, currentContact))
                        {
                            updated.Add(currentContact);
                        }
                    }
                }
            }

            results.Updated = updated;
            results.Added = added;
            return results;
        }

        /// <summary>
        /// Text fields use ordinal string equality. Phone numbers are compared position by position
        /// on Number and PhoneNumberType, only after the counts match. So the same numbers in a
        /// different order count as a change.
        /// </summary>
        private bool ContactChanged(Contact original, Contact current)
        {
            if (original.FirstName != current.FirstName
                || original.LastName != current.LastName
                || original.Email != current.Email
                || original.Description != current.Description)
                return true;

            if (original.PhoneNumbers.Count() != current.PhoneNumbers.Count())
                return true;

            var originalPhoneNumbers = original.PhoneNumbers.ToArray();
            var currentPhoneNumbers = current.PhoneNumbers.ToArray();

            for (int index = 0; index < originalPhoneNumbers.Count(); index++)
            {
                PhoneNumber o = originalPhoneNumbers[index];
                PhoneNumber c = currentPhoneNumbers[index];

                if (o.Number != c.Number || o.PhoneNumberType != c.PhoneNumberType)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Deleted contacts are processed in two passes. First each contact's phone numbers are
        /// removed, saving after each one. Then the contacts themselves are removed, again saving
        /// after each. Updates and additions only change tracked objects here; no SaveChanges call
        /// follows them in this method.
        /// </summary>
        public void SaveSiteContacts(UnitOfWorkScope unitOfWork, Site site)
        {
            ContactChanges changes = GetContactChanges();
            IList<Contact> TEMPdeletedC = new List<Contact>();

            foreach (Contact contact in changes.Deleted)
            {
                // We need to delete all phone numbers first or the foreign key will cause and issue.
                Contact c = contact;
                // Copied to a list before removals so the loop does not enumerate the contact's
                // own collection.
                var TEMPrPhoneNumbers = c.PhoneNumbers.ToList();
                foreach (PhoneNumber phoneNumber in TEMPrPhoneNumbers)
                {
                    unitOfWork.DbContext.RemoveByID<PhoneNumber>(phoneNumber.PhoneNumberID);
                    unitOfWork.DbContext.SaveChanges();
                }

                TEMPdeletedC.Add(c);
            }

            foreach (Contact contact in TEMPdeletedC)
            {
                unitOfWork.DbContext.RemoveByID<Contact>(contact.ContactID);
                unitOfWork.DbContext.SaveChanges();
            }

            foreach (Contact current in changes.Updated)
            {
                // Finds the tracked contact with the same ContactID among the site's contacts;
                // edits are copied onto that entity rather than the ViewState copy.
                var original = site.AdditionalContacts.SingleOrDefault(p => p.ContactID == current.ContactID);

                original.FirstName = current.FirstName;
                original.LastName = current.LastName;
                original.Email = current.Email;
                original.Description = current.Description;
                original.UpdatedDt = DateTime.Now;

                SaveSiteContactPhoneNumbers(unitOfWork, original, current);
            }

            foreach (Contact contact in changes.Added)
            {
                Contact c = contact;
                site.AdditionalContacts.Add(c);
            }
        }

        /// <summary>
        /// Reconciles phone numbers by PhoneNumberID in three steps. Original numbers missing from
        /// the current contact are removed. Original numbers that match get the current Number and
        /// type, plus a fresh UpdatedDt. Current numbers matching no original are added to both the
        /// contact and the context.
        /// </summary>
        private void SaveSiteContactPhoneNumbers(UnitOfWorkScope unitOfwork, Contact original, Contact current)
        {
            IList<PhoneNumber> TEMPrPhoneNumbers = new List<PhoneNumber>();

            foreach (PhoneNumber originalPhoneNumber in original.PhoneNumbers)
            {
                var temp = current.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == originalPhoneNumber.PhoneNumberID);

                if (temp == null)
                {
                    // remove the phone number
                    TEMPrPhoneNumbers.Add(originalPhoneNumber);
                }
                else
                {
                    originalPhoneNumber.Number = temp.Number;
                    originalPhoneNumber.PhoneNumberType = temp.PhoneNumberType;
                    originalPhoneNumber.UpdatedDt = DateTime.Now;
                }
            }

            foreach (var phoneNumber in TEMPrPhoneNumbers)
            {
                unitOfwork.DbContext.Remove(phoneNumber);
            }

            foreach (PhoneNumber currentPhoneNumber in current.PhoneNumbers)
            {
                PhoneNumber pn = currentPhoneNumber;
                // Any current number whose ID matches no original is treated as new.
                var temp = original.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);

                if (temp == null)
                {
                    original.PhoneNumbers.Add(currentPhoneNumber);
                    unitOfwork.DbContext.Add(currentPhoneNumber);
                }
            }
        }

        protected void lstvContacts_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {

        }

    }
}
