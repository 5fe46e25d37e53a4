using System;
using System.Linq;
using System.Net.Http;
using MiteRen;
using System.Net;
using System.Web.Http;
using System.Web;
using LanraZo.Util;
using System.DirectoryServices;


namespace SecondOpinion.RESTApi.Controllers.v7
	{
	/// <summary>
	/// Issues and checks v7 API auth tokens. A token belongs to a device record, identified by
	/// device ID and app developer key, and that device is bound to one user.
	/// </summary>
	public class AuthController : System.Web.Http.ApiController
		{
		#region member variables

		log4net.ILog _Log = SecondOpinionBus.Instance.Log;
		private ISecondOpinionBus Bus = SecondOpinionBus.Instance;

		#endregion


		#region Post AUTH
		/// <summary>
		/// Order: resolve the user through AD or a local lookup, find or create the device, check
		/// the password, then issue a fresh token. Any path that does not reach the end returns 401
		/// with an unpopulated response.
		/// </summary>
		public HttpResponseMessage Post(SecondOpinion.RESTApi.v7.CRACRequest.AuthRequest AuthRequest)
			{
			System.Net.HttpStatusCode ReturnStatus = System.Net.HttpStatusCode.Unauthorized;
			SecondOpinion.RESTApi.v7.CRACResponse.AuthResponse response = new SecondOpinion.RESTApi.v7.CRACResponse.AuthResponse();
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
				{
				_Log.Info("AuthController RESTAPI POST : Post() : (Authorizing User: " + AuthRequest.Username + ")");

				User user = null;
				// Lowercased once so the backslash check and the lookups below all see the same
				// form.
				AuthRequest.Username = AuthRequest.Username.ToLower();
				bool isActiveDirectory = false;

				if (AuthRequest.Username.Contains("\\"))
					{
					try
						{
						//AD login; Parse username and domain.
						string strippedUsername = LDAPHelper.GetStrippedUsername(AuthRequest.Username);
						string strippedDomain = LDAPHelper.GetStrippedDomain(AuthRequest.Username);

						//using domain strip, get the FQDN for the log in attempt.
						string fqdn = LDAPHelper.GetDistinguishedName(strippedDomain);

						//using a null FQDN, attempt to retrieve it from the domain.
						if (string.IsNullOrEmpty(fqdn))
							{
							fqdn = LDAPHelper.GetFQDNFromDomain(strippedDomain);

							//using a **still** null FQDN, attempt to retrieve the computer's primary domain.
							if(string.IsNullOrEmpty(fqdn))
								{
								fqdn = LDAPHelper.GetFQDNFromComputer();
								}
							}

						DirectoryEntry directoryEntry = null;
						//using FQDN, establish connection to AD with provided credentials.  returns an LDAP Directory object.
						directoryEntry = LDAPHelper.GetLDAPConnection(fqdn, strippedUsername, AuthRequest.Password);
						
						//If the connection is successful, then find the user in the database.
						if (directoryEntry != null)
							{
							// The AD user still needs a local account under the stripped name.
							// isActiveDirectory becomes true only when both the bind and this
							// lookup succeed.
							user=(from u in scope.DbContext.Users where u.UserName.Equals(strippedUsername, StringComparison.OrdinalIgnoreCase) select u).FirstOrDefault();
							
							isActiveDirectory = (user != null);

							}

						}
					catch (Exception Ex)
						{
						//Exception was encountered during AD 
						}
					}
				else
					user = (from u in scope.DbContext.Users where u.UserName.Equals(AuthRequest.Username, StringComparison.OrdinalIgnoreCase) select u).FirstOrDefault();

				if (user != null)
					{
					// Patient fields start at zero or empty so non-patient users still get a
					// complete response.
					response.IsPatient = user.Roles.Contains("patientuser");
					response.PatientID = 0;
					response.PatientFirstname = "";
					response.PatientLastname = "";
					response.PatientVisibleId = "";

					if (response.IsPatient == true)
						{
						Patient p = (from pa in scope.DbContext.Patients where pa.PatientUser != null && pa.PatientUser.UserID == user.UserID select pa).FirstOrDefault();
						response.PatientID = p.PatientID;
						response.PatientFirstname = p.FirstName;
						response.PatientLastname = p.LastName;
						response.PatientVisibleId = p.VisibleID;
						}
					// Reuses a device only when device ID, developer key and authorized user all
					// match.
					RstDevice device = (from d in scope.DbContext.RstDevices where d.ClientDeviceId == AuthRequest.DeviceId && d.RstAppDeveloper.AppDeveloperKey == AuthRequest.AppDeveloperKey && d.AuthorizedUser != null && d.AuthorizedUser.UserID == user.UserID select d).FirstOrDefault();

					//If we didn't find one for this authorized user (with the credentials provided by a user trying to obtain an authToken for the full API),
					//then see if we can make a new Device for them (or just update the one we have).
					if (device == null)
						{
						var AppDeveloper = (from ad in scope.DbContext.RstAppDevelopers.ToList() where ad.AppDeveloperKey == AuthRequest.AppDeveloperKey select ad).FirstOrDefault();
						if (AppDeveloper != null)
							{
							//Create a new Device for this one.
							RstDevice newDevice = new RstDevice();
							newDevice.ClientDeviceId = AuthRequest.DeviceId;
							newDevice.RstAppDeveloper = AppDeveloper;
							newDevice.CreatedDt = newDevice.UpdatedDt = DateTime.Now;
							// The "N" format gives 32 hex digits with no hyphens.
							newDevice.AuthToken = System.Guid.NewGuid().ToString("N");

							var foundDevice = (from d in scope.DbContext.RstDevices.ToList() where d.ClientDeviceId == AuthRequest.DeviceId && d.RstAppDeveloper == AppDeveloper && d.AuthorizedUser != null && d.AuthorizedUser.UserID == user.UserID select d).FirstOrDefault();
							if (foundDevice == null)
								{
								scope.DbContext.Add(newDevice);
								device = newDevice;
								}
							else
								{
								//Reuse the existing device record (the device has credentials, not the user)
								//so that duplicate device records are not created.
								foundDevice.UpdatedDt = DateTime.Now;
								foundDevice.AuthToken = System.Guid.NewGuid().ToString("N");
								device = foundDevice;
								}

							// This save runs before the password check, so the device row is
							// stored whatever the password outcome.
							scope.DbContext.SaveChanges();
							}
						}

					//If we have a device now
					if (device != null)
						{
						//Now see if the password matches what we created originally (or if we've successfully done the AD path).
						bool match = false;
						// The AD bind already checked the password, so there is nothing to compare
						// here.
						if (isActiveDirectory == true)
							{
							match = true;
							}
						else
							{
							// For local accounts, the supplied password is hashed with the stored
							// salt and compared to the stored hash.
							string hash = Util.CreateHashedPassword(user.PasswordSalt, AuthRequest.Password);
							if (hash == user.Password)
								{
								match = true;
								}
							}

						//If we had a valid user and matching password...
						if(match == true)
							{
							//Update the device information.
							device.AuthToken = System.Guid.NewGuid().ToString("N");
							// The token was regenerated on the line above, so a token issued
							// earlier to this device no longer matches.
							device.UpdatedDt = DateTime.Now;
							// Binding the device to this user is what lets the device lookup above
							// find this row on the next sign-in.
							device.AuthorizedUser = user;
							
							scope.SaveChanges();

							//Now back to this device and user...
							response.AuthToken = device.AuthToken;
							response.UserID = user.UserID;

							ISecondOpinionBus Bus = SecondOpinionBus.Instance;
							Bus.SessionName = device.AuthToken;
							Bus.AuditEntry(new AuditParams()
								{
								Action = "SignIn",
								Source = "RESTApi",
								CUID = user.UserID,
								CUUsername = user.UserName,
								SiteID = 0,
								SiteName = "",
								PatientID = 0,
								PatientVisibleID = "",
								ReferralID = 0,
								ReferralVisibleID = "",
								ObjectType = "User",
								ObjectID = user.UserID,
								ObjectAddtnl = user.UserName
								});

							//Set Success status code & return.
							ReturnStatus = System.Net.HttpStatusCode.OK;
							return Request.CreateResponse(ReturnStatus, response);
							}
						}
					}
				}

			return Request.CreateResponse(ReturnStatus, response);
			}
		#endregion //Post AUTH


		#region GET
		/// <summary>
		/// Checks a token issued by Post and returns it with the user's details. No new token is
		/// issued here.
		/// </summary>
		public HttpResponseMessage Get(string AuthToken = "")
			{
			//Default Return Status (we'll override it below if all the data matches)
			System.Net.HttpStatusCode ReturnStatus = System.Net.HttpStatusCode.Unauthorized;

			//Create Return Object
			var retObj = new SecondOpinion.RESTApi.v7.CRACResponse.AuthResponse();

			using (UnitOfWorkScope scope = new UnitOfWorkScope())
				{

				//Get the User object they're associated with
				var au = SecondOpinion.RESTApi.v1.CRAM.Auth(AuthToken, scope);

				// A null result means the token was not recognised, so the response stays 401 with
				// default fields.
				if (au != null)
					{
					//Set Values
					retObj.AuthToken = AuthToken;
					// Patient fields get the same defaults as in Post.
					retObj.IsPatient = au.Roles.Contains("patientuser");
					retObj.UserID = au.UserID;
					retObj.PatientFirstname = "";
					retObj.PatientLastname = "";
					retObj.PatientVisibleId = "";
					retObj.PatientID = 0;

					if (retObj.IsPatient == true)
						{
						Patient p = (from pa in scope.DbContext.Patients where pa.PatientUser != null && pa.PatientUser.UserID == au.UserID select pa).FirstOrDefault();
						retObj.PatientID = p.PatientID;
						retObj.PatientFirstname = p.FirstName;
						retObj.PatientLastname = p.LastName;
						retObj.PatientVisibleId = p.VisibleID;
						}

					ReturnStatus = System.Net.HttpStatusCode.OK;
					}
				}
				
			return Request.CreateResponse(ReturnStatus, retObj);
			}
		#endregion //GET

		} //end controller class

	} //end namespace
