/*
 * Edits a list of phone numbers in an ASP.NET user control and turns the edits into added, updated
 * and deleted sets. A caller first loads numbers with LoadPhoneNumbers, which keeps an original
 * list and a working list in ViewState and binds the working list to the ListView. The add, delete
 * and refresh actions each copy the row inputs back into the working list with SavePhoneNumbers,
 * then change the list and rebind it. GetPhoneNumberChanges compares the working list with the
 * original list by PhoneNumberID. The SavePhoneNumbers overloads apply that result to a user, a
 * patient or a contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;
using static SecondOpinion.SecondOpinionBus;
using LanraZo;
using LanraZo.Web;
using LanraZo.Web.FormInput;
using Newtonsoft.Json;

namespace SecondOpinion
{
	public partial class PhoneNumbersControl : SOBaseUserControl
	{
		/// <summary>
		/// Result of GetPhoneNumberChanges. Each field holds a list of PhoneNumber entries from the
		/// working list or the original list, never null once filled.
		/// </summary>
		public class PhoneNumberChanges
		{
			public IEnumerable<PhoneNumber> Deleted;
			public IEnumerable<PhoneNumber> Updated;
			public IEnumerable<PhoneNumber> Added;
		}

		public string Version
		{
			get
			{
				// Read once from the executing assembly and cached in _Version for the life of
				// this control instance.
				if (this._Version == null) this._Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
				return this._Version;
			}
		}
		private string _Version;


		#region Properties

		/// <summary>
		/// Working list that is bound to the ListView, cached in a field for the request and kept
		/// in ViewState across postbacks. When ViewState holds nothing, the getter returns a new
		/// empty list that only the field keeps; only the setter writes to ViewState.
		/// </summary>
		private List<PhoneNumber> PhoneNumbers
		{
			get
			{
				if (this._PhoneNumbers == null) this._PhoneNumbers = (List<PhoneNumber>)this.ViewState["PhoneNumbers"];
				if (this._PhoneNumbers == null) this._PhoneNumbers = new List<PhoneNumber>();
				return this._PhoneNumbers;
			}
			set
			{
				this._PhoneNumbers = value;
				this.ViewState["PhoneNumbers"] = value;
			}
		}
		private List<PhoneNumber> _PhoneNumbers;

		/// <summary>
		/// Snapshot of the numbers as loaded, used by GetPhoneNumberChanges to find deletions and
		/// updates.
		/// </summary>
		private List<PhoneNumber> OriginalPhoneNumbers
		{
			get
			{
				if (this._OriginalPhoneNumbers == null) this._OriginalPhoneNumbers = (List<PhoneNumber>)this.ViewState["OriginalPhoneNumbers"];
				if (this._OriginalPhoneNumbers == null) this._OriginalPhoneNumbers = new List<PhoneNumber>();
				return this._OriginalPhoneNumbers;
			}
			set
			{
				this._OriginalPhoneNumbers = value;
				this.ViewState["OriginalPhoneNumbers"] = value;
			}
		}
		private List<PhoneNumber> _OriginalPhoneNumbers;

		#endregion

		protected void Page_Load(object sender, EventArgs e)
		{

            // Runs on every load and sets the hidden field to "True" when the bus returns no SMS
            // gateway info, otherwise to "False".
            SMSGatewayInfo info = Bus.GetSMSGatewayInfo();

            if (info == null)
            {
                hidUseSMSGatewayTypeEmail.Value = bool.TrueString;
            }
            else
            {
                hidUseSMSGatewayTypeEmail.Value = bool.FalseString;
            }
        }

		public void LoadPhoneNumbers()
		{
			// Both lists start empty, so every entry typed in afterwards has a negative ID and
			// counts as added.
			this.OriginalPhoneNumbers = new List<PhoneNumber>();
			this.PhoneNumbers = new List<PhoneNumber>();
			this.LoadPhoneNumbersList();
		}


        /// <summary>
        /// Returns true if the phone number collection includes a mobile phone number
        /// </summary>
        /// <returns></returns>
        public bool HasAtLeastOneMobilePhoneNumber()
        {
            // Called so that SavePhoneNumbers copies the current row inputs into PhoneNumbers
            // before the search below; the returned changes are not read.
            PhoneNumberChanges changes = this.GetPhoneNumberChanges();

            if ((this.PhoneNumbers != null) && (this.PhoneNumbers.Count > 0))
            {
                // Exact, case-sensitive match on the type text "Mobile".
                var mobilePhoneNUmber = (from x in this.PhoneNumbers where x.PhoneNumberType == "Mobile" select x).FirstOrDefault();

                return mobilePhoneNUmber != null;
            }
            else
                return false;
        }


        
        /// <summary>
        /// Returns the first mobile number
        /// </summary>
        public string GetFirstMobilePhoneNumber()
        {
            PhoneNumberChanges changes = this.GetPhoneNumberChanges();
            if ((this.PhoneNumbers != null) && (this.PhoneNumbers.Count > 0))
            {
                var mobilePhoneNUmber = (from x in this.PhoneNumbers where x.PhoneNumberType == "Mobile" select x).FirstOrDefault();
                if (mobilePhoneNUmber != null)
                {
                    return mobilePhoneNUmber.Number;
                }
                
            }

            // An empty string, not null, means no row has the type "Mobile".
            return "";
        }

        public void LoadPhoneNumbers(ICollection<PhoneNumber> phoneNumbers, int numEmptyEntries = 0)
		{
			if (phoneNumbers != null) this.OriginalPhoneNumbers = phoneNumbers.ToList();
			else this.OriginalPhoneNumbers = new List<PhoneNumber>();

			this.PhoneNumbers = new List<PhoneNumber>();
			this.PhoneNumbers.AddRange(this.OriginalPhoneNumbers);

			// For example, two loaded numbers and numEmptyEntries = 2 give four rows; the blanks
			// get IDs below every existing one, such as -1 and -2 when the loaded IDs are
			// positive.
			for (int i = 0; i < numEmptyEntries; i++)
			{
				this.PhoneNumbers.Add(this.CreateEmptyPhoneNumber());
			}

			this.LoadPhoneNumbersList();
		}

		protected void btnDummyRefresh_Click(object sender, EventArgs e)
		{
			//get the master phone numbers list and add any extra numbers...this will prevent lost data if the user clicks
			//a usercontrol's "Refresh" button
			if (!string.IsNullOrEmpty(this.hidPhoneNumbersViewState.Value))
			{
				//preserve off-screen data
				SavePhoneNumbers();

				// Every entry is given a unique negative ID with fresh timestamps so it counts as new.
				// Numbers already present in the list are skipped.
				List<PhoneNumber> addedNumbers = JsonConvert.DeserializeObject<List<PhoneNumber>>(this.hidPhoneNumbersViewState.Value);
				// Entries come from JSON in hidPhoneNumbersViewState and are appended after the
				// current rows are saved.
				foreach (PhoneNumber x in addedNumbers)
				{
					x.CreatedDt = x.UpdatedDt = DateTime.Now;
					// The ID is computed against the list as it grows, so two entries added in the
					// same loop still get different negative IDs.
					x.PhoneNumberID = this.CreateEmptyPhoneNumber().PhoneNumberID;
					// Exact string comparison on Number; an entry whose number is already in the
					// list is dropped.
					if (this.PhoneNumbers.Where(y => y.Number == x.Number).FirstOrDefault() == null)
					{
						this.PhoneNumbers.Add(x);
					}
				}

				this.LoadPhoneNumbersList();
			}

		}

		private void LoadPhoneNumbersList()
		{
			lstvPhoneNumbers.DataSource = this.PhoneNumbers;
			lstvPhoneNumbers.DataBind();
		}

		protected void lstvPhoneNumbers_ItemCommand(object sender, ListViewCommandEventArgs e)
		{
			switch (e.CommandName)
			{
				case "DeletePhone":
					// CommandArgument is expected to hold the row's PhoneNumberID as an integer.
					this.DeletePhoneNumber(Convert.ToInt32(e.CommandArgument));
					break;

				case "NewPhone":
					this.NewPhoneNumber();
					break;
			}
		}

		private void NewPhoneNumber()
		{
			//preserve off-screen data
			SavePhoneNumbers();

			this.PhoneNumbers.Add(this.CreateEmptyPhoneNumber());
			this.LoadPhoneNumbersList();

			//reset datetimepickers
			string script = @"registerDateTimePickers();";
			// Registered on the UpdatePanel so the script runs after the partial postback has
			// replaced the rows.
			ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "AddPhone", script, true);
		}

		private PhoneNumber CreateEmptyPhoneNumber()
		{
			PhoneNumber phoneNumber = new PhoneNumber();
			phoneNumber.PhoneNumberID = -1;
			phoneNumber.CreatedDt = phoneNumber.UpdatedDt = DateTime.Now;

			//give it a unique ID
			foreach (var p in this.PhoneNumbers)
			{
				// The candidate only moves below an ID that it has reached, so it ends below each
				// of those IDs and stays unique. Example: IDs 5, -1, -2 give -1, then -2, then -3.
				if (p.PhoneNumberID <= phoneNumber.PhoneNumberID) phoneNumber.PhoneNumberID = (p.PhoneNumberID - 1);
			}

			return phoneNumber;
		}

		private void DeletePhoneNumber(int phoneNumberID)
		{
			//preserve off-screen data
			SavePhoneNumbers();

			// SingleOrDefault throws if two rows share an ID; CreateEmptyPhoneNumber keeps the
			// negative IDs distinct.
			PhoneNumber oldPhoneNumber = this.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == phoneNumberID);

			if (oldPhoneNumber != null) this.PhoneNumbers.Remove(oldPhoneNumber);

			this.LoadPhoneNumbersList();

			//reset datetimepickers
			string script = @"registerDateTimePickers();";
			ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "DeletePhone", script, true);

		}

		protected void lstvPhoneNumbers_ItemDataBound(object sender, ListViewItemEventArgs e)
		{
			if (e.Item.ItemType == ListViewItemType.DataItem)
			{
				PhoneNumber phoneNumber = (PhoneNumber)e.Item.DataItem;

				DropDownList lstPhoneNumberType = (DropDownList)e.Item.FindControl("lstPhoneNumberType");
				if (lstPhoneNumberType != null)
				{
					// The type list is matched on item text, while SavePhoneNumbers reads back the
					// selected item's value.
					WebUtil.SelectListItemByText(lstPhoneNumberType, phoneNumber.PhoneNumberType);
				}

				//load the phone domain categories
				DropDownList ddlPhoneDomains = (DropDownList)e.Item.FindControl("ddlDomains");
				if (ddlPhoneDomains != null)
				{
					List<Category> phoneCarriers;

					using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
					{
						string catName = Bus.GetPhoneCarrierCategoryName();

						// Runs a category query for each bound row; each category's Value is shown
						// and its Result is used as the item value.
						phoneCarriers = unitOfWork.DbContext.Categories.Where(c => c.Name == catName).ToList();

						foreach (var c in phoneCarriers)
						{
							ListItem item = new ListItem() { Text = c.Value, Value = c.Result };
							ddlPhoneDomains.Items.Add(item);
						}

						//add "other"
						ddlPhoneDomains.Items.Add(new ListItem() { Text = "Other", Value = "Other" });

						//select a value (if there is one)
						if (!string.IsNullOrEmpty(phoneNumber.Domain))
						{
							WebUtil.SelectListItemByValue(ddlPhoneDomains, phoneNumber.Domain);
							// A stored domain that matches no carrier falls back to the "Other"
							// entry, which was appended last.
							if(ddlPhoneDomains.SelectedValue != phoneNumber.Domain)
							{
								//couldn't find it, so it must be an "Other" domain
								//select the "Other" entry...it's the last item
								ddlPhoneDomains.SelectedIndex = ddlPhoneDomains.Items.Count - 1;
							}
						}
					}
				}
			}
		}

		public void EnsureFieldsAreValid(FormInputManager formInputManager)
		{
			// Throws ArgumentNullException when no FormInputManager is passed.
			if (formInputManager == null) throw new ArgumentNullException("formInputManager");

			foreach (var item in this.lstvPhoneNumbers.Items)
			{
            }

		}

		private void SavePhoneNumbers()
		{
			//preserve off-screen data
			int i = 0;
			foreach (ListViewItem item in this.lstvPhoneNumbers.Items)
			{
				// Relies on the ListView rows matching PhoneNumbers one for one and in the same
				// order, which holds while the last DataBind used this same list.
				PhoneNumber phoneNumber = this.PhoneNumbers[i++];

				phoneNumber.Number = ((TextBox)item.FindControl("txtNumber")).Text.Trim();
				phoneNumber.PhoneNumberType = ((DropDownList)item.FindControl("lstPhoneNumberType")).SelectedItem.Value;

				//cell phone domain
				var ddlPhoneDomains = (DropDownList)item.FindControl("ddlDomains");
				if (ddlPhoneDomains != null)
				{
					// With "Other" selected the domain comes from the free-text box; otherwise it
					// is the dropdown value.
					if (ddlPhoneDomains.SelectedValue == "Other")
					{
						//get value from the textbox
						phoneNumber.Domain = ((TextBox)item.FindControl("txtDomain")).Text.Trim();
					}
					else
					{
						phoneNumber.Domain = ddlPhoneDomains.SelectedValue;
					}
				}
			}
		}

		/// <summary>
		/// Determines which phone numbers were added, updated, or deleted.
		/// </summary>
		/// <returns></returns>
		public PhoneNumberChanges GetPhoneNumberChanges()
		{
			//preserve off-screen data
			this.SavePhoneNumbers();

			PhoneNumberChanges changes = new PhoneNumberChanges();
			var added = new List<PhoneNumber>();
			var updated = new List<PhoneNumber>();
			var deleted = new List<PhoneNumber>();

            // Get deleted Phone Numbers
            if (OriginalPhoneNumbers != null && OriginalPhoneNumbers.Count > 0)
            {            
                // An original whose ID is no longer in the working list was removed with the
                // delete command.
                foreach (PhoneNumber pn in OriginalPhoneNumbers)
                {
                    if (this.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID) == null)
                        deleted.Add(pn);
                }
            }
			changes.Deleted = deleted;
            

            //	Added, emptied and updated Phone Numbers
            foreach (PhoneNumber pn in this.PhoneNumbers)
			{
				// A negative ID marks a row created on this page; when its number is empty after
				// trimming, the row is ignored.
				if (pn.PhoneNumberID < 0)
				{
					if (pn.Number != string.Empty) added.Add(pn);
				}
				else
				{
					// A loaded row whose number was cleared counts as deleted, even though it is
					// still in the working list.
					if (pn.Number == string.Empty) deleted.Add(pn);
					else
					{
						// Only Number, PhoneNumberType and Domain are compared against the
						// original with the same ID.
						PhoneNumber p = this.OriginalPhoneNumbers.SingleOrDefault(z => z.PhoneNumberID == pn.PhoneNumberID);
						if (p.Number != pn.Number
                            || p.PhoneNumberType != pn.PhoneNumberType
                            || p.Domain != pn.Domain)
							updated.Add(pn);
					}
                }
            }


            changes.Updated = updated;
			changes.Added = added;

			return changes;
		}

		protected void lstvPhoneNumbers_ItemDeleting(object sender, ListViewDeleteEventArgs e)
		{ }

		public void SavePhoneNumbers(UnitOfWorkScope unitOfWork, User user)
		{
			// Deleted entries are removed by ID through the context, and updates are copied onto
			// the user's tracked entities. Added entries are attached with any "@" stripped from the domain.
			PhoneNumberChanges changes = this.GetPhoneNumberChanges();

			foreach (PhoneNumber pn in changes.Deleted)
			{
				// Deletions go through the context by ID rather than through the user's
				// collection.
				unitOfWork.DbContext.RemoveByID<PhoneNumber>(pn.PhoneNumberID);
			}

			foreach (PhoneNumber pn in changes.Updated)
			{
				PhoneNumber phoneNumber = user.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
				phoneNumber.Number = pn.Number;
				phoneNumber.PhoneNumberType = pn.PhoneNumberType;
                // Replace removes every "@" in the domain, so "@abc" becomes "abc".
                phoneNumber.Domain = pn.Domain.Replace("@", ""); //strip the leading "@" if needed. we need to preserve it for display
				phoneNumber.UpdatedDt = DateTime.Now;
			}

			foreach (PhoneNumber pn in changes.Added)
			{
				// Added entries are attached with the negative IDs they were given on the page.
				if (pn.Domain != null) pn.Domain = pn.Domain.Replace("@", "");
				user.PhoneNumbers.Add(pn);
			}
		}

		public void SavePhoneNumbers(UnitOfWorkScope unitOfWork, Patient patient)
		{
			PhoneNumberChanges changes = this.GetPhoneNumberChanges();

			foreach (PhoneNumber pn in changes.Deleted)
			{
				unitOfWork.DbContext.RemoveByID<PhoneNumber>(pn.PhoneNumberID);
			}

			foreach (PhoneNumber pn in changes.Updated)
			{
				PhoneNumber phoneNumber = patient.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
				phoneNumber.Number = pn.Number;
				phoneNumber.PhoneNumberType = pn.PhoneNumberType;
                phoneNumber.Domain = pn.Domain.Replace("@", ""); //strip the leading "@" if needed. we need to preserve it for display
				phoneNumber.UpdatedDt = DateTime.Now;
			}

			foreach (PhoneNumber pn in changes.Added)
			{
				if (pn.Domain != null) pn.Domain = pn.Domain.Replace("@", "");
				patient.PhoneNumbers.Add(pn);
			}
		}

		public void SavePhoneNumbers(PhoneNumbersControl phoneNumbersControl, Contact contact)
		{
			// Takes its changes from the control passed in, not from this instance.
			PhoneNumberChanges changes = phoneNumbersControl.GetPhoneNumberChanges();

			foreach (PhoneNumber pn in changes.Deleted)
			{
				// Deleted entries are removed from the contact's collection, and an ID that the
				// contact does not hold is skipped; domains are copied without removing "@".
				PhoneNumber phoneNumber = contact.PhoneNumbers.FirstOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);

				if (phoneNumber != null)
				{
					contact.PhoneNumbers.Remove(phoneNumber);
				}
			}

			foreach (PhoneNumber pn in changes.Updated)
			{
				PhoneNumber phoneNumber = contact.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == pn.PhoneNumberID);
				phoneNumber.Number = pn.Number;
				phoneNumber.PhoneNumberType = pn.PhoneNumberType;
				phoneNumber.Domain = pn.Domain;
				phoneNumber.UpdatedDt = DateTime.Now;
			}

			foreach (PhoneNumber pn in changes.Added)
			{
				contact.PhoneNumbers.Add(pn);
			}
		}




	}
}
