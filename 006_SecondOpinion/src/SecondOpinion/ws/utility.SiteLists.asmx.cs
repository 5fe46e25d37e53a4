/*
 * Web methods on the utility service that save a security group's members and return site trees,
 * viewable images and shares to a browser tree client. Each method first checks
 * UserIsAuthenticated, then reads or writes entities inside a UnitOfWorkScope and maps them to
 * flat response objects. GetAll and GetSites use the same site selection: every site for
 * serviceadmin, the user's sites plus their descendants for supersiteadmin, and only the user's
 * own sites for anyone else. That set is then ordered by parent, and the first site's parent is
 * passed on as a stopper. GetSites can also append a single "Shares" node that getShares builds.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Configuration;
using System.Web.Security;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Dynamic;
using System.Web.Script.Serialization;
using System.Runtime.CompilerServices;
using System.DirectoryServices;
using System.Net.Mail;


using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using System.Data.Entity;


namespace SecondOpinion.ws
{
	#region: Class

	public partial class utility : System.Web.Services.WebService
	{

		/// <summary>
		/// Body of SaveSecurityGroup. GroupId above zero edits that group, and zero or less creates
		/// a new one.
		/// </summary>
		public class SaveGroupRequest
		{
			public int GroupId { get; set; }
			public string GroupName { get; set; }
			public int GroupSiteId { get; set; }
			/// <summary>
			/// Each entry is a prefix plus a numeric id, for example "Patient_42", "User_3",
			/// "PatientsOfSiteId_7" or "UsersOfSiteId_9". The prefix decides which membership list
			/// the id goes to.
			/// </summary>
			public string[] SelectedGroups { get; set; }
		}
		[WebMethod(EnableSession = true)]
		public bool SaveSecurityGroup(SaveGroupRequest request)
		{
			if (!UserIsAuthenticated()) return false;

			// The ids are cut at a fixed offset (8, 5, 17 or 14), so the prefix is expected at the
			// start of the entry. "Patient_42".Substring(8) gives "42". An entry with text after
			// the prefix that is not a number makes int.Parse throw. No prefix is a substring of
			// another, so each entry lands in one list only.
			List<int> patient_Ids = request.SelectedGroups.Where(x => x.Contains("Patient_")).Select(x => int.Parse(x.Substring(8))).ToList();
			List<int> user_Ids = request.SelectedGroups.Where(x => x.Contains("User_")).Select(x => int.Parse(x.Substring(5))).ToList();
			List<int> patientsOfSite_Ids = request.SelectedGroups.Where(x => x.Contains("PatientsOfSiteId_")).Select(x => int.Parse(x.Substring(17))).ToList();
			List<int> usersOfSite_Ids = request.SelectedGroups.Where(x => x.Contains("UsersOfSiteId_")).Select(x => int.Parse(x.Substring(14))).ToList();

			using (var scope = new UnitOfWorkScope())
			{
				Group g = null;

				// An existing group only gets UpdatedDt stamped. A new group gets CreatedDt and is
				// added to the context so that SaveChanges inserts it.
				if (request.GroupId > 0)
				{
					g = scope.DbContext.Groups.Where(x => x.GroupID == request.GroupId).FirstOrDefault();
					g.UpdatedDt = DateTime.UtcNow;
				}
				else
				{
					g = new Group();
					g.CreatedDt = DateTime.UtcNow;
					scope.DbContext.Add(g);

				}
				g.IsSecurityGroup = true;
				g.Name = request.GroupName;
				// The default site is looked up by id and becomes null when no site matches.
				g.DefaultSite = scope.DbContext.Sites.Where(x => x.SiteID == request.GroupSiteId).FirstOrDefault();

				// Each selected id list becomes one query using Contains. Ids that match no row
				// are simply dropped.
				List<Patient> patients = scope.DbContext.Patients.Where(x => patient_Ids.Contains(x.PatientID)).ToList();
				List<User> users = scope.DbContext.Users.Where(x => user_Ids.Contains(x.UserID)).ToList();
				List<Site> patientsOfSites = scope.DbContext.Sites.Where(x => patientsOfSite_Ids.Contains(x.SiteID)).ToList();
				List<Site> usersOfSites = scope.DbContext.Sites.Where(x => usersOfSite_Ids.Contains(x.SiteID)).ToList();

				//clean up the group first
				int pLimit = g.Patients.Count;
				// The counts are taken before the loops because each Remove shrinks the
				// collection. Looping on the live Count would stop early.
				int uLimit = g.Users.Count;
				int psLimit = g.PatientsOfSites.Count;
				int usLimit = g.UsersOfSites.Count;

				// Each pass removes the current first member, so after pLimit passes the
				// collection is empty. The same holds for the other three loops.
				for (int i = 0; i < pLimit; i++) { g.Patients.Remove(g.Patients.FirstOrDefault()); }
				for (int i = 0; i < uLimit; i++) { g.Users.Remove(g.Users.FirstOrDefault()); }
				for (int i = 0; i < psLimit; i++) { g.PatientsOfSites.Remove(g.PatientsOfSites.FirstOrDefault()); }
				for (int i = 0; i < usLimit; i++) { g.UsersOfSites.Remove(g.UsersOfSites.FirstOrDefault()); }

				//then add the selected values
				g.Patients = patients;
				g.Users = users;
				g.PatientsOfSites = patientsOfSites;
				g.UsersOfSites = usersOfSites;

				scope.DbContext.SaveChanges();
			}

			return true;
		}

		#region: Get Dicoms

		public class GetImagesForAdvImageViewerClassRequest
		{
			/// <summary>
			/// The three id arrays are combined with OR. A document is returned if it matches any
			/// patient, referral or document id given.
			/// </summary>
			public int[] PatientIDs { get; set; }
			public int[] ReferralIDs { get; set; }
			public int[] DocumentIDs { get; set; }
			public string id { get; set; }
		}
		public class GetImagesForAdvImageViewerClassResponse
		{
			// GetImagesForAdvImageViewerClass (utility.JstreeLoaders): the images in files, one item each.
			public List<GetImagesForAdvImageViewerClassResponse> files { get; set; }
			public List<string> errors { get; set; } = new List<string>();
			public int docId { get; set; }
			public string tooltip { get; set; }
			public string url { get; set; }
			public string[] metadata { get; set; }
			public int patientId { get; set; }
			public string toolstate { get; set; }
			public bool HasError { get; set; }
			public bool FileExists { get; set; }
			public int StudyID { get; set; }
			public int DocumentID { get; set; }
			public int PatientID { get; set; }
			public string PatientName { get; set; }
			public int ReferralID { get; set; }
			public string FileName { get; set; }
			public string SeriesDescription { get; set; }
			public string StudyDescription { get; set; }
			public string DicomSOPInstanceUID { get; set; }
			public string StudyInstanceUid { get; set; }
			public string SeriesInstanceUid { get; set; }
			public string SeriesName { get; set; }
			public string ContentType { get; set; }
			public DateTime CreateDate { get; set; }
			public string AcquisitionInformation { get; set; }
			public string DicomInformationTag { get; set; }
			public string Referral_ClinicalHistory { get; set; }
			public DateTime? SeriesDate { get; set; }
			public DateTime? StudyDate { get; set; }
			public string ViewerUrl { get; set; }
			public int Height { get; set; }
			public int Width { get; set; }
			public int OpacityPercent { get; set; }
			public string GroupedViewerUrl { get; set; }
			public int IsJumped { get; set; }
			public int recordCount { get; set; }
			public int PageNumber { get; set; }
			public int virtualDocumentID { get; set; }
		}
		[WebMethod(EnableSession = true)]
		public List<GetImagesForAdvImageViewerClassResponse> GetImagesForAdvImageViewer(GetImagesForAdvImageViewerClassRequest request)
		{
			var list = new List<GetImagesForAdvImageViewerClassResponse>();
			if (UserIsAuthenticated())
			{
				// Replacing the path and query of the request URL with "/" leaves the scheme, host
				// and port. This prefix turns the relative viewer paths into absolute URLs.
				string URLPrefix = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");

				using (var scope = new UnitOfWorkScope())
				{
					// ToList runs the id query in the database first. The image and security
					// checks are C# methods, so they run afterwards on the loaded documents.
					var images = scope.DbContext.Documents
					 .Where(x => request.PatientIDs.Any(y => y == x.Patient.PatientID)
					 || request.ReferralIDs.Any(y => y == x.Referral.ReferralID)
					 || request.DocumentIDs.Any(y => y == x.DocumentID)).ToList()
						 .Where(x => docIsImage(x) && IsOkWithSecurity(new ObjectInfo(x), x.Patient))
						 .Select(x => new GetImagesForAdvImageViewerClassResponse()
						 {

							 DocumentID = x.DocumentID,
							 PatientID = x.Patient.PatientID,
							 PatientName = x.Patient.VisibleID + " - " + x.Patient.FirstName + " " + x.Patient.LastName,
							 ReferralID = x.Referral == null ? -1 : x.Referral.ReferralID,
							 StudyID = x.ReferralStudy == null ? -1 : x.ReferralStudy.ReferralStudyID,
							 FileName = GetDocumentUrl(x).Replace("StudyViewer.aspx", getPage()),
							 SeriesDescription = x.DicomSeriesDescription ?? "",
							 DicomSOPInstanceUID = x.DicomSOPInstanceUID,
							 StudyInstanceUid = x.StudyInstanceUid ?? "",
							 StudyDescription = x.StudyDescription ?? "",
							 SeriesInstanceUid = x.SeriesInstanceUid ?? "",
							 SeriesName = x.SeriesName ?? "",
							 ContentType = x.DicomContentTags ?? "",
							 CreateDate = x.CreatedDt,
							 AcquisitionInformation = x.AcquisitionInformation ?? "",
							 DicomInformationTag = x.DicomInformationTags ?? "",
							 Referral_ClinicalHistory = x.Referral == null ? "" : x.Referral.ClinicalHistory ?? "",
							 SeriesDate = x.SeriesDate,
							 StudyDate = x.StudyDate,
							 FileExists = File.Exists(Bus.GetDocumentPathName(x, DocumentVersionOptions.Original)),
							 ViewerUrl = URLPrefix + fixRelativePath(GetDocumentUrl(x)).Replace("StudyViewer.aspx", getPage()),
							 Height = x.DicomImageHeight ?? 0,
							 Width = x.DicomImageWidth ?? 0,
							 GroupedViewerUrl = URLPrefix + fixRelativePath(GetImageUrl(x))

						 });

					// Fields that are not set above, such as docId, tooltip, errors and files,
					// keep their defaults. An unauthenticated caller gets an empty list.
					list = images.ToList();
				}
			}
			return list;
		}

		#endregion

		#region: Get Stuff

		public class GetAllClassResponse
		{
			public bool HasError { get; set; }
			public WebServiceError[] Errors { get; set; }

			/// <summary>
			/// Built by the GetAll overload from the selected sites, the stopper site and the
			/// OnlyImages flag.
			/// </summary>
			public JstreeSiteData[] Sites { get; set; }

		}
		public class GetAllClassOptionsRequest
		{
			public bool OnlyImages { get; set; }
		}
		[WebMethod(EnableSession = true)]
		public GetAllClassResponse GetAll(GetAllClassOptionsRequest request)
		{
			GetAllClassResponse response = new GetAllClassResponse();
			try
			{
				// This is thrown inside the try, so it reaches the client as HasError with Errors
				// rather than as a fault.
				if (!UserIsAuthenticated()) throw new ApplicationException("User is not authenticated.");

				using (UnitOfWorkScope scope = new UnitOfWorkScope())
				{

					IEnumerable<Site> sites = null;

					if (HttpContextFactory.Current.User.IsInRole("serviceadmin"))
					{
						// they get all sites
						sites = Bus.Dal.GetSites();
					}
					else if (HttpContextFactory.Current.User.IsInRole("supersiteadmin"))
					{
						sites = CurrentUser.Sites;

						// get the children of the site recursively
						foreach (var site in CurrentUser.Sites.ToList())
						{
							// Union drops duplicates using Site's equality. A descendant reached
							// from two assigned sites therefore appears once.
							sites = sites.Union(getSitesRecursive(site).ToList());
						}
					}
					else
					{
						sites = CurrentUser.Sites;
					}


					Site siteStopper = null;

					if (sites != null)
					{
						try
						{
							// Sorting by the Site objects themselves needs a comparer for Site. If
							// there is none, the sort throws when FirstOrDefault runs it, the
							// empty catch swallows that, and the unsorted set is kept. The default
							// comparer puts a null ParentSite first, so root sites lead.
							var orderedSites = sites.OrderBy(x => x.ParentSite);
							if (orderedSites != null && orderedSites.FirstOrDefault() != null)
							{
								sites = orderedSites;
							}
						}
						catch (Exception ex) { }
						// The stopper is the parent of the first site after ordering. When that
						// first site is a root, the stopper stays null.
						siteStopper = sites.FirstOrDefault();
						if (siteStopper != null)
						{
							siteStopper = siteStopper.ParentSite;
						}
					}

					response.Sites = GetAll(sites, siteStopper, request.OnlyImages);
				}
			}
			catch (Exception err)
			{
				response.HasError = true;
				response.Errors = GetWebServiceErrors(err);
			}
			return response;
		}

		public class GetSitesClassResponse
		{
			public bool HasError { get; set; }
			public WebServiceError[] Errors { get; set; }
			public string defaultSiteID { get; set; }
			public JstreeSiteData[] Sites { get; set; }
			public bool CollapseSitePanelIfSingleSite { get; set; }

		}

		[WebMethod(EnableSession = true)]
		public GetSitesClassResponse GetMAIDSites()
		{
			GetSitesClassResponse response = new GetSitesClassResponse();
			// Unlike GetAll and GetSites, this check is outside any try. An unauthenticated call
			// surfaces as a service fault, not as HasError.
			if (!UserIsAuthenticated()) throw new ApplicationException("User is not authenticated.");
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				//get the current user
				var cu = scope.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();

				// The parent site id comes from the bus setting. Its descendants for this user,
				// plus the parent itself, form the candidate set.
				int maidPSite = SecondOpinionBus.Instance.GetReviewBar_MAID_PSite();
				var parentSite = scope.DbContext.Sites.Where(x => x.SiteID == maidPSite).FirstOrDefault();
				var parentSiteAndDescendants = SecondOpinionBus.Instance.getSiteDescendents(parentSite, cu, false);
				parentSiteAndDescendants.Add(parentSite);


				// The substring tests are case-sensitive ordinal matches. A site is kept if its
				// name contains any listed token. Results are sorted by name.
				parentSiteAndDescendants = parentSiteAndDescendants.Where(x => x.Name.Contains("MOH")
				|| x.Name.Contains("MOHLTC")
				|| x.Name.Contains("DMHDD")
				|| x.Name.Contains("MAID")
				|| x.Name.Contains("MCASC")
				|| x.Name.Contains("MCSS")
				|| x.Name.Contains("MCYS")
				|| x.Name.Contains("MEDUHE")
				|| x.Name.Contains("MEI")
				|| x.Name.Contains("MHPRC")
				|| x.Name.Contains("MND")
				|| x.Name.Contains("MOESC")
				|| x.Name.Contains("MOESI")
				|| x.Name.Contains("MOFA")
				|| x.Name.Contains("MOFR")
				|| x.Name.Contains("MOHLTC")
				|| x.Name.Contains("MTC")
				|| x.Name.Contains("MTIER")
				|| x.Name.Contains("MTU")
				|| x.Name.Contains("StatesPartners")
				|| x.Name.Contains("TBS")
				|| x.Name.Contains("TCU")
				|| x.Name.Contains("MOH")).OrderBy(x => x.Name).ToList();
				IEnumerable<JstreeSiteData> siteData = null;
				// If any candidate has DisplaySite set, only those flagged sites are returned.
				// Otherwise every candidate is returned. The flagged branch also sets admin to
				// "false", which the other branch leaves unset.
				if (parentSiteAndDescendants.Any(x => x.DisplaySite == true))
				{
					siteData = parentSiteAndDescendants.Where(x => x.DisplaySite == true).Select(x => new JstreeSiteData()
					{
						data = x.Name,
						siteType = (JstreeSiteData.JstreeSiteType)(x.SiteType),
						attr = new JstreeSiteDataAttr()
						{
							id = "Site_" + x.SiteID.ToString(),
							rel = "Site",
							accessionMask = x.AccessionMask,
							parentId = (x.ParentSite != null ? x.ParentSite.SiteID.ToString() : ""),
							resourceID = x.ExportAetGrp != null ? x.ExportAetGrp.RsID.ToString() : "",
							maxFreeCacheToUseMB = x.ExportAetGrp != null ? x.ExportAetGrp.MaxFreeCacheToUseMB.ToString() : "",
							quota = x.PatientUser != null ? x.PatientUser.Quota.ToString() : "",
							admin = "false"
						},
						state = x.ParentSite == null ? "closed" : null,
						ActiveDirectoryDomain = x.ActiveDirectoryDomain ?? "",
						AuthenticationType = x.AuthenticationType ?? "",
						ExpirationDateText = x.Expiration.HasValue ? x.Expiration.Value.ToString("yyyy-MMM-dd") : "No Expiration Date",
						LogoFileName = x.LogoFileName ?? "",
						LogoLinkURL = x.LogoLinkURL ?? "",
						Note = x.Note ?? "",
						UseExCAlias = x.UseExCAlias,
						SiteLogo = new JstreeSiteData.JstreeSiteLogo()
						{
							height = x.LogoHeight ?? 0,
							width = x.LogoWidth ?? 0
						},
						SmtpFromAddress = x.SmtpFromAddress ?? ""
					});
				}
				else
				{
					siteData = parentSiteAndDescendants.Select(x => new JstreeSiteData()
					{
						data = x.Name,
						siteType = (JstreeSiteData.JstreeSiteType)(x.SiteType),
						attr = new JstreeSiteDataAttr()
						{
							id = "Site_" + x.SiteID.ToString(),
							rel = "Site",
							accessionMask = x.AccessionMask,
							parentId = (x.ParentSite != null ? x.ParentSite.SiteID.ToString() : ""),
							resourceID = x.ExportAetGrp != null ? x.ExportAetGrp.RsID.ToString() : "",
							maxFreeCacheToUseMB = x.ExportAetGrp != null ? x.ExportAetGrp.MaxFreeCacheToUseMB.ToString() : "",
							quota = x.PatientUser != null ? x.PatientUser.Quota.ToString() : ""
						},
						state = x.ParentSite == null ? "closed" : null,
						ActiveDirectoryDomain = x.ActiveDirectoryDomain ?? "",
						AuthenticationType = x.AuthenticationType ?? "",
						ExpirationDateText = x.Expiration.HasValue ? x.Expiration.Value.ToString("yyyy-MMM-dd") : "No Expiration Date",
						LogoFileName = x.LogoFileName ?? "",
						LogoLinkURL = x.LogoLinkURL ?? "",
						Note = x.Note ?? "",
						UseExCAlias = x.UseExCAlias,
						SiteLogo = new JstreeSiteData.JstreeSiteLogo()
						{
							height = x.LogoHeight ?? 0,
							width = x.LogoWidth ?? 0
						},
						SmtpFromAddress = x.SmtpFromAddress ?? ""
					});
				}

				if (siteData != null)
				{
					response.Sites = siteData.ToArray();
				}

			}
			return response;
		}

		[WebMethod(EnableSession = true)]
		public GetSitesClassResponse GetSites(bool getShare = false)
		{
			GetSitesClassResponse response = new GetSitesClassResponse();
			IEnumerable<Site> sites = null;
			try
			{
				if (!UserIsAuthenticated()) throw new ApplicationException("User is not authenticated.");


				// Returned to the client as a UI hint. It does not change which sites are
				// selected.
				response.CollapseSitePanelIfSingleSite = Bus.GetCollapseSitePanelIfSingleSite();

				using (UnitOfWorkScope scope = new UnitOfWorkScope())
				{
					if (HttpContextFactory.Current.User.IsInRole("serviceadmin"))
					{
						// they get all sites
						sites = Bus.Dal.GetSites();
					}
					else if (HttpContextFactory.Current.User.IsInRole("supersiteadmin"))
					{
						sites = CurrentUser.Sites;

						// get the children of the site recursively
						foreach (var site in CurrentUser.Sites.ToList())
						{
							sites = sites.Union(getSitesRecursive(site).ToList());
						}
					}
					else
					{
						sites = CurrentUser.Sites;
					}


					Site siteStopper = null;

					if (sites != null)
					{
						try
						{
							// The same ordering and stopper rule as in GetAll. A failed sort keeps
							// the unsorted set.
							var orderedSites = sites.OrderBy(x => x.ParentSite);
							if (orderedSites != null && orderedSites.FirstOrDefault() != null)
							{
								sites = orderedSites;
							}
						}
						catch (Exception ex) { }
						siteStopper = sites.FirstOrDefault();
						if (siteStopper != null)
						{
							siteStopper = siteStopper.ParentSite;
						}
					}


					// A user who is also a patient must see the patient's site. It is appended
					// when the role-based set lacks that SiteID.
					var patientUser = scope.DbContext.Patients.Where(x => x.PatientUser != null && x.PatientUser.UserID == CurrentUser.UserID).FirstOrDefault();
					if (patientUser != null)
					{
						// if their site doesn't exist in 'sites', add it so they can see it
						if (!sites.Any(x => x.SiteID == patientUser.Site.SiteID))
						{
							List<Site> newList = sites.ToList();
							newList.Add(patientUser.Site);

							sites = newList.ToArray();
						}
					}
					if (getShare)
					{
						// With getShare, the "Shares" node from getShares comes after the site
						// nodes.
						response.Sites = GetSites(sites, siteStopper).ToArray().Concat(getShares()).ToArray();
					}
					else
					{
						response.Sites = GetSites(sites, siteStopper).ToArray();
					}

					var defaultSite = Bus.GetDefaultSite(CurrentUser);
					if (defaultSite != null)
					{
						// If the user has lost access to the default site, the default is reset to
						// the user's first site and saved. First throws when the user has no
						// sites, and the catch below turns that into HasError.
						response.defaultSiteID = defaultSite.SiteID.ToString();
						//make sure they have access to the default
						if (!Bus.UserHasAccessToSite(CurrentUser, defaultSite, false))
						{
							//use the first one back
							CurrentUser.DefaultSite = CurrentUser.Sites.First();
							scope.DbContext.SaveChanges();

							//return the first site as the default
							response.defaultSiteID = CurrentUser.DefaultSite.SiteID.ToString();
						}
					}
				}



			}
			catch (Exception err)
			{
				response.HasError = true;
				response.Errors = GetWebServiceErrors(err);
			}
			return response;
		}

		/// <summary>
		/// Lazily yields the sequence without the element at index. [a,b,c] with index 1 gives a,
		/// c. An index that is negative or past the end never matches, so every element is yielded.
		/// </summary>
		private static IEnumerable<T> Remove<T>(IEnumerable<T> enumerable, int index)
		{
			using (var enumerator = enumerable.GetEnumerator())
			{
				var i = 0;
				while (enumerator.MoveNext())
				{
					if (i == index)
						break;

					yield return enumerator.Current;
					i++;
				}

				// The element at index was consumed by the MoveNext that hit the break. This loop
				// continues after it.
				while (enumerator.MoveNext())
				{
					yield return enumerator.Current;
				}
			}
		}
		/// <summary>
		/// Lazily yields the sequence with value placed at index. [a,b,c] with index 1 and value x
		/// gives a, x, b, c. An index past the end appends value, and zero or a negative index puts
		/// it first.
		/// </summary>
		private static IEnumerable<T> Insert<T>(IEnumerable<T> enumerable, int index, T value)
		{
			using (var enumerator = enumerable.GetEnumerator())
			{
				var i = 0;
				while (i < index && enumerator.MoveNext())
				{
					yield return enumerator.Current;
					i++;
				}
				yield return value;
				while (enumerator.MoveNext())
				{
					yield return enumerator.Current;
				}
			}
		}

		/// <summary>
		/// Returns a one-element array: a "Shares" root node with id "Share_0" whose children are
		/// the shares the current user may open.
		/// </summary>
		private JstreeSiteData[] getShares()
		{
			using (var scope = new UnitOfWorkScope())
			{
				var SitesToAdd = new List<JstreeSiteData>();


				var shares = new JstreeSiteData();
				shares.data = "Shares";
				shares.attr = new JstreeSiteDataAttr() { id = "Share_0", rel = "Share" };

				// All shares are loaded and then filtered in memory. A share is kept when it lists
				// the current user, is Active, and its expiration date is today or later by local
				// date. A share expiring today still shows.
				var sites = scope.DbContext.Shares.ToList().Where(s => s.Users.Any(su => su.UserID == CurrentUser.UserID)
				&& s.Expiration.Date >= DateTime.Now.Date && s.Active == true).Select(s => new JstreeSiteData
				{
					data = s.Name,
					attr = new JstreeSiteDataAttr() { id = "Share_" + s.ShareID.ToString(), rel = "Share" }
				});

				shares.children = sites.ToArray();

				SitesToAdd.Add(shares);
				return SitesToAdd.ToArray();
			}
		}
		#endregion
	}
	#endregion
}
