/*
 * Code-behind for a patient-visit form that either registers a patient through a public,
 * payment-style flow or lets staff record a visit for an existing or new patient. Each request
 * first resolves the site from the query string into view state, then lays out the form according
 * to whether the visitor is anonymous, a patient user or staff. On submit, one unit of work
 * validates the fields, creates or updates the patient, optionally creates a login account, adds a
 * referral, saves phones and addresses, audits, marks the referral ready and stores vitals. It can
 * also schedule an instant video meeting. Results reach the browser through registered startup
 * scripts and hidden fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Web.UI.WebControls.Expressions;
using System.Data.Entity;
using MiteRen;
using SecondOpinion.Dal;
using SecondOpinion.DataModel;
using SecondOpinion.Bus;
using LanraZo.Util;
using LanraZo.Web.FormInput;
using LanraZo.Web;
using System.Xml.Linq;
using System.DirectoryServices;
using System.Web.Services;
using Microsoft.AspNet.SignalR;
using SecondOpinion.SignalRHubs;

namespace SecondOpinion
{
    public partial class patientvisit : SOBasePage
    {
        #region MEMBERS
        private string gScript = "";
        /// <summary>
        /// Created again on every Page_Load and registered in Page_LoadComplete; the validation
        /// helpers record their errors on this instance.
        /// </summary>
        private FormInputManager _FormInputManager;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Kept in view state so postbacks keep the site; -1 means never set. verifyInSite
        /// overwrites it from the query string on every load.
        /// </summary>
        private int _siteID
        {
            get
            {
                return ViewState["_siteID"] == null ? -1 : (int) ViewState["_siteID"];
            }
            set
            {
                ViewState["_siteID"] = value;
            }
        }
        /// <summary>
        /// Patient held in view state across postbacks, so it is detached from any database
        /// context; btnSubmit_Click reloads it by PatientID before changing it. Null means no
        /// patient is selected yet.
        /// </summary>
        private Patient _patient
        {
            get
            {
                return ViewState["_patient"] == null ? null : (Patient) ViewState["_patient"];
            }
            set
            {
                ViewState["_patient"] = value;
            }
        }
        #endregion


        /// <summary>
        /// Acts only on the first request, not on postbacks. Copies the card owner's name, email,
        /// date of birth and address into the form, then notifies coordinators of the
        /// pre-authorization.
        /// </summary>
        private void payments_ccOwnerInfoChanged( object sender, EventArgs e )
        {
            if( !Page.IsPostBack )
            {
                Payments.ccOwnerInfo ccoi = payments.getCCOwnerInfo();
                txtFirstName.Text = ccoi.Firstname;
                txtLastName.Text = ccoi.Lastname;
                txtEAdd.Text = ccoi.Email;
                txtDateOfBirth.Text = ccoi.DOB;
                AddressesControl.LoadAddress( ccoi.Address );

                // A phone row is loaded only when the owner's number is non-empty.
                if( !string.IsNullOrEmpty( ccoi.Phonenumber.Number ) )
                {
                    IList<PhoneNumber> ph = new List<PhoneNumber>();
                    ph.Add( ccoi.Phonenumber );
                    PhoneNumbersControl.LoadPhoneNumbers( ph, 0 );
                }

                sendPreAuthToCoordinators();

            }
        }



        /// <summary>
        /// Decides between the payment-style layout and the staff layout. Anonymous visitor gives
        /// true, a user whose Roles contains "patientuser" gives true, and any other signed-in user
        /// gives false. It also switches on the account, email, phone and address checks in
        /// FieldsAreValid and account creation on submit.
        /// </summary>
        private bool PageRequiresPayment()
        {
            if( CurrentUser != null )
            {
                if( CurrentUser.Roles.Contains( "patientuser" ) )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return true;
        }


        /// <summary>
        /// With no "u" parameter nothing happens. With "u" but no "d", it signs in the fixed
        /// automatic user and returns to this page with d=1 added. That return request reaches the
        /// empty branch, so sign-in happens once rather than on every load.
        /// </summary>
        private void AutoLoginUser()
        {
            if( Request[ "u" ] == null )
            {
                return;
            }
            else if( Request[ "d" ] == null )
            {
                Security.SignIn( "autouser", "<autouser-password>", "patientvisit.aspx?d=1&u=autouser&siteid=" + _siteID, false, false, false, null, true );
                return;
            }
            else
            {

            }
        }

        /// <summary>
        /// Order matters: the input manager must exist before any validation, and verifyInSite must
        /// set _siteID (or throw) before the site's date format is read below.
        /// </summary>
        protected void Page_Load( object sender, EventArgs e )
        {

            _FormInputManager = FormInputManager.InitInstance( this.Page );

            verifyInSite();

            using( var unitOfWork = new UnitOfWorkScope() )
            {
                // All sites are loaded into memory and then filtered by ID. verifyInSite has
                // already thrown for an unknown site, so a match is expected here.
                Site site = unitOfWork.DbContext.Sites.ToList().Where( s => s.SiteID == _siteID ).FirstOrDefault();
                if( site != null )
                {
                    // Exposes the site's date format to client script through a hidden field.
                    hfDateFormat.Value = site.DateFormat;
                }
            }

            if( !Page.IsPostBack )
            {
                // Automatic sign-in is tried only on the first GET, never on postbacks.
                AutoLoginUser();
            }

            // Payment-style layout: hides cancel and the payments control, shows the email field
            // and the account-creation fieldset, and hides phone and address entry.
            if( PageRequiresPayment() )
            {
                btnCancel.Visible = false;
                payments.Visible = false;
                ( fiEAdd ).Visible = true;
                fsPhoneNumbers.Visible = false;
                fsAddresses.Visible = false;
                fsCreateUser.Visible = true;

                // A patientid in the query locks the identity fields and loads that patient.
                // int.Parse throws FormatException if the value is not a whole number.
                if( Request[ "patientid" ] != null )
                {
                    hfSelectedPatientID.Value = Request[ "patientid" ].ToString();

                    //disable other inputs
                    txtVisibleID.Enabled = false;
                    txtFirstName.Enabled = false;
                    txtLastName.Enabled = false;
                    txtEAdd.Enabled = false;
                    txtDateOfBirth.Enabled = false;

                    loadPatient( int.Parse( hfSelectedPatientID.Value ) );
                }
            }
            else
            {
                // Staff layout: phone, address and account-creation fieldsets are all hidden.
                payments.Visible = false;
                fsPhoneNumbers.Visible = false;
                fsAddresses.Visible = false;
                fsCreateUser.Visible = false;

                if( Request[ "patientid" ] != null )
                {
                    hfSelectedPatientID.Value = Request[ "patientid" ].ToString();

                    //disable other inputs
                    txtVisibleID.Enabled = false;
                    txtFirstName.Enabled = false;
                    txtLastName.Enabled = false;
                    txtEAdd.Enabled = false;
                    txtDateOfBirth.Enabled = false;

                    loadPatient( int.Parse( hfSelectedPatientID.Value ) );
                }
            }

            // CurrentUserID of -1 means nobody is signed in; the hidden flag tells client script
            // which case applies.
            if( CurrentUserID == -1 )
            {
                hfLoggedIn.Value = "0";
            }
            else
            {
                hfLoggedIn.Value = "1";

                // A patient user sees their own record. loadPatient() with no argument replaces
                // any patient loaded from a patientid above.
                if( CurrentUser.Roles.Contains( "patientuser" ) )
                {
                    hfPatientUserID.Value = CurrentUserID + "";

                    //show patient on form
                    loadPatient();


                }
                else
                {
                    // Staff get -1 as the patient user ID and a client call that proposes a
                    // username and password.
                    hfPatientUserID.Value = "-1";

                    string script = "suggestUsernamePassword();";
                    ScriptManager.RegisterStartupScript( this, this.GetType(), "suggestUsernamePassword", script, true );
                }
            }

            // First request only: empty phone and address editors, and the body editor starts with
            // an opening font tag.
            if( !Page.IsPostBack )
            {

                InitNewUser();

                txtBody.Text = "<font face=\"times new roman,times,serif\" size=\"4\">";

            }



            //set can customize based on current user
            hidCanCustomize.Value = "False";
            // Stays "False" for anonymous visitors and for users without CustomizeAttr; otherwise
            // "True".
            if( CurrentUser != null )
            {
                if( !CurrentUser.CustomizeAttr )
                {
                    hidCanCustomize.Value = "False";
                }
                else
                {
                    hidCanCustomize.Value = "True";
                }
            }
        }

        /// <summary>
        /// Returns the first patient in the current site linked to the signed-in user, or null. The
        /// entity comes from a scope that is disposed on return.
        /// </summary>
        private Patient getCurrentPatient()
        {
            using( var unitOfWork = new UnitOfWorkScope() )
            {
                return unitOfWork.DbContext.Patients.Where( p => p.Site.SiteID == _siteID && p.PatientUser.UserID == CurrentUserID ).FirstOrDefault();
            }
        }

        /// <summary>
        /// A positive patientID loads by ID alone, with no site filter; 0 (the default) or a
        /// negative value loads the current user's patient. If nothing is found, _patient becomes
        /// null and the form fields are left as they were.
        /// </summary>
        private void loadPatient( int patientID = 0 )
        {
            using( var unitOfWork = new UnitOfWorkScope() )
            {
                if( patientID > 0 )
                    _patient = unitOfWork.DbContext.Patients.Where( p => p.PatientID == patientID ).FirstOrDefault();
                else
                    _patient = this.getCurrentPatient();

                if( _patient != null )
                {
                    // The account-creation fieldset is shown only when the patient has no linked
                    // login yet.
                    if( _patient.PatientUser == null )
                    {
                        fsCreateUser.Style.Remove( "display" );
                    }
                    else
                    {
                        fsCreateUser.Style.Add( "display", "none" );
                    }

                    txtVisibleID.Text = _patient.VisibleID;
                    txtFirstName.Text = _patient.FirstName;
                    txtLastName.Text = _patient.LastName;
                    txtEAdd.Text = _patient.Email;
                    // Falls back to "MM/dd/yyyy" when the site has no format, so month 3, day 7
                    // renders with the month first, as "03/07/" followed by the year.
                    string DateFormat = string.IsNullOrEmpty( _patient.Site.DateFormat ) ? "MM/dd/yyyy" : _patient.Site.DateFormat;
                    txtDateOfBirth.Text = _patient.DateOfBirth.ToString( DateFormat );
                    txtGender.Text = _patient.Gender;
                    hidGender.Value = txtGender.Text;
                    PhoneNumbersControl.LoadPhoneNumbers( _patient.PhoneNumbers );
                    AddressesControl.LoadAddresses( _patient.Addresses );
                }
            }
        }

        /// <summary>
        /// Reads siteID through Request's combined collection and parses it; a non-numeric value
        /// throws FormatException. A missing ID or one with no matching site throws
        /// ArgumentOutOfRangeException, so the page never renders without a valid site.
        /// </summary>
        private void verifyInSite()
        {
            if( Request[ "siteID" ] != null )
            {
                _siteID = int.Parse( Request[ "siteID" ].ToString() );
            }
            else
            {
                //invalid (DEMO) url
                throw new ArgumentOutOfRangeException( "siteID", "The ID of the site is required." );
            }

            using( var unitOfWork = new UnitOfWorkScope() )
            {
                Site site = unitOfWork.DbContext.Sites.ToList().Where( s => s.SiteID == _siteID ).FirstOrDefault();
                if( (site != null))
                {
                        // Restricts the template picker to the site's "Referral" templates.
                        SelTemplateControl.setRestrictions( site, "Referral", "" );                       

                    // For the automatic user, client script replaces the displayed login name with
                    // the site's name.
                    if (CurrentUser != null && CurrentUser.UserName.ToLower() == "autouser")
                    {
                        string script = "$('.HeadLoginName').text('" + site.Name + "');";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "bypassActions", script, true);
                    }
                }
                else
                {
                    //navigatied to payment page with wrong siteid
                    throw new ArgumentOutOfRangeException( "siteID", "The siteID is not valid." );
                }
            }
        }

        /// <summary>
        /// Parses the date-of-birth box exactly in the given format with en-US rules. It returns an
        /// error message, or null on success. On failure dob is DateTime.MinValue. With
        /// "dd/MM/yyyy", text must put the two-digit day first; any other layout fails.
        /// </summary>
        private string GetDobOrError( out DateTime dob, string DateFormat )
        {
            string input = txtDateOfBirth.Text;
            if( !DateTime.TryParseExact( input, DateFormat, new CultureInfo( "en-US" ), DateTimeStyles.None, out dob ) )
                return "A valid date is required.";

            return null;
        }

        /// <summary>
        /// LoadComplete runs after postback event handlers, so errors added during btnSubmit_Click
        /// are in place when controls are registered.
        /// </summary>
        protected void Page_LoadComplete( object sender, EventArgs e )
        {
            _FormInputManager.AddAndRegisterFormInputControls();
        }


        /// <summary>
        /// Passing null resets both editors to an empty state for a new entry.
        /// </summary>
        private void InitNewUser()
        {
            PhoneNumbersControl.LoadPhoneNumbers( null );
            AddressesControl.LoadAddresses( null );
        }

        /// <summary>
        /// Collects errors rather than stopping at the first one. Names, date of birth and gender
        /// are always checked. In payment-style mode, email, the new account, phones and addresses
        /// are also checked. Returns false and sets hfSubmitErrors when the manager holds any
        /// error.
        /// </summary>
        private bool FieldsAreValid( UnitOfWorkScope unitOfWork )
        {            

            // The pattern accepts letters, digits, underscore, space and ',.()-#&; for example
            // "O'Neil-Smith" passes and "Ann@" fails.
            _FormInputManager.EnsureFilledIn( txtFirstName, fiFirstName.ClientID, "Your first name is required.", @"^[ ',.()\-\w#&]+$", "Your First Name can only contain letters, numbers, spaces, and the following: ,.()-_'#&." );
            _FormInputManager.EnsureFilledIn( txtLastName, fiLastName.ClientID, "Your last name is required.", @"^[ ',.()\-\w#&]+$", "Your Last Name can only contain letters, numbers, spaces, and the following: ,.()-_'#&." );


            if( PageRequiresPayment() )
            {
                _FormInputManager.EnsureFilledIn( txtEAdd, fiEAdd.ClientID, "The Email Address is required.", @"(([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)(\s*;\s*|\s*$))*", "The Email Address needs to be in a xxx@xxx.xxx format." );

                var username = txtCreateUsername.Text.Trim().ToLower();
                // Account fields are checked only when no linked login exists yet, either because
                // there is no patient or because the patient has no PatientUser.
                if( _patient == null || _patient.PatientUser == null )
                {


                    if( username == string.Empty )
                    {
                        _FormInputManager.AddFormInputError( fldUserName, "The username cannot be blank." );
                    }
                    else
                    {
                        // The username is already trimmed and lower-cased and is compared with
                        // lower-cased stored names, so a name differing only in case counts as
                        // taken.
                        int count = unitOfWork.DbContext.Users.Where( u => u.UserName.ToLower() == username ).Count();
                        if( count > 0 )
                        {
                            _FormInputManager.AddFormInputError( fldUserName, "This username is already in use by another account." );
                        }
                    }

                    // All comparisons use trimmed text. The password may not equal the email
                    // ignoring case and must be at least 6 characters, so "abc12" fails.
                    // Confirmation is required and must match exactly.
                    if( txtCreatePassword.Text.Trim().Length > 0 )
                    {
                        if( txtCreatePassword.Text.Trim().ToLower() == txtEAdd.Text.Trim().ToLower() )
                            _FormInputManager.AddFormInputError( fldPassword, "For security, the Password cannot be the same as your email address." );

                        if( txtCreatePassword.Text.Trim().Length < 6 )
                            _FormInputManager.AddFormInputError( fldPassword, "For security, the Password should be at least 6 characters long." );

                        if( _FormInputManager.EnsureFilledIn( txtConfirmPassword, fldConfirmPassword.ClientID, "The confirm password is required." ) )
                        {
                            if( txtCreatePassword.Text.Trim() != txtConfirmPassword.Text.Trim() )
                            _FormInputManager.AddFormInputError( fldConfirmPassword, "The confirm password must be the same as the password." );
                        }
                    }
                    else
                    {
                        _FormInputManager.AddFormInputError( fldPassword, "The Password cannot be blank." );
                    }
                }

                PhoneNumbersControl.EnsureFieldsAreValid( _FormInputManager );
                AddressesControl.EnsureFieldsAreValid( _FormInputManager );
            }

            // Re-reads the site's date format in this unit of work, with the same "MM/dd/yyyy"
            // fallback used elsewhere.
            string DateFormat = unitOfWork.DbContext.Sites.Where( s => s.SiteID == _siteID ).Select( s => s.DateFormat ).FirstOrDefault();
            DateTime dob;
            string err = GetDobOrError( out dob, string.IsNullOrEmpty( DateFormat ) ? "MM/dd/yyyy" : DateFormat );
            if( err != null )
                fiDateOfBirth.ShowError( err );
            if (String.IsNullOrEmpty(txtGender.Text.Trim()))
                fldGender.ShowError("Please enter a gender.");

            if( _FormInputManager.HasFormInputErrors )
            {
                hfSubmitErrors.Value = "1";
                _FormInputManager.ShowFormInputErrors();
                return false;
            }

            return true;

        }



        /// <summary>
        /// Applies the address editor's pending changes to the given patient: deletes by ID, copies
        /// fields onto the patient's existing address with the same AddressID, and appends new
        /// addresses. It does not save; the caller's SaveChanges commits the changes.
        /// </summary>
        private void SavePatientAddresses( UnitOfWorkScope unitOfWork, Patient patient )
        {
            var addyChanges = this.AddressesControl.GetAddressChanges();
            foreach( var addyBeingDeleted in addyChanges.Deleted )
            {
                var addyToDelete = addyBeingDeleted;
                unitOfWork.DbContext.RemoveByID<Address>( addyToDelete.AddressID );
            }
            foreach( var addyBeingUpdated in addyChanges.Updated )
            {
                var dbAddy = patient.Addresses.SingleOrDefault( p => p.AddressID == addyBeingUpdated.AddressID );

                dbAddy.AddressType = addyBeingUpdated.AddressType;
                dbAddy.Country = addyBeingUpdated.Country;
                dbAddy.Street1 = addyBeingUpdated.Street1;
                dbAddy.Street2 = addyBeingUpdated.Street2;
                dbAddy.City = addyBeingUpdated.City;
                dbAddy.State = addyBeingUpdated.State;
                dbAddy.PostalCode = addyBeingUpdated.PostalCode;
                dbAddy.UpdatedDt = DateTime.Now;
            }
            foreach( var addyBeingAdded in addyChanges.Added )
            {
                var addyToAdd = addyBeingAdded;
                patient.Addresses.Add( addyToAdd );
            }
        }

        /// <summary>
        /// Runs only when the patient has no linked login. The password is hashed with a fresh
        /// salt. The user gets the "patientuser" role and view-only attributes. The first save
        /// gives the user a key; the second links it to the patient.
        /// </summary>
        private void createUser()
        {
            using( var unitOfWork = new UnitOfWorkScope() )
            {
                if( _patient.PatientUser == null )
                {
                    User patientUser = new User();
                    patientUser.PasswordSalt = LanraZo.Util.Util.CreatePasswordSalt();
                    string hashedPassword = LanraZo.Util.Util.CreateHashedPassword( patientUser.PasswordSalt, txtCreatePassword.Text.Trim() );
                    patientUser.PasswordResetLastDt = DateTime.Now;
                    patientUser.Password = hashedPassword;
                    patientUser.Email = txtEAdd.Text;
                    patientUser.UserName = txtCreateUsername.Text.Trim();
                    patientUser.FirstName = txtFirstName.Text;
                    patientUser.LastName = txtLastName.Text;
                    patientUser.Status = "Active";
                    patientUser.Roles = "patientuser";
                    patientUser.Specialist = false;
                    patientUser.RestrictedSpecialist = false;

                    patientUser.ViewAttr = true;
                    patientUser.CreateAttr = false;
                    patientUser.ModifyAttr = false;
                    patientUser.LockAttr = false;
                    patientUser.CreatedDt = patientUser.UpdatedDt = DateTime.Now;

                    unitOfWork.DbContext.Add( patientUser );
                    unitOfWork.SaveChanges();

                    _patient.PatientUser = patientUser;
                    unitOfWork.SaveChanges();


                    string createUserSuccess = "messageEnque('User created successfully', 'success', 'fa-user', 5000);";
                    ScriptManager.RegisterStartupScript( this, this.GetType(), "UserSuccess", createUserSuccess, true );

                    // The account email is sent only when an email address was entered.
                    if (!String.IsNullOrEmpty(txtEAdd.Text))
                    {
                        sendUsernamePasswordEmail();
                    }
                    

                }
            }
        }

        private void sendUsernamePasswordEmail()
        {
            string msg = "A user account has been created for you @ " + Request.Url.AbsoluteUri.Replace(Request.Url.PathAndQuery, "") + "." + Environment.NewLine +
                         "Username: " + txtCreateUsername.Text + Environment.NewLine + "Password: the password you entered when registering";


            MailSender.MailRequest mrReq = new MailSender.MailRequest() { HTMLMessageString = msg, Recipients = new List<string>() { txtEAdd.Text },
                SuccessfullSendLogPrefix = "patientvisit-form UsernamePassword Email for username (" + txtCreateUsername.Text + ")" };
            MailSender.SuccessTrackerResponse res = MailSender.SendMail( mrReq );
        }

        /// <summary>
        /// One unit of work spans validation and the whole save. Nothing is written unless
        /// FieldsAreValid returns true.
        /// </summary>
        protected void btnSubmit_Click( object sender, EventArgs e )
        {
            using( var unitOfWork = new UnitOfWorkScope() )
            {                
                if (FieldsAreValid(unitOfWork))
                {
                    string script = "";
                    string invoiceNumber = "";

                    // In payment-style mode the invoice number is "free"; it is written onto the
                    // referral below.
                    if (PageRequiresPayment())
                    {
                        invoiceNumber = "free";
                    }


                    if (!String.IsNullOrEmpty(invoiceNumber) || !PageRequiresPayment())
                    {

                        DateTime dob;

                        // A new patient is saved once to obtain PatientID, then gets VisibleID
                        // "NewPatient" plus that ID, such as "NewPatient42". A non-empty typed ID
                        // replaces it below. The author is the current user, or the "admin" user
                        // for anonymous visitors.
                        if (_patient == null)
                        {
                            _patient = new Patient();
                            _patient.CreatedDt = _patient.UpdatedDt = DateTime.Now;

                            _patient.Author = CurrentUser != null ? CurrentUser : unitOfWork.DbContext.Users.Where(u => u.UserName == "admin").FirstOrDefault();

                            unitOfWork.DbContext.Add(_patient);
                            unitOfWork.SaveChanges();

                            _patient.VisibleID = "NewPatient" + _patient.PatientID;
                            script = "UpdateClientReviews('Site', " + _siteID + ");";
                            ScriptManager.RegisterStartupScript( this, this.GetType(), "PatientReviewSigR", script, true );
                        }
                        else
                        {
                            // The view-state copy is not tracked by this context, so the patient
                            // is fetched again by ID before it is changed.
                            _patient = unitOfWork.DbContext.Patients.Where( p => p.PatientID == _patient.PatientID ).FirstOrDefault();
                            _patient.UpdatedDt = DateTime.Now;
                        }
                        _patient.VisibleID = string.IsNullOrEmpty( txtVisibleID.Text ) ? _patient.VisibleID : txtVisibleID.Text;
                        _patient.FirstName = txtFirstName.Text;
                        _patient.LastName = txtLastName.Text;
                        _patient.Gender = txtGender.Text;
                        hidGender.Value = _patient.Gender;
                        _patient.Email = txtEAdd.Text;
                        _patient.Site = unitOfWork.DbContext.Sites.Where( s => s.SiteID == _siteID ).FirstOrDefault();
                        // If parsing fails, dob is DateTime.MinValue and that value is stored.
                        GetDobOrError( out dob, string.IsNullOrEmpty( _patient.Site.DateFormat ) ? "MM/dd/yyyy" : _patient.Site.DateFormat );
                        _patient.DateOfBirth = dob;
                        unitOfWork.SaveChanges();

                        if (PageRequiresPayment())
                        {
                            // createUser opens its own unit of work and uses the patient saved
                            // just above.
                            createUser();
                        }




                        // Every visit creates a referral with specialty "Other", urgency 3 and the
                        // editor body. It starts not ready and is marked ready through the utility
                        // service further down.
                        var newReferral = new Referral();
                        newReferral.Patient = _patient;
                        newReferral.CreatedDt = newReferral.UpdatedDt = _patient.UpdatedDt;
                        newReferral.Summary = "Patient Visit";
                        newReferral.Author = CurrentUser != null ? CurrentUser : unitOfWork.DbContext.Users.Where( u => u.UserName == "admin" ).FirstOrDefault();
                        newReferral.Specialty = unitOfWork.DbContext.Specialties.Where( s => s.Name == "Other" ).FirstOrDefault();
                        newReferral.Urgency = 3;
                        newReferral.Body = txtBody.Text;
                        newReferral.Ready = false;
                        //insert invoice number so that we know this was finished
                        newReferral.invoiceNumber = invoiceNumber;

                        unitOfWork.DbContext.Add(newReferral);
                        unitOfWork.SaveChanges();

                        // SecondaryID needs the ReferralID produced by the first save, so referral
                        // 1234 gets "1234" in a second save.
                        newReferral.SecondaryID = newReferral.ReferralID.ToString();
                        unitOfWork.SaveChanges();

                        // Phone numbers and addresses are attached after the referral exists, and
                        // the following SaveChanges commits both.
                        PhoneNumbersControl.SavePhoneNumbers( unitOfWork, _patient );
                        SavePatientAddresses( unitOfWork, _patient );

                        unitOfWork.SaveChanges();

                        // Audits the referral creation; anonymous visitors are recorded with user
                        // ID -1 and an empty username.
                        Bus.AuditEntry( new AuditParams()
                        {
                            Action = "Create",
                            Source = "Form",
                            CUID = CurrentUser == null ? -1 : this.CurrentUserID,
                            CUUsername = CurrentUser == null ? "" : CurrentUser.UserName,
                            SiteID = newReferral.Patient.Site.SiteID,
                            SiteName = newReferral.Patient.Site.Name,
                            PatientID = newReferral.Patient.PatientID,
                            PatientVisibleID = newReferral.Patient.VisibleID,
                            ReferralID = 0,
                            ReferralVisibleID = "",
                            ObjectType = "Referral",
                            ObjectID = newReferral.ReferralID,
                            ObjectAddtnl = newReferral.SecondaryID
                        } );

                        // Tells connected clients to refresh this patient's reviews.
                        script = "UpdateClientReviews('Patient', " + _patient.PatientID + ");";
                        ScriptManager.RegisterStartupScript( this, this.GetType(), "ReferralAndPatientReviewSigR", script, true );




                        SecondOpinion.ws.utility util = new SecondOpinion.ws.utility();

                        //mark referral ready                    
                        util.ToggleReferralReady(newReferral.ReferralID, "", "dashboard");
                        // Keeps the in-memory referral consistent with the ready flag the utility
                        // service just set.
                        newReferral.Ready = true;

                        //login user if patient autocreated by payment page
                        if( PageRequiresPayment() )
                        {
                            // The new patient's ID goes back to the page for client-side use.
                            hfSelectedPatientID.Value = _patient.PatientID.ToString();

                            if (CurrentUser == null)
                            {
                                var ut = new SecondOpinion.ws.utility();
                                // An anonymous visitor is signed in as the patient user just
                                // created.
                                ut.loginUser(new SecondOpinion.ws.utility.loginUserClassRequest() { username = _patient.PatientUser.UserName, password = _patient.PatientUser.Password, siteID = _patient.Site.SiteID });
                            }
                        }




                        // Each vital that is blank becomes -1 through the fix helpers. Units are
                        // fixed strings. Only one temperature and one weight are typed; the other
                        // unit comes from a hidden field.
                        SecondOpinion.ws.utility.AddVitalsRequest avr = new SecondOpinion.ws.utility.AddVitalsRequest();
                        avr.HR = fixVitalStringToInt(txtHeartRate.Text);
                        avr.HRUnits = "bpm";
                        avr.NIBPDIA = fixVitalStringToInt(txtBPDia.Text);
                        avr.NIBPSYS = fixVitalStringToInt(txtBPSys.Text);
                        avr.NIBPUnits = "mmHg";
                        avr.SPO2 = fixVitalStringToInt(txtSPO2.Text);
                        avr.SPO2Units = "%";
                        avr.Respiration = fixVitalStringToInt(txtRespiration.Text);
                        avr.RespirationUnits = "bpm";
                        // With Fahrenheit checked, "98.6" in the box and "37°C" in the hidden
                        // field give TemperatureF 98.6 and TemperatureC 37; with Celsius checked
                        // the sources swap.
                        avr.TemperatureF = fixVitalStringToDouble(rbTemperatureF.Checked ? txtTemperature.Text : hfTemperatureOpposite.Value.Replace("°F", "")); ;
                        avr.TemperatureC = fixVitalStringToDouble(rbTemperatureF.Checked ? hfTemperatureOpposite.Value.Replace("°C", "") : txtTemperature.Text); ;
                        // The hidden weight is lower-cased before the suffix is removed, so
                        // "70KGS" becomes 70 kilograms when pounds are typed.
                        avr.WeightLBS = fixVitalStringToDouble(rbWeightLBS.Checked ? txtWeight.Text : hfWeightOpposite.Value.ToLower().Replace("lbs", ""));
                        avr.WeightKGS = fixVitalStringToDouble(rbWeightLBS.Checked ? hfWeightOpposite.Value.ToLower().Replace("kgs", "") : txtWeight.Text);
                        avr.PP = fixVitalStringToInt(txtPP.Text);
                        avr.PPUnits = "bpm";
                        avr.PULS = fixVitalStringToInt(txtPuls.Text);
                        avr.PULSUnits = "bpm";
                        avr.patientID = _patient.PatientID;

                        util.AddVitals(avr);






                        // Stays empty unless an instant meeting was requested and scheduled.
                        string redirectTo = "";


                        //Start procedure for the intant meeting mode
                        if (rbStartInstant.Checked)
                        {
                            redirectTo = createMeeting(newReferral, unitOfWork, util);                            
                        }


                        // The automatic user is sent to sign out. Everyone else goes to the
                        // referral's review page with the upload panel open, and the meeting join
                        // URL, if any, is passed along to gotoReview.
                        if (CurrentUser != null && CurrentUser.UserName.ToLower() == "autouser")
                        {
                            string signoutUrl = "/signout.aspx";
                            script = "gotoReview('" + signoutUrl + "');";
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "signout", script, true);
                        }
                        else
                        {
                            string reviewUrl = "/reviewex2.aspx?navigate=1&id=" + newReferral.ReferralID + "&idtype=Referral&openUpload=1";
                            script = "gotoReview('" + reviewUrl + "', '" + redirectTo + "');";
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "gotoReview", script, true);
                        }
                        



                        // Signals client script that the submit completed.
                        hfSubmitSuccess.Value = "1";
                    }
                    else
                    {
                        script = "messageEnque('Payment was not accepted, please try again', 'error', 'fa-credit-card', 5000);";
                        ScriptManager.RegisterStartupScript( this, this.GetType(), "PaymentDeclined", script, true );
                    }
                }//end valid field

            }//end unit of work

        }
        


        /// <summary>
        /// Returns -1 for null or empty text. Int32.TryParse sets its output to 0 on failure, so
        /// unparseable text such as "7x" returns 0, not -1.
        /// </summary>
        private int fixVitalStringToInt(string value)
        {
            int finalValue = -1;

            if (!string.IsNullOrEmpty(value))
            {
                Int32.TryParse(value, out finalValue);                
            }

            return finalValue;
        }

        /// <summary>
        /// Same rules as the integer version: empty text gives -1 and unparseable text gives 0.
        /// Parsing uses the current culture's decimal separator.
        /// </summary>
        private double fixVitalStringToDouble(string value)
        {
            double finalValue = -1;

            if (!string.IsNullOrEmpty(value))
            {
                double.TryParse(value, out finalValue);
            }

            return finalValue;
        }


        private void askCreateMeeting(int aReferralID, string allEmails)
        {
        }

        /// <summary>
        /// Schedules the meeting and reports the outcome to the user through a client message. Any
        /// exception from scheduling or from the SignalR push becomes an error message and an empty
        /// redirect. On success it returns the join URL and queues a client call that opens it.
        /// </summary>
        private string createMeeting(Referral referral, UnitOfWorkScope unitOfWork, SecondOpinion.ws.utility util)
        {
            string script = "";
            string redirectTo = "";

            bool success = true;

            ZoomMeetingHelper.SchedInfo sched2 = new ZoomMeetingHelper.SchedInfo();

            try
            {
                sched2 = createZoomMeeting(referral);
                script = "messageEnque('Meeting scheduled successfully', 'success', 'fa-calendar', 5000);";

                // Only meetings dated today are pushed live, to every stored connection in the
                // "tabWVM" dashboard group.
                if( DateTime.Now.Date == sched2.meetingDateTime.Date )
                {
                    IHubContext context = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                    var conns = unitOfWork.DbContext.SigRConnections.ToList();
                    foreach( SigRConnection conn in conns )
                    {
                        if( conn.DashGroup == "tabWVM" )
                        {
                            string dateFormat = string.IsNullOrEmpty( referral.Patient.Site.DateFormat ) ? "MM/dd/yyyy" : referral.Patient.Site.DateFormat;
                            List<int> userIDIsSpec = referral.Doctors.Select( d => d.User.UserID ).ToList();
                            string forUserIDsAsCSV = "";
                            foreach( int uID in userIDIsSpec )
                            {
                                // The list is built with a leading comma, so doctors 5 and 9 give
                                // ",5,9".
                                forUserIDsAsCSV = forUserIDsAsCSV + "," + uID.ToString();
                            }

                            //call signal new referral
                            context.Clients.Client( conn.ConnectionId ).UpdateDashVMItem( sched2.MeetingId, sched2.HostKey, sched2.MeetingPassword, sched2.meetingDateTime.ToString( dateFormat + " HH:mm" ),
                                sched2.JoinURL, sched2.duration, referral.Summary, referral.Specialty.Name, referral.ReferralID, referral.Patient.PatientID,
                                referral.Patient.FirstName + " " + referral.Patient.LastName + " (" + referral.Patient.VisibleID + ")", forUserIDsAsCSV );
                        }
                    }
                }

            }//try
            catch( Exception )
            {
                success = false;
                script = "messageEnque('Meeting could not be scheduled, please contact your system administrator', 'error', 'fa-calendar', 5000);";
            }


            // Registered in both cases, so the user always sees either the success or the failure
            // message.
            ScriptManager.RegisterStartupScript( this, this.GetType(), "notifyUser", script, true );

            if( success )
            {
                // The C# "\\'" emits \' so the inner call survives being placed inside the
                // single-quoted fnEnqueue argument.
                string openchatwindow = "TryNewWindow(\\'" + sched2.JoinURL + "\\');";
                script = "fnEnqueue('" + openchatwindow + "');";
                ScriptManager.RegisterStartupScript( this, this.GetType(), "launchZoom", script, true );

                redirectTo = sched2.JoinURL;
            }
            else
            {
                redirectTo = "";//just go to the old url
            }

            return redirectTo;

        }//eom

        /// <summary>
        /// Creates a 60-minute meeting starting now, with the typed email as attendee. It then
        /// stores a ScheduleAppointment and a VMeeting record holding the helper's encrypted
        /// security context. Both records are saved in this method's own unit of work.
        /// </summary>
        private ZoomMeetingHelper.SchedInfo createZoomMeeting(Referral referral)
        {
            using( var unitOfWork = new UnitOfWorkScope() )
            {
                Site site = referral.Patient.Site;
                DateTime meetingDateTime = DateTime.Now;
                int duration = 60;

                ZoomMeetingHelper zoomHelper = new ZoomMeetingHelper( site, VMeetingType.Zoom );
                string attendee = txtEAdd.Text;

                ZoomMeetingHelper.SchedInfo schedInfo = zoomHelper.createZoomMeeting( meetingDateTime, duration, referral.Summary, attendee );

                var newApp = new ScheduleAppointment()
                {
                    Attendees = schedInfo.Attendee,
                    Date = schedInfo.meetingDateTime,
                    Description = schedInfo.Subject,
                    Patient = referral.Patient,
                    Referral = referral,
                    Sequence = 0,
                    User = CurrentUser == null ? null : CurrentUser,
                    Title = schedInfo.Subject,
                    TimeStart = schedInfo.meetingDateTime,
                    TimeEnd = schedInfo.meetingDateTime.AddMinutes( schedInfo.duration )
                };

                // Adding (1 - year) years, then (1 - month) months, then (1 - day) days moves the
                // date to year 1, month 1, day 1 while keeping the time of day. A start at 14:30
                // stays 14:30 and only the clock time is kept.
                newApp.TimeStart = newApp.TimeStart.AddYears( (-1 * newApp.TimeStart.Year) + 1 );
                newApp.TimeStart = newApp.TimeStart.AddMonths( (-1 * newApp.TimeStart.Month) + 1 );
                newApp.TimeStart = newApp.TimeStart.AddDays( (-1 * newApp.TimeStart.Day) + 1 );

                // TimeEnd is reduced the same way on its own, so a meeting that crosses midnight
                // ends at an earlier clock time than it starts.
                newApp.TimeEnd = newApp.TimeEnd.AddYears( (-1 * newApp.TimeEnd.Year) + 1 );
                newApp.TimeEnd = newApp.TimeEnd.AddMonths( (-1 * newApp.TimeEnd.Month) + 1 );
                newApp.TimeEnd = newApp.TimeEnd.AddDays( (-1 * newApp.TimeEnd.Day) + 1 );


                unitOfWork.DbContext.Add( newApp );
                unitOfWork.DbContext.SaveChanges();

                VMeeting vMeeting = VMeetingHelper.addVMeeting( new VMeetingHelper.vMeetingInfo {
                    ScheduleAppointment = newApp,
                    Duration = schedInfo.duration,
                    Attendee = schedInfo.Attendee,
                    JoinURL = schedInfo.JoinURL,
                    MeetingDateTime = schedInfo.meetingDateTime,
                    MeetingId = schedInfo.MeetingId,
                    Referral = referral,
                    SecurityContext = Bus.encryptVMeetingCredentials( zoomHelper.getSecurityContext() ),
                    Type = VMeetingType.Zoom
                } );
                unitOfWork.DbContext.SaveChanges();

                return schedInfo;
            }//end using
        }//eom



        /// <summary>
        /// Sends a "GeneralMsg" notification for the site, then emails the same text to coordinator
        /// doctors. Those doctors cover all specialties or "Other" and have access to this site.
        /// Their mobile numbers with a carrier domain and each of their semicolon-separated emails
        /// become recipients.
        /// </summary>
        public void sendPreAuthToCoordinators()
        {
          SecondOpinion.ws.utility.NotificationsRequest req = new SecondOpinion.ws.utility.NotificationsRequest();
          req.altMessage = "Direct patient successfully pre-authorized payment";
          req.Type = "GeneralMsg";
          req.ObjectID = _siteID;

          SecondOpinion.ws.utility utilItem = new SecondOpinion.ws.utility();
            utilItem.sendNotifications(req);

            using( var unitOfWork = new UnitOfWorkScope() )
            {
                string innerHTMLContent = "General Message.";
                if( !string.IsNullOrEmpty( req.altMessage ) )
                {
                    innerHTMLContent = req.altMessage;
                }
                // If no "Other" specialty exists, FirstOrDefault on the ID gives 0 and only
                // doctors with isAllSpecialties match.
                int _SpecialtyID = unitOfWork.DbContext.Specialties.Where( s => s.Name == "Other" ).Select( s => s.SpecialtyID ).FirstOrDefault();
                var docs = unitOfWork.DbContext.Doctors.Where( d => d.User.CoordinatorAttr == true && ( d.isAllSpecialties ? true : d.Specialties.Any( ds => ds.SpecialtyID == _SpecialtyID ) ) ).Select( d => d.User ).ToList();


                //phonenumbers
                Site site = unitOfWork.DbContext.Sites.Where( s => s.SiteID == _siteID ).FirstOrDefault();
                var emailAddresses = new List<string>();
                foreach( var doc in docs )
                {
                    if( Bus.UserHasAccessToSite( doc, site, false ) )
                    {
                        //only mobile carriers
                        foreach( var tmpPhoneNumber in doc.PhoneNumbers )
                        {
                            if( tmpPhoneNumber.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty( tmpPhoneNumber.Domain ) )
                            {
                                // Non-digits are stripped before the carrier domain is added, so
                                // "(12) 345-67" becomes "1234567@" plus the domain.
                                emailAddresses.Add( new string( tmpPhoneNumber.Number.Where( n => char.IsDigit( n ) ).ToArray() ) + "@" + tmpPhoneNumber.Domain );
                            }
                        }



                        //emails
                        string email = doc.Email;
                        // Empty pieces are skipped, so two addresses with a trailing semicolon
                        // give two recipients.
                        foreach( var tmpEmail in email.Split( ';' ).ToList() )
                        {
                            if( !string.IsNullOrEmpty( tmpEmail ) )
                            {
                                emailAddresses.Add( tmpEmail );
                            }
                        }
                    }

                }


                //additional emails from af
                List<string> addtlEmails = new List<string>();
                // Extra recipients are split on semicolons the same way and mailed separately from
                // the doctors.
                if( req.addtlEmails != null )
                {
                    string[] emails = req.addtlEmails.Split( ';' );
                    foreach( string email in emails )
                    {
                        if( !string.IsNullOrEmpty( email ) )
                        {
                            addtlEmails.Add( email );
                        }
                    }
                }


                MailSender.MailRequest mrReq = new MailSender.MailRequest()
                {
                    HTMLMessageString = innerHTMLContent,
                    Recipients = emailAddresses,
                    SuccessfullSendLogPrefix = "Patientvisit-Form PreAuthToCoordinators"
                };
                MailSender.SuccessTrackerResponse res = MailSender.SendMail( mrReq );

                //additional emails
                mrReq = new MailSender.MailRequest()
                {
                    HTMLMessageString = innerHTMLContent,
                    Recipients = addtlEmails,
                    SuccessfullSendLogPrefix = "Patientvisit-Form PreAuthToCoordinators Additional Emails"
                };
                res = MailSender.SendMail( mrReq );


            }//end using
        }//eom


        /// <summary>
        /// Builds recipients from the patient's email plus their mobile gateway addresses, joined
        /// by semicolons. An empty email leaves only the gateway addresses. Type is "ReferralReady"
        /// either way. For an instant meeting, four message variants (specialist, patient, attendee
        /// and text) are generated before sending.
        /// </summary>
        public void sendMeetingEMail(ZoomMeetingHelper.SchedInfo sched, SecondOpinion.ws.utility util, Referral referral)
        {
            SecondOpinion.ws.utility.NotificationsRequest req = new SecondOpinion.ws.utility.NotificationsRequest();

            req.ObjectID = referral.ReferralID;
            req.addtlEmails = referral.Patient.Email + ";";
            // A blank patient email would leave a lone ";", which is cleared.
            if (req.addtlEmails == ";")
            {
                req.addtlEmails = "";
            }
            foreach (var tmpPhoneNumber in referral.Patient.PhoneNumbers)
            {
                if (tmpPhoneNumber.PhoneNumberType == "Mobile" && !String.IsNullOrEmpty(tmpPhoneNumber.Domain))
                {
                    req.addtlEmails = req.addtlEmails + new string(tmpPhoneNumber.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + tmpPhoneNumber.Domain + ";";
                }
            }

            using( var unitOfWork = new UnitOfWorkScope() )
            {
                if( rbStartInstant.Checked )
                {
                    req.Type = "ReferralReady";

                    ScheduleAppointment app = new ScheduleAppointment();

                    SecondOpinion.ws.utility.CreateAppointmentRequest carq = new SecondOpinion.ws.utility.CreateAppointmentRequest();
                    carq.VMeetingType = VMeetingType.Zoom;
                    carq.patientId = referral.Patient.PatientID;
                    carq.referralId = referral.ReferralID;
                    carq.IncludeJoinURLPatient = true;
                    carq.IncludeJoinURLAttendee = true;

                    req.altMessage = util.generateEmailForCreateAppointment( unitOfWork, CurrentUser, carq, sched, app, "specialist", false );
                    req.altMessage2 = util.generateEmailForCreateAppointment( unitOfWork, CurrentUser, carq, sched, app, "patient", false );
                    req.altMessage3 = util.generateEmailForCreateAppointment( unitOfWork, CurrentUser, carq, sched, app, "attendee", false );
                    req.altMessage4 = util.generateEmailForCreateAppointment( unitOfWork, CurrentUser, carq, sched, app, "txt", false );
                }
                else
                {
                    req.Type = "ReferralReady";
                }
                util.sendNotifications( req );
            }
        }




        protected void btnSelectPatient_Click( object sender, EventArgs e )
        {
            // int.Parse throws on an empty or non-numeric hidden value; only a positive ID loads a
            // patient.
            int patientID = int.Parse( hfSelectedPatientID.Value );
            if( patientID > 0 )
            {
                loadPatient( patientID );
            }
        }

        protected void btnCancelForm_Click( object sender, EventArgs e )
        {

        }

        protected void btnSubmit2_Click( object sender, EventArgs e )
        {
            // The second submit button shares the first one's handler.
            btnSubmit_Click( sender, e );
        }

        protected void btnCancel2_Click( object sender, EventArgs e )
        {

        }

    }
}
