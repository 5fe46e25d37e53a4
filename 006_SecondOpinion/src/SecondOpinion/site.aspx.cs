/*
 * Lets an admin create or edit a Site record in a web form. Page_Load reads the id and parentId
 * query values and decides whether the current user may open the page, redirecting to sites.aspx
 * if not. On the first request it fills the controls through LoadSite, or through NewSite for a
 * new site. btnSubmit_Click checks the form with FieldsAreValid, then copies the controls into a
 * new or existing Site, syncs its meeting credentials and user list, saves, writes an audit entry
 * and refreshes the parent window's tree. _SiteID, _parentId and _FormInputManager are set in
 * Page_Load on every request, and the other methods depend on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using LanraZo.Util;
using LanraZo.Web;

using SecondOpinion;
using SecondOpinion.DataModel;

namespace SecondOpinion {
	public partial class site : SOBasePage
	{
        /// <summary>
        /// Zero means a new site, because no id was posted in the query; a positive value selects
        /// an existing site.
        /// </summary>
        int _SiteID = 0;
        /// <summary>
        /// Parent site id from the query, or 0 when there is none. It controls the parent-users
        /// button, the access check for new sites, and ParentSite when a site is created.
        /// </summary>
        int _parentId = 0;
        /// <summary>
        /// Created again on every request in Page_Load; FieldsAreValid records and shows its errors
        /// through it.
        /// </summary>
        private LanraZo.Web.FormInput.FormInputManager _FormInputManager;
        /// <summary>
        /// Today's date with the month first; InternationalDate gives the same day with the day
        /// first. Page_Load copies both into hidden fields on every request.
        /// </summary>
        public string UnitedStatesDate { get { return System.DateTime.Now.ToString("MM/dd/yyyy"); } }
        public string InternationalDate { get { return System.DateTime.Now.ToString("dd/MM/yyyy"); } }
		protected void Page_Load(object sender, EventArgs e) {
            hfInternationalDate.Value = InternationalDate;
            hfUnitedStatesDate.Value = UnitedStatesDate;
            
			// The user must hold at least one of these roles; the site-level checks further down
			// narrow this for each site.
			string[] roles = { "serviceadmin", "supersiteadmin", "siteadmin" };
			Security.VerifyUserInAnyRole(roles);
            // Convert.ToInt32 throws FormatException if the query value is not a number, so a bad
            // id fails the request.
            if (Request["id"] != null)
                _SiteID = Convert.ToInt32(Request["id"]);
           if (Request["parentId"] != null)
                _parentId = Convert.ToInt32(Request["parentId"]);
           // The parent-users button is shown only when a parentId is given and that site exists.
           if (_parentId == 0)
               btnCheckonParentUsers.Visible = false;
           else
           {
               using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
               {
                   Site ps = Bus.Dal.GetSiteBySiteID(_parentId);
                   if (ps != null)
                   {
                       hfcsvParentUsers.Value = "";
                       foreach (User su in ps.Users)
                           hfcsvParentUsers.Value = su.UserID.ToString() + "," + hfcsvParentUsers.Value;
                       btnCheckonParentUsers.Visible = true;
                   }
                   else
                   {
                     btnCheckonParentUsers.Visible = false;
                   }
               }
           }
			// Only the "serviceadmin" role opens any site. Other users are checked against the
			// edited site, or, when creating, against the parent site. "supersiteadmin" needs
			// Bus.UserHasAccessToSite; any other role must be among that site's Users. Roles are
			// compared as exact strings.
			bool canOpenPage = false;
			using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope()) {
				if (CurrentUser.Roles == "serviceadmin") {
					canOpenPage = true;
				}
				else {
					// When both _SiteID and _parentId are 0, canOpenPage stays false here. So only
					// a serviceadmin can create a site without a parent.
					if (_SiteID > 0) {
						Site site = Bus.Dal.GetSiteBySiteID(_SiteID);
						if (CurrentUser.Roles == "supersiteadmin") {
							if (Bus.UserHasAccessToSite(CurrentUser, site))
								canOpenPage = true;
						}
						else if (site.Users.Contains(CurrentUser))
							canOpenPage = true;
					}
					else if (_parentId > 0) {
						Site site = Bus.Dal.GetSiteBySiteID(_parentId);
						if (CurrentUser.Roles == "supersiteadmin") {
							if (Bus.UserHasAccessToSite(CurrentUser, site))
								canOpenPage = true;
						}
						else if (site.Users.Contains(CurrentUser))
							canOpenPage = true;
					}
				}
			}
			// Response.Redirect(url) ends the response, so a refused user never reaches the
			// loading and saving code below.
			if (!canOpenPage) {
				Response.Redirect("sites.aspx");
			}

			// Controls are filled only on the first request. On a postback they keep the values
			// the user posted, which btnSubmit_Click then reads.
			if (!this.Page.IsPostBack) {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope()) {
                    // This is the default for new sites; LoadSite overwrites it with the stored
                    // setting.
                    rbUseGlobalZoom.Checked = true;
					if (_SiteID > 0) {
						LoadSite();
                        // The site is read again here to get its ParentSite for the audit. The
                        // audit logs the parent's id and name, or 0 and "" for a top-level site,
                        // with the edited site as the object.
                        var site=unitOfWork.DbContext.Sites.Where(o=>o.SiteID==_SiteID).FirstOrDefault();
                        Bus.AuditEntry(new AuditParams { Action = "Open", Source = "Form", CUID = CurrentUserID, CUUsername = CurrentUser.UserName, SiteID = site.ParentSite == null ? 0 : site.ParentSite.SiteID, SiteName = site.ParentSite == null ? "" : site.ParentSite.Name, PatientID = 0, PatientVisibleID = "", ReferralID = 0, ReferralVisibleID = "", ObjectType = "Site", ObjectID = _SiteID, ObjectAddtnl = site.Name });
                    }
					else
					NewSite();
				}
			}
			// ASP.NET runs Page_Load before button click handlers, so the manager exists by the
			// time btnSubmit_Click calls FieldsAreValid.
			_FormInputManager = LanraZo.Web.FormInput.FormInputManager.InitInstance(this);
			_FormInputManager.AddAndRegisterFormInputControls();

            // Only the exact string "false" hides these fieldsets; any other value leaves them
            // visible.
            if (Bus.GetUseZoom() == "false") fldZoom.Visible = false;
            if (Bus.GetUseZimbra() == "false") fldZimbra.Visible = false;
		}

		private void LoadSite() {
			// Redirecting when the site is missing stops the response before the null item is
			// read.
			Site item = Bus.Dal.GetSiteBySiteID(_SiteID);
			if (item == null)
				Response.Redirect("sites.aspx");

			txtSOClientSiteID.Text = item.SOClientSiteID;

			txtName.Text = item.Name;
            txtPassword.Text = item.Password;
			txtDescription.Text = item.Description;
			txtNPI.Text = item.NPI;
			txtWebsite.Text = item.Website;
			txtPhoneNumber.Text = item.PhoneNumber;

			if (item.PrimaryContact != null) {
				txtPrimaryContactFirstName.Text = item.PrimaryContact.FirstName;
				txtPrimaryContactLastName.Text = item.PrimaryContact.LastName;
				txtPrimaryContactEmail.Text = item.PrimaryContact.Email;
			}

			// numEmptyEntries 0 shows only the stored contacts. NewSite uses the default overload.
			ContactsControl.LoadContacts(item.AdditionalContacts, numEmptyEntries: 0);

			if (item.Address != null) {
				Address address = item.Address;

				txtStreet1.Text = address.Street1;
				txtStreet2.Text = address.Street2;
				txtCity.Text = address.City;
				txtPostalCode.Text = address.PostalCode;

				string countryCode = address.Country;
				WebUtil.SelectListItemByValue(lstCountry, countryCode);
				// US, its full name or an empty country takes the state dropdown; any other
				// country takes free text. btnSubmit_Click uses the same rule when saving, so the
				// two must stay in step.
				if (countryCode == "US" || countryCode == "United States of America" || String.IsNullOrEmpty(countryCode))
					WebUtil.SelectListItemByValue(lstState, address.State);
				else
					txtState.Text = address.State;
			}

            // With no stored format, the dropdown keeps its default choice.
            if (!String.IsNullOrEmpty(item.DateFormat))
                WebUtil.SelectListItemByValue(ddlDateFormat, item.DateFormat);

            rbUseGlobalZoom.Checked = item.UseGlobalZoomCredentials;
            rbUseGlobalZoomNo.Checked = !rbUseGlobalZoom.Checked;
            if (rbUseGlobalZoom.Checked)
            {
            }
            else
            {
                // Site-level credentials are shown only when the site does not use the global ones
                // and has at least one stored credential; Bus.getVMeetingCredentials picks the
                // Zoom-type entry.
                if (item.VMeetingCredentials.Count > 0)
                {
                    VMeetingCredentialInfo zoomACC = Bus.getVMeetingCredentials(item, VMeetingType.Zoom);
                    txtZoomAPISite.Text = zoomACC.apiSite;
                    txtZoomKey.Text = zoomACC.apiKey;
                    txtZoomSecret.Text = zoomACC.apiSecret;
                    txtZoomHostUserId.Text = zoomACC.HostUserId;
                    txtZoomAccountId.Text = zoomACC.AccountId;
                }
            }
            txtZimbraAddress.Text = item.ZimbraURL;
            txtZimbraUsername.Text = item.ZimbraUsername;
            txtZimbraPassword.Text = item.ZimbraPassword;
			this.Title = "Second Opinion Site: " + item.Name;
			// Same reversed list as in Page_Load, here for the site's own users. btnSubmit_Click
			// splits this field back into the new user list.
			hfcsvUsers.Value = "";
            foreach (User user in item.Users)
            {
				hfcsvUsers.Value = user.UserID.ToString() + "," + hfcsvUsers.Value;
            }
            // For an existing site, its stored ParentSite takes the place of any parent list built
            // from the parentId query.
            if (item.ParentSite != null)
            {
                hfcsvParentUsers.Value = "";
                foreach (User user in item.ParentSite.Users)
                    hfcsvParentUsers.Value = user.UserID.ToString() + "," + hfcsvParentUsers.Value;
                btnCheckonParentUsers.Visible = true;
            }
            else
            {
                btnCheckonParentUsers.Visible = false;
            }
		}

		private void NewSite() {	
			ContactsControl.LoadContacts();
		}

		/// <summary>
		/// Each check adds errors to _FormInputManager instead of stopping, so all problems are
		/// shown together. Optional groups are checked only when part of them was filled in.
		/// </summary>
		private bool FieldsAreValid(UnitOfWorkScope unitOfWork) {
			// \w also allows underscore and letters outside ASCII.
			_FormInputManager.EnsureFilledIn(this.txtName, (fldName.ClientID), "The site name is required.", @"^[ ',.()\-\w#&]+$", "The Site Name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");

			if (this.txtPhoneNumber.Text.Trim() != string.Empty) {
				// Accepts for example "(555) 123-4567", "555-123-4567" or "123-4567", with an
				// optional ", " or " x" and extension digits, as in "(555) 123-4567 x12".
				_FormInputManager.EnsureMatchesPattern(txtPhoneNumber, this.fldPhoneNumber.ClientID, @"^((\(\d{3}\) ?)|(\d{3}-))?\d{3}-\d{4}(((, )|( x))\d*)?$",
                                    "The phone number must be (XXX) XXX-XXXX format.");
			}

            // The primary contact is all or nothing: typing in any one of the three boxes makes
            // all three required.
            if (txtPrimaryContactFirstName.Text.Trim() != string.Empty || txtPrimaryContactLastName.Text.Trim() != string.Empty || txtPrimaryContactEmail.Text.Trim() != string.Empty) {
				_FormInputManager.EnsureFilledIn(txtPrimaryContactFirstName, fldPrimaryContactFirstName.ClientID, "The first name is required.", @"^[ ',.()\-\w#&]+$", "The name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
				
				_FormInputManager.EnsureFilledIn(txtPrimaryContactLastName, fldPrimaryContactLastName.ClientID, "The last name is required.", @"^[ ',.()\-\w#&]+$", "The name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
				
				_FormInputManager.EnsureFilledIn(txtPrimaryContactEmail, fldPrimaryContactEmail.ClientID, "The email is required.", @"(([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)(\s*;\s*|\s*$))*", "The email needs to be in a xxx@xxx.xxx format.");
			}

            // Any street or city text makes country, street 1 and city required. Street 2 is only
            // pattern-checked, and state and postal code are not checked.
            if (txtStreet1.Text.Trim() != string.Empty || txtStreet2.Text.Trim() != string.Empty || txtCity.Text.Trim() != string.Empty) {
				_FormInputManager.EnsureFilledIn(lstCountry, fldCountry.ClientID, "Select a country.");
				_FormInputManager.EnsureFilledIn(this.txtStreet1, fldStreet1.ClientID, "The street address is required.", @"^[ ',.()\-\w#&]+$", "The address can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
				if (this.txtStreet2.Text.Trim() != string.Empty)
					_FormInputManager.EnsureMatchesPattern(this.txtStreet2, fldStreet2.ClientID, @"^[ ',.()\-\w#&]+$", "The address can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
				_FormInputManager.EnsureFilledIn(this.txtCity, fldCity.ClientID, "The city is required.", @"^[ ',.()\-\w#&]+$", "The city can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
			}

			// The client site id must belong to at most this site. Say site 12 is being edited
			// with id "A1": if only site 12 has "A1", filtering to SiteID 12 leaves one row and
			// there is no error. If site 9 has it instead, nothing is left and an error is added.
			// For a new site (_SiteID 0), any match is an error.
			if (txtSOClientSiteID.Text != "") {
				var sites = from s in unitOfWork.DbContext.Sites
							where s.SOClientSiteID == txtSOClientSiteID.Text
							select s;
				if (sites.Count() > 0) {
					if (sites.Count() == 1) {
                        sites = sites.Where(s => s.SiteID == _SiteID);

						if (sites.Count() == 0) {
							this._FormInputManager.AddFormInputError(fldSOClientSiteID, @"This ID is already in use by another site on this system. Please contact an admin to resolve this problem.");
						}
					}
					else {
						this._FormInputManager.AddFormInputError(fldSOClientSiteID, @"This ID is already in use by another site on this system. Please contact a service admin to resolve this problem.");
					}
				}
			}

			// Errors are displayed here, so callers only need the returned bool.
			if (_FormInputManager.HasFormInputErrors) {
				_FormInputManager.ShowFormInputErrors();
				return false;
			}
			return true;
		}

		protected void btnSubmit_Click(object sender, EventArgs e) {
			using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope()) {
                // The trailing comma leaves an empty last entry, which is skipped. int.Parse
                // throws on any non-numeric entry.
                string s = hfcsvUsers.Value;
                string[] users = s.Split(',');

                IList<User> lstUsers = new List<User>();
                foreach (string userid in users)
                {
                    if (!String.IsNullOrEmpty(userid))
                    {
                        User _user = Bus.Dal.GetUserByUserID(int.Parse(userid));
                        lstUsers.Add(_user);
                    }
                }

				// If validation fails, nothing is changed or saved, and the errors are already on
				// the page.
				if (FieldsAreValid(unitOfWork)) {
					Site site;
					if (_SiteID > 0) {
						site = unitOfWork.DbContext.Sites.SingleOrDefault(p => p.SiteID == _SiteID);
						site.UpdatedDt = DateTime.Now;
					}
					else {
						// The new site is added to the context only further down, after its fields
						// and parent are set.
						site = unitOfWork.DbContext.Create<Site>();
						site.CreatedDt = site.UpdatedDt = DateTime.Now;
					}
                    site.DateFormat = ddlDateFormat.SelectedValue;
					site.SOClientSiteID = txtSOClientSiteID.Text;
					site.Name = txtName.Text.Trim();
					site.Password = txtPassword.Text.Trim();
					site.Description = txtDescription.Text.Trim();
					site.NPI = txtNPI.Text.Trim();
					site.Website = txtWebsite.Text.Trim();
					site.PhoneNumber = txtPhoneNumber.Text.Trim();

					// The primary contact and the address are created when missing, so every saved
					// site has both, even if their fields are empty.
					if (site.PrimaryContact == null)
						CreatePrimaryContact(unitOfWork, site);
					site.PrimaryContact.FirstName = txtPrimaryContactFirstName.Text.Trim();
					site.PrimaryContact.LastName = txtPrimaryContactLastName.Text.Trim();
					site.PrimaryContact.Email = txtPrimaryContactEmail.Text.Trim();
					site.PrimaryContact.UpdatedDt = DateTime.Now;

					ContactsControl.SaveSiteContacts(unitOfWork, site);

					if (site.Address == null)
						CreateAddress(unitOfWork, site);
					Address address = site.Address;

					address.Country = lstCountry.SelectedItem.Value;

					address.Street1 = txtStreet1.Text.Trim();
					address.Street2 = txtStreet2.Text.Trim();
					address.City = txtCity.Text.Trim();
					string countryCode = lstCountry.SelectedItem.Value;
					address.Country = countryCode;
					// Same country rule as in LoadSite: the state comes from the dropdown for US
					// or an empty country, and from the text box otherwise.
					if (countryCode == "US" || countryCode == "United States of America" || String.IsNullOrEmpty(countryCode))
						address.State = lstState.SelectedItem.Value;
					else
						address.State = txtState.Text;
					address.PostalCode = txtPostalCode.Text.Trim();


                    // With global credentials selected, any Zoom credential of the site is
                    // removed. Otherwise it is written only when all five fields are non-empty; if
                    // any is blank, the stored credential stays unchanged.
                    site.UseGlobalZoomCredentials = rbUseGlobalZoom.Checked;
                    if (rbUseGlobalZoom.Checked)
                    {
                        VMeetingCredential viaMeetingCredential = site.VMeetingCredentials.Where(v =>
                                v.CredentialType == (int)VMeetingType.Zoom).FirstOrDefault();
                        if (viaMeetingCredential != null)
                        {
                            unitOfWork.DbContext.Remove(viaMeetingCredential);
                        }
                    }
                    else
                    {
                        VMeetingCredentialInfo zoomLogin = new VMeetingCredentialInfo();
                        zoomLogin.apiKey = txtZoomKey.Text.Trim();
                        zoomLogin.apiSecret = txtZoomSecret.Text.Trim();
                        zoomLogin.apiSite = txtZoomAPISite.Text.Trim();
                        zoomLogin.HostUserId = txtZoomHostUserId.Text.Trim();
                        zoomLogin.AccountId = txtZoomAccountId.Text.Trim();
                        if (!String.IsNullOrEmpty(zoomLogin.apiKey) && !String.IsNullOrEmpty(zoomLogin.apiSecret)
                                && !String.IsNullOrEmpty(zoomLogin.apiSite) && !String.IsNullOrEmpty(zoomLogin.HostUserId)
                                && !String.IsNullOrEmpty(zoomLogin.AccountId))
                        {
                            VMeetingCredential viaMeetingCredential = site.VMeetingCredentials.Where(v =>
                                v.CredentialType == (int)VMeetingType.Zoom).FirstOrDefault();
                            if (viaMeetingCredential == null)
                            {
                                viaMeetingCredential = new VMeetingCredential();
                                viaMeetingCredential.CredentialType = (int)VMeetingType.Zoom;
                                viaMeetingCredential.Site = site;
                                unitOfWork.DbContext.Add(viaMeetingCredential);
                            }
                            // The credential holds the value returned by
                            // Bus.encryptZoomCredentials, not the raw field values.
                            viaMeetingCredential.Credentials = Bus.encryptZoomCredentials(zoomLogin);
                        }
                    }
                    // Trailing slashes are trimmed: an address ending in "//" loses both. A blank
                    // password box keeps the stored password.
                    site.ZimbraURL = txtZimbraAddress.Text.TrimEnd('/');
                    site.ZimbraUsername = txtZimbraUsername.Text;
                    if (!String.IsNullOrEmpty(txtZimbraPassword.Text))
                        site.ZimbraPassword = txtZimbraPassword.Text;

					// The parent is set only when a site is created; editing never changes
					// ParentSite.
					if (_SiteID == 0) {
                        var parentSite = unitOfWork.DbContext.Sites.SingleOrDefault(p => p.SiteID == _parentId);
                        site.ParentSite = parentSite;
						unitOfWork.DbContext.Add(site);
					}

					//update users
                    var usersToAdd = new List<User>();
                    // The changes are first collected into two lists, so that site.Users is not
                    // modified while it is being enumerated.
                    var usersToRemove = new List<User>();
                    foreach (User _user in lstUsers)
                    {
                        if (!site.Users.Contains(_user))
                        {
                            usersToAdd.Add(_user);
                        }
                    }
                    foreach (User _user in site.Users)
                    {
                        if (!lstUsers.Contains(_user))
                        {
                            usersToRemove.Add(_user);
                        }
                    }
                    foreach(User _user in usersToAdd)
                    {
                        site.Users.Add(_user);
                    }
                    foreach(User _user in usersToRemove) 
                    {
                        site.Users.Remove(_user);
                    }
					// The audit entries and the tree script read site.SiteID and ParentSite after
					// this save.
					unitOfWork.SaveChanges();
                    if (_SiteID == 0)
                        Bus.AuditEntry(new AuditParams { Action = "Create", Source = "Form", CUID = CurrentUserID, CUUsername = CurrentUser.UserName, SiteID = site.ParentSite == null ? 0 : site.ParentSite.SiteID, SiteName = site.ParentSite == null ? "" : site.ParentSite.Name, PatientID = 0, PatientVisibleID = "", ReferralID = 0, ReferralVisibleID = "", ObjectType = "Site", ObjectID = site.SiteID, ObjectAddtnl = site.Name });
                    else
                        Bus.AuditEntry(new AuditParams { Action = "Update", Source = "Form", CUID = CurrentUserID, CUUsername = CurrentUser.UserName, SiteID = site.ParentSite == null ? 0 : site.ParentSite.SiteID, SiteName = site.ParentSite == null ? "" : site.ParentSite.Name, PatientID = 0, PatientVisibleID = "", ReferralID = 0, ReferralVisibleID = "", ObjectType = "Site", ObjectID = site.SiteID, ObjectAddtnl = site.Name });
                   
                    // The tree is refreshed at the parent site's node when there is one. Saving
                    // child site 12 under parent 3 runs "parent.refreshTree(3);" in the browser
                    // after the postback.
                    int tag = site.ParentSite == null ? site.SiteID : site.ParentSite.SiteID;
                    string script = @"parent.refreshTree(" + tag.ToString() + ");";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "refreshTree", script, true);

                    // This calls the external integration with the saved site. The second
                    // SaveChanges stores any changes still pending in the unit of work after that
                    // call.
                    SecondOpinion.integrations.ElneNex.PPPlusAPI.Bus.CreateEditSite(site);

					unitOfWork.SaveChanges();
				}
			}
		}

		/// <summary>
		/// Attaches a new, empty contact with only its CreatedDt set; btnSubmit_Click fills in the
		/// rest.
		/// </summary>
		private void CreatePrimaryContact(UnitOfWorkScope unitOfWork, Site site) {
			site.PrimaryContact = new Contact { CreatedDt = DateTime.Now };
			unitOfWork.DbContext.Add(site.PrimaryContact);
		}

		/// <summary>
		/// Like CreatePrimaryContact, but for the site's address; the caller fills in its fields.
		/// </summary>
		private void CreateAddress(UnitOfWorkScope unitOfWork, Site site) {
			site.Address = new Address() { CreatedDt = DateTime.Now };
			unitOfWork.DbContext.Add(site.Address);
		}

		protected void btnCancel_Click(object sender, EventArgs e) {
		}
	}
}
