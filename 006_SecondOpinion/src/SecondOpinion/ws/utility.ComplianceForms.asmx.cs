/*
 * Adds web methods and helpers to the same utility service: signing and denying compliance forms,
 * removing patient access, choosing icon URLs, autocomplete lookups, vital device checks, pixel
 * spacing, mobile device sync and license checks. Each data method opens its own UnitOfWorkScope
 * and saves through that scope's DbContext. Compliance changes go through
 * ComplianceFormTransactionHandler, which records an action with AddAction before sendNotification
 * is called. The methods use CurrentUser, Bus, ResolveUrl and UserIsAuthenticated, which are
 * defined alongside the community content methods of this class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using SecondOpinion.Bus;
using myLFLib;
using System.Net.Mail;
using System.Data;
using System.Data.Common;
using S3DSEncDec;

namespace SecondOpinion.ws
{
	public partial class utility : System.Web.Services.WebService
	{
		/// <summary>
		/// Returns true on every path, including when reading the session throws.
		/// </summary>
		[WebMethod(EnableSession = true)]
		public bool resetSession()
		{
			try
			{
				if ( UserIsAuthenticated() )
				{

				}
				string SessionId = Session.SessionID;
			}
			catch( Exception exc )
			{

			}
			return true;
		}

		/// <summary>
		/// Maps a template's Type to its icon. Any type not listed, including null, gets the Other
		/// icon.
		/// </summary>
		private static string GetTemplateImageURL( Template template )
		{
			switch ( template.Type )
			{
				case "Referral":
					return ResolveUrl( "~/images/templates/Template-Referral-128.png" );
				case "Consultation":
					return ResolveUrl( "~/images/templates/Template-Consultation-128.png" );
				case "General":
					return ResolveUrl( "~/images/templates/Template-General-128.png" );
				case "Consent":
					return ResolveUrl( "~/images/templates/Template-Consent-128.png" );
				case "Discharge":
					return ResolveUrl( "~/images/templates/Template-Discharge-128.png" );
				case "Other":
					return ResolveUrl( "~/images/templates/Template-Other-128.png" );
			}

			return ResolveUrl( "~/images/templates/Template-Other-128.png" );
		}

		/// <summary>
		/// Encodes the user's flags as bits, from disabled at 64 down to restricted at 1, and picks
		/// an icon from the total. Values 0 to 7 select a specific plain, coordinator or specialist
		/// icon, and in the higher ranges the highest set admin or disabled bit decides. Example: a
		/// disabled specialist gives 64 + 4 = 68, the inactive icon, and a site admin who is a
		/// specialist gives 12, the site admin icon.
		/// </summary>
		private static string GetUserImageURL( User user )
		{
			bool isDisabled = user.Status == "Disabled";
			// Roles is matched with Contains here, whereas the role filters elsewhere compare the
			// whole string. A supersiteadmin role also contains siteadmin, so both bits are set;
			// the total still lands in the super site admin range, for example 16 + 8 = 24.
			bool isServiceAdmin = user.Roles.Contains( "serviceadmin" );
			bool isSuperSiteAdmin = user.Roles.Contains( "supersiteadmin" );
			bool isSiteAdmin = user.Roles.Contains( "siteadmin" );
			bool isSpecialist = user.Specialist;
			bool isCoordinator = user.CoordinatorAttr;
			// Any one of the three restriction flags sets the restricted bit.
			bool isRestricted = user.ViewOnlyPublicAttr == true || user.RestrictedByPatient == true || user.RestrictedSpecialist == true;

			int rv = 0;

			// convert the properties of the user to an index 
			// to determine which corresponding icon should be used.

			if ( isDisabled ) rv += 64;		// 0100 0000	
			if ( isServiceAdmin ) rv += 32;	// 0010 0000    - this should be the only place that the servie admin flag is checked so we don't have to worry about collision.
			if ( isSuperSiteAdmin ) rv += 16;	// 0001 0000
			if ( isSiteAdmin ) rv += 8;		// 0000 1000
			if ( isSpecialist ) rv += 4;		// 0000 0100
			if ( isCoordinator ) rv += 2;		// 0000 0010     
			if ( isRestricted ) rv += 1;		// 0000 0001

			switch ( rv )
			{
				// Standard User
				case 0:
					return ResolveUrl( "~/images/usericons/user.png" );
				
				// Standard Restricted User
				case 1:
					return ResolveUrl( "~/images/usericons/User - Restricted.png" );

				// Coordinator User
				case 2:
					return ResolveUrl( "~/images/usericons/User - Coordinator.png" );
				
				// Coordinator Restricted User
				case 3:
					return ResolveUrl( "~/images/usericons/User - Coordinator - Restricted.png" );

				// specailist
				case 4:
					return ResolveUrl( "~/images/usericons/Specialist.png" );

				// Specialist - Restricted
				case 5:
					return ResolveUrl( "~/images/usericons/Specialist - Restricted.png" );

				// specialist - Coordinator
				case 6:
					return ResolveUrl( "~/images/usericons/Specialist - Coordinator.png" );

				// specialist - coordinator - Restricted
				case 7:
					return ResolveUrl( "~/images/usericons/Specialist - Coordinator - Restriced.png" );
			}

			if ( rv >= 8 && rv <= 15 )		// site admin ... need only check for the absence of service admin or super site admin (32 or 16)
				return ResolveUrl( "~/images/usericons/Site Admin.png" );

			if ( rv >= 16 && rv <= 31 )		// super site admin ... need only check for the absence of service admin (32)
				return ResolveUrl( "~/images/usericons/Supersite Admin.png" );

			if ( rv >= 32 && rv <= 63 )		// service admin		
			{
				return ResolveUrl( "~/images/usericons/Service Admin2.png" );
			}

			if ( rv >= 64 )					// user is disabled
			{
				return ResolveUrl( "~/images/usericons/User - Inactive.png" );
			}

			return ResolveUrl( "~/images/usericons/user.png" );
		}

		private static bool docIsImage( Document d )
		{
			// let's have a quick function to determine if a document is an image file or not.
			// we need to check the type if the document type is 'exhibit', 'correspondence', or 'patient report'  
			// and the file extension for a list of know image file extensions.

			try
			{
				// Any exception, such as one from a missing DocumentType or FileName, leaves the
				// method returning false.
				string docTypeGUID = d.DocumentType.GUID;
				if ( docTypeGUID == "bccb038e-8dd2-431a-aaad-99e125e352dc" || docTypeGUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82" || docTypeGUID == "8796565b-dc2f-47ea-a1b9-3db50ea4af6a" )
				{
					// determine based on the file extension if the document is an image or not.
					string fileExt = System.IO.Path.GetExtension( d.FileName ).ToLower().Replace( ".", "" );
					// The extension is lower-cased and its dot removed before comparison, so
					// Scan.JPG yields jpg and returns true.
					if ( fileExt == "jpeg" || fileExt == "jpg" || fileExt == "sov" || fileExt == "gif" || fileExt == "png" || fileExt == "bmp" || fileExt == "tif" || fileExt == "tiff" )
					{
						return true;
					}
				}
			}
			catch ( Exception ex )
			{

			}
			return false;
		}

		/// <summary>
		/// Unlinks the patient from the user and saves. The result is true once the save completes,
		/// even when the user has no active compliance form to log the change against.
		/// </summary>
		[WebMethod]
		public bool RemoveUserAccessFromPatient( RemoveUserAccessFromPatientRequstClass request )
		{
			bool success = false;
			using ( UnitOfWorkScope uow = new UnitOfWorkScope() )
			{
				User user = uow.DbContext.Users.Where( x => x.UserID == request.UserId ).FirstOrDefault();
				if ( user != null )
				{
					Patient patient = uow.DbContext.Patients.Where( x => x.PatientID == request.PatientId ).FirstOrDefault();
					if ( patient != null )
					{
						user.Patients.Remove( patient );
						uow.DbContext.SaveChanges();
						success = true;

						// kick off a transaction
						ComplianceForm uform = uow.DbContext.ComplianceForms.Where( x => x.IsActive && x.User.UserID == user.UserID ).FirstOrDefault();
						// Only the user's first active compliance form receives the action and the
						// notification, and the notification is given a list holding just this
						// patient.
						if ( uform != null )
						{
							ComplianceFormTransactionHandler cHandler = new ComplianceFormTransactionHandler();
							cHandler.AddAction( uow, uform, null, ComplianceTransactionActions.RemoveUserAccessToPatient, patient );
							List<Patient> patients = new List<Patient>();
							patients.Add( patient );
							cHandler.sendNotification( uow, uform, null, ComplianceTransactionActions.AddedOrRemovedUserAccessToPatient, patients );								
						}
					}
				}
			}
			return success;			
		}

		/// <summary>
		/// Only a compliance officer can deny a form. The denial is recorded, the form is
		/// deactivated and saved, and then the notification is sent; other users and unknown form
		/// IDs get false.
		/// </summary>
		[WebMethod( EnableSession = true )]
		public bool DenyComplianceForm( SignComplianceFormRequestClass request )
		{
			bool success = false;
			using ( UnitOfWorkScope uow = new UnitOfWorkScope() )
			{
				ComplianceForm complianceForm = uow.DbContext.ComplianceForms.Where( x => x.ComplianceID == request.ComplianceFormId ).FirstOrDefault();
				if ( complianceForm != null )
				{				
					if ( CurrentUser != null && CurrentUser.ComplianceOfficerAttr )
					{
						ComplianceFormTransactionHandler cHandler = new ComplianceFormTransactionHandler();
						cHandler.AddAction( uow, complianceForm, CurrentUser, ComplianceTransactionActions.SetComplianceOfficerDenied );					
						complianceForm.IsActive = false;
						uow.DbContext.SaveChanges();									
						cHandler.sendNotification( uow, complianceForm, CurrentUser, ComplianceTransactionActions.SetComplianceOfficerDenied );
						success = true;
					}
				}
			}
			return success;
		}

		/// <summary>
		/// The form's own user is checked first, so an officer signing their own form records a
		/// user signature, not an officer one.
		/// </summary>
		[WebMethod( EnableSession = true )]
		public bool SignComplianceForm( SignComplianceFormRequestClass request )
		{
			bool success = false;
			using ( UnitOfWorkScope uow = new UnitOfWorkScope() )
			{
				ComplianceForm complianceForm = uow.DbContext.ComplianceForms.Where( x => x.ComplianceID == request.ComplianceFormId ).FirstOrDefault();
				if ( complianceForm != null )
				{
					ComplianceFormTransactionHandler cHandler = new ComplianceFormTransactionHandler();
					if ( complianceForm.User.UserID == CurrentUser.UserID )
					{						
						cHandler.AddAction( uow, complianceForm, CurrentUser, ComplianceTransactionActions.SetUserSigned );
						cHandler.sendNotification( uow, complianceForm, CurrentUser, ComplianceTransactionActions.SetUserSigned );
						success = true;
					}
					else if ( CurrentUser.ComplianceOfficerAttr )
					{						
						cHandler.AddAction( uow, complianceForm, CurrentUser, ComplianceTransactionActions.SetComplianceOfficerSigned );
						DateTime newExpirationDate;
						// An unparsable date sets the user's expiration to DateTime.MinValue.
						if ( !DateTime.TryParse( request.NewExpirationDate, out newExpirationDate ) )
						{
							newExpirationDate = DateTime.MinValue;
						}
						complianceForm.User.ExpirationDt = newExpirationDate;
						uow.DbContext.SaveChanges();
						// The expiration change is logged after it has been saved, as a second
						// action on the same form.
						cHandler.AddAction( uow, complianceForm, CurrentUser, ComplianceTransactionActions.UpdateUserExpiration );
						cHandler.sendNotification( uow, complianceForm, CurrentUser, ComplianceTransactionActions.SetComplianceOfficerSigned );
						success = true;
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Builds the compliance form link for a user and document type. A query string such as
		/// userid=5&amp;doctypeid=3 is encrypted by S3DS, URL-encoded and placed in loadinginfo.
		/// </summary>
		[WebMethod]
		public string GetComplianceFormEncryptedURL( GetComplianceFormEncryptedURLRequestClass request )
		{
			string redirectURL = "";
			using ( UnitOfWorkScope uow = new UnitOfWorkScope() )
			{
				S3DS s3DS = new S3DS();
				ComplianceForm existingForm = uow.DbContext.ComplianceForms.Where( x => x.User.UserID == request.UserId && x.DocumentType.DocumentTypeID == request.ComplianceFormTypeId ).FirstOrDefault();
				redirectURL = "/forms/ComplianceForm.aspx?loadinginfo=" + HttpUtility.UrlEncode( s3DS.EncryptData( "userid=" + existingForm.User.UserID + "&doctypeid=" + existingForm.DocumentType.DocumentTypeID.ToString() ) );
			}
			return redirectURL;
		}

		[WebMethod]
		public List<ComplianceFormsResponseClass> GetComplianceFormTypes()
		{
			List<ComplianceFormsResponseClass> results = new List<ComplianceFormsResponseClass>();

			using ( UnitOfWorkScope uow = new UnitOfWorkScope() )
			{
				// The enum name is computed before the query, so the filter compares ParentIDType
				// with a plain string.
				var idType = IDType.UserCompliance.ToString();
				List<DocumentType> localResults = uow.DbContext.DocumentTypes.Where( x => x.ParentIDType == idType ).ToList();
				// SmallIcon is preferred, and an empty SmallIcon falls back to LargeIcon; both are
				// resolved under ~/images/.
				results = localResults.Select(x => new ComplianceFormsResponseClass { Id = x.DocumentTypeID, Name = x.Name, Icon = (string.IsNullOrEmpty(x.SmallIcon) ? ResolveUrl("~/images/"+x.LargeIcon) : ResolveUrl("~/images/"+x.SmallIcon) ) }).ToList();
			}				

			return results;
		}


		[WebMethod]
		public string GetVitalDeviceModel( string serialNumber )
		{
			// An empty string tells the caller that the serial number maps to no known model.
			string model = VitalDevicesControl.getModelFromSerialNumber( serialNumber );
			if ( model == "Unidentified Device" )
			{
				model = "";
			}
			return model;
		}

		[WebMethod]
		public IsVitalDeviceInUseResponseClass isVitalDeviceInUse( IsVitalDeviceInUseRequestClass request )
		{
			IsVitalDeviceInUseResponseClass results = new IsVitalDeviceInUseResponseClass();
			results.isVitalDeviceInUse = false;
			// Unlike GetVitalDeviceModel, this reports the model exactly as returned, including
			// the unidentified label.
			results.Model = VitalDevicesControl.getModelFromSerialNumber( request.SerialNumber );			
			results.SerialNumber = request.SerialNumber;
			using ( UnitOfWorkScope uow = new UnitOfWorkScope() )
			{
				// A device counts as in use when its serial matches ignoring case, the year of its
				// RemovedDt is below 1800, and it belongs to a patient other than
				// request.PatientID. The first such device supplies the patient shown in InUseBy.
				var vital = uow.DbContext.VitalDevices.Where( v => v.SerialNumber.Equals( request.SerialNumber, StringComparison.OrdinalIgnoreCase ) && v.RemovedDt.Year<1800 && v.Patient.PatientID!=request.PatientID ).FirstOrDefault();
				if ( vital != null )
				{
					results.isVitalDeviceInUse = true;
					results.InUseBy = vital.Patient.VisibleID;					
				}
			}
			
			return results;
		}

		[WebMethod]
		public string[] GetLanguages( string prefixText )
		{
			// Returns the distinct primary languages that start with prefixText, sorted, for
			// autocomplete. Unauthenticated callers get null.
			if ( !UserIsAuthenticated() ) return null;

			string[] langs;

			using ( UnitOfWorkScope uow = new UnitOfWorkScope() )
			{
                var rlangs = uow.DbContext.Patients.Where(d=> d.PrimaryLanguage.StartsWith(prefixText)).Select(d => d.PrimaryLanguage).Distinct().OrderBy(PrimaryLanguage => PrimaryLanguage);
				langs = rlangs.ToArray();
			}

			return langs;
		}

		[WebMethod]
		public string[] GetReligions( string prefixText )
		{
			// Returns the distinct religions that start with prefixText, sorted, for autocomplete.
			// Unauthenticated callers get null.
			if ( !UserIsAuthenticated() ) return null;

			string[] religs;

			using ( UnitOfWorkScope uow = new UnitOfWorkScope() )
			{
                var relig = uow.DbContext.Patients.Where(d => d.Religion.StartsWith(prefixText)).Select(d => d.Religion).Distinct().OrderBy(Religion => Religion);
				religs = relig.ToArray();
			}

			return religs;
		}


		/// <summary>
		/// Returns the root specialties for the current user. Any failure, including an
		/// unauthenticated caller, is reported through HasError and Errors instead of being thrown.
		/// </summary>
		[WebMethod( EnableSession = true )]
		public GetSpecialtiesResponse GetSpecialities( int parentSpecialityID )
		{
			GetSpecialtiesResponse response = new GetSpecialtiesResponse();

			try
			{
				if ( !UserIsAuthenticated() )
					throw new ApplicationException( "User is not authenticated." );

				using ( var uow = new UnitOfWorkScope() )
				{
					Specialty parentSpecialty = Bus.Dal.GetSpecialtyBySpecialtyID( parentSpecialityID );
					SecondOpinionDal dal = new SecondOpinionDal();
					response.Specialties = dal.GetRootSpecialties( "", this.CurrentUser ).Select( s => new SpecialtyInfo( s ) ).ToArray();
				}
			}
			catch ( Exception ex )
			{
				response.HasError = true;
				response.Errors = GetWebServiceErrors( ex );
			}

			return response;
		}

		[WebMethod( EnableSession = true )]
		public void updateUserViewStyle( bool isViewDetailsType )
		{
			// Loads the user through this unit of work's context, which is the one saved below. A
			// user that is not found is ignored.
			using ( var uow = new UnitOfWorkScope() )
			{
				var user = uow.DbContext.Users.Where( x => x.UserID == CurrentUser.UserID ).FirstOrDefault();

				if ( user != null )
				{
					user.isViewDetailsType = isViewDetailsType;
					uow.SaveChanges();
				}
			}
		}

		[WebMethod( EnableSession = true )]
		public double GetPixelSpacing( GetPixelSpacingRequestClass request )
		{
			using ( var uow = new UnitOfWorkScope() )
			{
				var document = uow.DbContext.Documents.Where( x => x.DocumentID == request.DocumentId ).FirstOrDefault();

				if ( document != null )
				{
					return document.CSToolPixelSpacing;
				}
			}
			// 0.0 is returned when no document has the requested ID.
			return 0.0;
		}


		[WebMethod( EnableSession = true )]
		public bool SetPixelSpacing( SetPixelSpacingRequestClass request )
		{
			using ( var uow = new UnitOfWorkScope() )
			{
				var document = uow.DbContext.Documents.Where( x => x.DocumentID == request.DocumentId ).FirstOrDefault();

				if ( document != null )
				{
					document.CSToolPixelSpacing = request.PixelSpacing;
					uow.DbContext.SaveChanges();
					return true;
				}
			}
			// False means no document has that ID.
			return false;
		}

		/// <summary>
		/// Registers the device the first time it is seen, works out the user's sites, and sends
		/// patients the device has not yet received. It then stores those sites and the total
		/// patient count on the device. Errors are reported through HasError and Errors.
		/// </summary>
		[WebMethod( EnableSession = true )]
		public SyncPatientsDownClassResponse SyncPatientsDown( string DeviceID )
		{
			SyncPatientsDownClassResponse response = new SyncPatientsDownClassResponse();
			try
			{
				if ( !UserIsAuthenticated() )
					throw new ApplicationException( "User is not authenticated." );

				using ( var uow = new UnitOfWorkScope() )
				{
					var deviceCheck = uow.DbContext.SOMobileApps.Where( d => d.DeviceID == DeviceID );
					SOMobileApp device;
					if ( deviceCheck.Count() <= 0 )
					{
						device = new SOMobileApp();
						device.DeviceID = DeviceID;
						device.PatientsSyncedTo = 0;
						uow.DbContext.Add( device );
						uow.SaveChanges();
					}
					else
					{
						device = deviceCheck.First();
					}

					IEnumerable<Site> userSites;
					// A serviceadmin syncs every site, a supersiteadmin syncs their own sites plus
					// all descendants found by getSitesRecursive, and any other user syncs only
					// their own sites.
					if ( CurrentUser.Roles == "serviceadmin" )
					{
						userSites = uow.DbContext.Sites.Select( s => s ).ToList();
					}
					else if ( CurrentUser.Roles == "supersiteadmin" )
					{
						userSites = CurrentUser.Sites;
						//Add each of the supersiteadmin's sites recursively just in case.
						foreach ( Site site in CurrentUser.Sites.ToList() )
						{
							userSites = userSites.Union( getSitesRecursive( site ).ToList() );
						}
					}
					else
					{
						userSites = CurrentUser.Sites;
					}

					if ( device.Sites == userSites )
					{
						response.Patients = uow.DbContext.Patients.ToList().Where( p => p.CreatedDt > device.LastSyncDt ).Select( p => new AndroidPatientsInfo( p ) ).ToArray();
					}
					else
					{
						// Patients on sites newly added to the device and created before
						// LastSyncDt are sent together with every patient created after it.
						// Because both comparisons are strict, a patient created exactly at
						// LastSyncDt is in neither set.
						var newSites = userSites.Except( device.Sites ).ToList();
						var patientsBySite = uow.DbContext.Patients.ToList().Where( p => newSites.Contains( p.Site ) ).Where( p => p.CreatedDt < device.LastSyncDt );
						var patientsByDate = uow.DbContext.Patients.ToList().Where( p => p.CreatedDt > device.LastSyncDt );
						IEnumerable<Patient> fullPatientList = patientsBySite.Concat( patientsByDate );

						response.Patients = fullPatientList.ToList().Select( p => new AndroidPatientsInfo( p ) ).ToArray();
					}

					device.Sites = userSites.ToList();
					// PatientsSyncedTo records the count of all patients in the database at this
					// sync, not only those sent.
					device.PatientsSyncedTo = uow.DbContext.Patients.Count();
					uow.SaveChanges();
				}
			}
			catch ( Exception ex )
			{
				response.HasError = true;
				response.Errors = GetWebServiceErrors( ex );
			}

			return response;
		}


		/// <summary>
		/// Registers an unknown DeviceID. Authenticated stays true unless a step throws, and that
		/// includes the authentication check.
		/// </summary>
		[WebMethod( EnableSession = true )]
		public AndroidAuthClassResponse updateSOMobileApp( string DeviceID )
		{
			AndroidAuthClassResponse response = new AndroidAuthClassResponse();
			response.Authenticated = true;

			try
			{
				if ( !UserIsAuthenticated() )
					throw new ApplicationException( "User is not authenticated." );

				using ( var uow = new UnitOfWorkScope() )
				{
					var deviceCheck = uow.DbContext.SOMobileApps.Where( d => d.DeviceID == DeviceID ).ToList();
					if ( deviceCheck.Count() <= 0 )
					{
						SOMobileApp device = new SOMobileApp();
						device.DeviceID = DeviceID;
						device.PatientsSyncedTo = 0;
						uow.DbContext.Add( device );
						uow.SaveChanges();
					}
				}
			}
			catch ( Exception ex )
			{
				response.Authenticated = false;
				response.HasError = true;
				response.Errors = GetWebServiceErrors( ex );
			}

			return response;
		}

		/// <summary>
		/// Returns true when the license file SoEnterprise.lfs in the app base directory links and
		/// is authorized and the site count is at most GetMaxFacil; for example, 11 sites against a
		/// limit of 10 fails. It also returns true when the license is not authorized but still has
		/// demo days left, and in that case it sets isDemo and DaysLeftOnDemo.
		/// </summary>
		private bool isValidLicense()
		{

			bool licenseResult = false;

			// check for valid license and cap overages:
			LF LFFile = new LF();
			if ( LFFile.EstablishSOEnterpriseLink( System.AppDomain.CurrentDomain.BaseDirectory, "SoEnterprise.lfs" ) )
			{
				if ( LFFile.isAuthorized() )
				{
					using ( var uow = new UnitOfWorkScope() )
					{
						// The site count is stored in SitesCount on the instance as well as being
						// compared with the limit.
						SitesCount = uow.DbContext.Sites.Count();
						if ( SitesCount > LFFile.GetMaxFacil() )
						{
							licenseResult = false;
						}
						else
						{
							licenseResult = true;
						}

					}
				}
				else if ( LFFile.DaysLeft() > 0 )
				{
					isDemo = true;
					DaysLeftOnDemo = LFFile.DaysLeft().ToString();
					licenseResult = true;
				}
				else
				{
					licenseResult = false;
				}
			}
			else
			{
				licenseResult = false;
			}


			if ( licenseResult )
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		#region Calculate Drop Dead Dates...
		/// <summary>
		/// Returns canContinue unchanged. When canContinue is true, the current time has reached a
		/// fixed cutoff and the license file links, it calls doAuthorize with values read from LF
		/// and a facility limit encoded from 0.
		/// </summary>
		private bool dropdeadDate( bool canContinue, LF LFFile )
		{
			if ( canContinue )
			{
				DateTime cToday = System.DateTime.Now;
				DateTime cDeathDate = new DateTime( 2014, 4, 20 );
				if ( cToday >= cDeathDate )
				{
					if ( LFFile.EstablishSOEnterpriseLink( System.AppDomain.CurrentDomain.BaseDirectory, "SoEnterprise.lfs" ) )
					{
						int hiddenSessionLic = LFFile.EncryptSessionCode();
						int hiddenCmpID = LFFile.GetCmpID();
						int cLicense = LFFile.DecryptSessionCode( hiddenSessionLic, hiddenCmpID );
						int hiddenFacilLim = LFFile.EncryptFacilityLimit( 0, hiddenCmpID );
						LFFile.doAuthorize( hiddenSessionLic, cLicense, hiddenFacilLim );
					}
				}
			}

			return canContinue;

		}
		#endregion
	}
}
