using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;

using LanraZo;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;

namespace SecondOpinion.ws
{
  /// <summary>
  /// Summary description for utility
  /// </summary>
  public partial class utility : System.Web.Services.WebService
  {
#if false // left out: Bus and CurrentUser are built from utility.CommunityContent
    private ISecondOpinionBus Bus { get { return SecondOpinionApplication.Current.Bus; } }
    /// <summary>
    /// Each read calls GetUser again. A lambda that reads CurrentUser repeats the lookup for every
    /// element it tests.
    /// </summary>
    private User CurrentUser { get { return GetUser(GetCurrentUserID()); } }
#endif

    #region Get Object Contents methods

    #region Get Children Methods
    /// <summary>
    /// Get the Collection of ObjectInfo objects that represent child Site objects.
    /// </summary>
    /// <param name="site"> Site object to use to get child sites. </param>
    /// <param name="unitOfWork"> UnitOfWorkScope object to use in getting information from the database. </param>
    /// <param name="request"> Get instance of GetObjectContentsRequest to use for filtering. </param>
    /// <returns> ObjectInfo[] that holds an ObjectInfo object for each child Site. </returns>
    private ObjectInfo[] GetSiteSites(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request) {
      IEnumerable<Site> sites = GetSiteSitesRecursive(site, unitOfWork, request);
      return sites.Select(s => new ObjectInfo(s)).ToArray();
    }

    /// <summary>
    /// Get children sites recursively
    /// </summary>
    /// <param name="site"> Site object to get all child sites for. </param>
    /// <param name="unitOfWork"> UnitOfWorkScope object to use in getting information from the database. </param>
    /// <param name="request"> GetObjectContentsRequest object that defines what objects to return. </param>
    /// <returns> Collection of site objects. </returns>
    private IEnumerable<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request) {
      IEnumerable<Site> sites;
      // The branches are exclusive. A specialty filter above zero picks sites by their doctors'
      // specialties, and the share and role branches are not reached at this level.
      if (request.Filter != null && request.Filter.SpecialtyFilterID > 0) {
        sites = site.Sites.Where(s => s.Users.Any(u => unitOfWork.DbContext.Doctors.Any(d => d.User.UserID == u.UserID && d.Specialties.Any(sp => sp.SpecialtyID == request.Filter.SpecialtyFilterID))));
      } else if (request.isShare) {
        // getShare throws when the share is missing or the caller has no access to it.
        Share share = getShare(request.shareID);
        sites = null;
        if (share != null) {
          User shareOwner = GetUser(share.AuthorId);
          if (shareOwner.Roles != "serviceadmin") {
            // Membership is tested against the share author's sites, not the caller's.
            sites = site.Sites.Where(s => shareOwner.Sites.Contains(s));
          } else {
            sites = site.Sites.Select(s => s);
          }
        }
      } else {
        // Roles is compared as a whole string, so only an exact role name matches.
        if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin") {
          sites = site.Sites;
        } else {
          sites = site.Sites.Where(s => CurrentUser.Sites.Any(s1 => s1.SiteID == s.SiteID));
        }
      }

      // Recursion goes into every child site, including ones this level filtered out, so their
      // descendants can still be returned.
      if (request.IncludeAll) {
        foreach (Site ss in site.Sites) {
          IEnumerable<Site> cSites = GetSiteSitesRecursive(ss, unitOfWork, request);
          // Count() runs the child query. Concat places the child results after this level's and
          // does not remove duplicates.
          if (cSites.Count() > 0) sites = sites.Concat(cSites);
        }
      }
      // Applied after recursion, so the text also filters descendants. A null in any listed field,
      // or a site with no address or primary contact, makes it throw NullReferenceException.
      if (request.Filter != null && !string.IsNullOrEmpty(request.Filter.ContainsText)) {
        string searchText = request.Filter.ContainsText.ToLower();
        sites = sites.Where(s => s.Name.ToLower().Contains(searchText)
                                 || (s.PrimaryContact.FirstName + " " + s.PrimaryContact.LastName).ToLower().Contains(searchText)
                                 || s.Address.City.ToLower().Contains(searchText)
                                 || s.Address.State.ToLower().Contains(searchText)
                                 || s.Address.PostalCode.ToLower().Contains(searchText)
                                 || s.PhoneNumber.ToLower().Contains(searchText)
                                 || s.Fax.ToLower().Contains(searchText));
      }

      return sites;
    }

    /// <summary>
    /// Get the Collection of ObjectInfo objects that represent Patient objects that are children
    /// of the defined Site object.
    /// </summary>
    /// <param name="site"> Site object to use to get child Patient information. </param>
    /// <param name="unitOfWork"> UnitOfWorkScope to use in getting information from the database. </param>
    /// <param name="request"> Get instance of GetObjectContentsRequest to use for filtering. </param>
    /// <returns> ObjectInfo[] that holds an ObjectInfo object for each child Patient. </returns>
    private ObjectInfo[] GetSitePatients(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request) {
      IEnumerable<Patient> patients = GetSitePatientsRecursive(site, unitOfWork, request);
      // Only the three admin roles skip this narrowing. Without ViewAttr a user sees only patients
      // they authored.
      if (CurrentUser.Roles != "serviceadmin" && CurrentUser.Roles != "supersiteadmin" && CurrentUser.Roles != "siteadmin") {
        if (!CurrentUser.ViewAttr) {
            patients = patients.ToList().Where(p => p.Author.UserID == CurrentUser.UserID).ToList();
        } else {
            List<Specialty> currentUserSpecialties = new List<Specialty>();
            // Users who are not restricted specialists pass an empty specialty list.
            if (CurrentUser.RestrictedSpecialist) {
                // A restricted specialist must have a Doctor row, or the next line throws
                // NullReferenceException.
                var doctor = unitOfWork.DbContext.Doctors.Where(d => d.User.UserID == CurrentUser.UserID).FirstOrDefault();
                var isAllSpecialties = doctor.isAllSpecialties;
                // When isAllSpecialties is set, every specialty is loaded. Otherwise only the
                // doctor's own specialties are.
                currentUserSpecialties = unitOfWork.DbContext.Specialties.Where(s => isAllSpecialties ? true : s.Doctors.Any(sd => sd.User.UserID == CurrentUser.UserID)).ToList();
            }
            patients = patients.ToList().Where(p => CheckMultiSpecialitySelection(currentUserSpecialties, p))
                                        .ToList();
        }
      }
      
      return patients.Select(p => new ObjectInfo(p)).ToArray();
    }

    /// <summary>
    /// Get children patients recursively
    /// </summary>
    /// <param name="site"> Site object to get child patients on. </param>
    /// <param name="unitOfWork"> UnitOfWorkScope to use in getting information from the database. </param>
    /// <param name="request"> GetObjectContentsRequest object that defines what objects to return. </param>
    /// <returns> Collection of Patient objects. </returns>
    private IEnumerable<Patient> GetSitePatientsRecursive(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request) {
      IEnumerable<Patient> patients;
      if (request.Filter != null && request.Filter.SpecialtyFilterID > 0) {
        patients = site.Patients.Where(p => p.Referrals.Any(r => r.Specialty.SpecialtyID == request.Filter.SpecialtyFilterID));
      } else if (request.isShare) {
        patients = GetSharePatients(unitOfWork, request);
      } else {
        if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin") {
          patients = site.Patients;
        } else {
          patients = site.Patients.Where(s => CurrentUser.Sites.Any(s1 => s1.SiteID == s.Site.SiteID));
          // A user who is also a patient gets their own record appended, even when it belongs to
          // another site. This happens at every level that reaches this branch.
          Patient patientUser = unitOfWork.DbContext.Patients.Where(x => x.PatientUser != null && x.PatientUser.UserID == CurrentUser.UserID).FirstOrDefault();
          if (patientUser != null) {
            List<Patient> pLst = patients.ToList();
            pLst.Add(patientUser);
            patients = pLst.ToArray();
          }
        }
      }

      if (request.IncludeAll) {
        foreach (Site ss in site.Sites) {
          IEnumerable<Patient> sPatients = GetSitePatientsRecursive(ss, unitOfWork, request);
          // Union drops patients already collected from an upper level.
          if (sPatients.Count() > 0) patients = patients.Union(sPatients);
        }
      }
      if (request.Filter != null) {
        DateTime dateRangeStart;
        bool filterStart = true;
        // Missing or unparseable date text turns that bound off instead of failing the request.
        if (!DateTime.TryParse(request.Filter.DateRangeStart, out dateRangeStart)) filterStart = false;

        DateTime dateRangeEnd;
        bool filterEnd = true;
        if (!DateTime.TryParse(request.Filter.DateRangeEnd, out dateRangeEnd)) filterEnd = false;

        if (!string.IsNullOrEmpty(request.Filter.ContainsText)) {
          string searchText = request.Filter.ContainsText.ToLower();
          int searchInt = 0;
          // A positive whole number also matches Height or Weight exactly. For example, "72"
          // matches a height of 72 as well as a phone number containing "72". Non-numeric text or
          // "0" leaves searchInt at 0, so only the text fields are searched.
          int.TryParse(request.Filter.ContainsText, out searchInt);
          patients = patients.Where(p => p.FirstName.ToLower().Contains(searchText)
                                     || p.LastName.ToLower().Contains(searchText)
                                     || p.PhoneNumbers.Any(n => n.Number.ToLower().Contains(searchText))
                                     || (searchInt > 0 && (p.Height == searchInt.ToString() || p.Weight == searchInt)));
        }

        if (filterEnd) {
          IEnumerable<Patient> fromStartPatients = patients.Where(p => p.UpdatedDt >= dateRangeStart);
          IEnumerable<Patient> toEndPatients = patients.Where(p => p.UpdatedDt <= dateRangeEnd);
          patients = fromStartPatients.Union(toEndPatients);
        } else if (filterStart) {
          IEnumerable<Patient> fromStartPatients = patients.Where(p => p.UpdatedDt >= dateRangeStart);
          IEnumerable<Patient> toEndPatients = patients.Where(p => p.UpdatedDt <= dateRangeEnd);
          patients = fromStartPatients.Union(toEndPatients);
        }
      }

      return patients;
    }

    /// <summary>
    /// Get the Collection of ObjectInfo objects that represent Referral objects that are children
    /// of the defined Site object.
    /// </summary>
    /// <param name="site"> Site object to use to get child Referral information. </param>
    /// <param name="unitOfWork"> UnitOfWorkScope to use in getting information from the database. </param>
    /// <param name="request"> Get instance of GetObjectContentsRequest to use for filtering. </param>
    /// <returns> ObjectInfo[] that holds an ObjectInfo object for each child Referral. </returns>
    private ObjectInfo[] GetSiteReferrals(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request) {
      IEnumerable<Referral> referrals = GetSiteReferralsRecursive(site, unitOfWork, request);
      // Non-admins without ViewAttr see only referrals they authored. With ViewAttr they get the
      // full recursive result, and no specialty check is applied.
      if (CurrentUser.Roles != "serviceadmin" && CurrentUser.Roles != "supersiteadmin" && CurrentUser.Roles != "siteadmin") {
        if (!CurrentUser.ViewAttr) referrals = referrals.ToList().Where(r => r.Author.UserID == CurrentUser.UserID).ToList();
      }
      return referrals.Select(r => new ObjectInfo(r)).ToArray();
    }

    /// <summary>
    /// Get child referrals on a site recursively
    /// </summary>
    /// <param name="site"> Site object to get child referrals on. </param>
    /// <param name="unitOfWork"> UnitOfWorkScope to use in getting information from the database. </param>
    /// <param name="request"> GetObjectContentsRequest request object that defines retrieval parameters. </param>
    /// <returns> Collection of Referral objects. </returns>
    private IEnumerable<Referral> GetSiteReferralsRecursive(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request) {
      IEnumerable<Referral> referrals;
      if (request.Filter != null && request.Filter.SpecialtyFilterID > 0) {
        referrals = site.Patients.SelectMany(p => p.Referrals, (p, r) => new { p, r }).Where(a => a.r.Specialty.SpecialtyID == request.Filter.SpecialtyFilterID).Select(a => a.r);
      } else if (request.isShare) {
        referrals = GetShareReferrals(unitOfWork, request);
      } else {
        if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin") {
          referrals = site.Patients.SelectMany(p => p.Referrals, (p, r) => r);
        } else {
          // Non-admins get every referral of a patient who is at one of their sites or who is
          // reached by one of their shares, either directly or through a shared referral.
          referrals = site.Patients.Where(p => CurrentUser.Sites.Any(s => s.SiteID == p.Site.SiteID) || CurrentUser.Shares.Any(s => s.Patients.Any(pa => pa.PatientID == p.PatientID) || s.Referrals.Any(pa => pa.Patient.PatientID == p.PatientID))).SelectMany(p => p.Referrals, (p, r) => r);
        }
      }

      if (request.IncludeAll) {
        foreach (Site ss in site.Sites) {
          IEnumerable<Referral> sReferrals = GetSiteReferralsRecursive(ss, unitOfWork, request);
          if (sReferrals.Count() > 0) referrals = referrals.Union(sReferrals);
        }
      }

      if (request.Filter != null) {
        DateTime dateRangeStart;
        bool filterStart = true;
        if (!DateTime.TryParse(request.Filter.DateRangeStart, out dateRangeStart)) filterStart = false;

        DateTime dateRangeEnd;
        bool filterEnd = true;
        if (!DateTime.TryParse(request.Filter.DateRangeEnd, out dateRangeEnd)) filterEnd = false;

        if (!string.IsNullOrEmpty(request.Filter.ContainsText)) {
          string searchText = request.Filter.ContainsText.ToLower();
          int searchInt = 0;
          int.TryParse(searchText, out searchInt);
          referrals = referrals.Where(r => r.Specialty.Name.ToLower().Contains(searchText));
        }
        if (filterEnd) {
          // The last modification date (UpdatedDt) is used. Both bounds are
          // inclusive. An end bound given without a time parses as midnight, so items later that
          // day fall outside the range.
          referrals = referrals.Where(p => p.UpdatedDt >= dateRangeStart && p.UpdatedDt <= dateRangeEnd);
        } else if (filterStart) {
          // With only a start bound, everything on or after it is kept.
          referrals = referrals.Where(p => p.UpdatedDt >= dateRangeStart);
        }
      }

      return referrals;
    }
    #endregion

    #region Helper Methods
    /// <summary>
    /// Get a Site by its ID and throw an error if it cannot be found or the current user has no access to it.
    /// </summary>
    /// <param name="siteID"> Int32 type that identifies a specific Site object using the siteID column in the database. </param>
    /// <returns> Site object with a siteID matching what was passed in. </returns>
    private Site GetSite(int siteID) {
      Site site = Bus.Dal.GetSiteBySiteID(siteID);

      // An unknown ID surfaces as ArgumentOutOfRangeException and a denied one as
      // ApplicationException. The Site is returned only after both checks pass.
      if (site == null) throw new ArgumentOutOfRangeException("siteID", "Cannot find site ID " + siteID);
      if (!Bus.UserHasAccessToSite(CurrentUser, site, false)) throw new ApplicationException("You do not have permission to access site ID " + siteID);

      return site;
    }

    /// <summary>
    /// Get a Share by its ID and throw an error if it cannot be found or the current user has no access to it.
    /// </summary>
    /// <param name="shareID"> Int32 type that identifies a specific Share object using the shareID column in the database. </param>
    /// <returns> Share object with a shareID matching what was passed in. </returns>
    private Share getShare(int shareID) {
      Share share = Bus.Dal.GetShareByShareID(shareID);

      if (share == null) throw new ArgumentOutOfRangeException("shareID", "Cannot find share ID " + shareID);
      if (!Bus.UserHasAccessToShare(CurrentUser, share)) throw new ApplicationException("You do not have permission to access share ID " + shareID);

      return share;
    }
    #endregion
      
    /// <summary>
    /// An unrecognised view mode returns an empty array instead of throwing.
    /// </summary>
    private ObjectInfo[] GetRootContent(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request) {
      switch (request.CurrentViewMode) {
        case "Sites":
          return GetRootSites(unitOfWork, request);
        case "Patients":
          return GetRootPatients(unitOfWork, request);
        case "Referrals":
          return GetRootReferrals(unitOfWork, request);
        case "Users":
          return GetRootUsers(unitOfWork, request);
        case "Templates":
          return GetRootTemplates(unitOfWork, request);
        case "CommunityFiles":
          return GetRootCommunityFiles(unitOfWork, request);
        default:
          return new ObjectInfo[0];
      }
    }

    private ObjectInfo[] GetShareContent(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request) {
      // Type "Share" with ID 0 means the root list of shares. Any other combination lists the
      // contents of request.shareID.
      if (request.ParentObjectIDType == "Share" && request.ParentObjectID == 0) {
        // Get Root Content - Get all shares the User has access to
        IList<Share> shares = unitOfWork.DbContext.Shares.ToList().Where(s => s.Users.Any(su => su.UserID == CurrentUser.UserID) && s.Expiration.Date >= DateTime.Now.Date && s.Active).ToList();

        if (request.Filter != null) {
          DateTime dateRangeStart;
          bool filterStart = true;
          if (!DateTime.TryParse(request.Filter.DateRangeStart, out dateRangeStart)) filterStart = false;

          DateTime dateRangeEnd;
          bool filterEnd = true;
          if (!DateTime.TryParse(request.Filter.DateRangeEnd, out dateRangeEnd)) filterEnd = false;

          if (!string.IsNullOrEmpty(request.Filter.ContainsText)) {
            string searchText = request.Filter.ContainsText.ToLower();
            shares = shares.Where(s => s.Name.ToLower().Contains(searchText)
                                       || GetUser(s.AuthorId).FirstName.ToLower().Contains(searchText)
                                       || (GetUser(s.AuthorId).LastName ?? "").ToLower().Contains(searchText)).ToList();
          }
          if (filterEnd) {
            shares = shares.Where(s => s.UpdatedDt >= dateRangeStart && s.UpdatedDt <= dateRangeEnd).ToList();
          } else if (filterStart) {
            shares = shares.Where(s => s.UpdatedDt >= dateRangeStart).ToList();
          }
        }

        // A share is kept only when one of its own Referrals matches the specialty. Referrals
        // reached through its patients or documents go into the pool but do not qualify the share
        // by themselves.
        if (request.Filter != null && request.Filter.SpecialtyFilterID > 0) {
          List<Referral> referrals = new List<Referral>();
          foreach (Share s in shares) {
            List<Site> sites = new List<Site>();
            foreach (Site d in sites) {
              sites = sites.Union(GetSiteSitesRecursive(d, unitOfWork, request)).ToList();
            }
            IEnumerable<Referral> rSites = s.Referrals;
            IEnumerable<Referral> rPatientSites = sites.SelectMany(site => site.Patients, (site, patient) => new { site, patient }).SelectMany(a => a.patient.Referrals, (a, r) => r);
            IEnumerable<Referral> rSharePatients = s.Patients.SelectMany(p => p.Referrals, (p, r) => r);
            IEnumerable<Referral> rShareDocuments = s.Documents.Where(d => d.Referral != null).Select(d => d.Referral);
            referrals = referrals.Union(rSites.Union(rPatientSites.Union(rSharePatients.Union(rShareDocuments)))).ToList();
          }
          List<Referral> matchingSpecialtyReferrals = new List<Referral>();
          foreach (Referral r in referrals) {
            if (ReferralMatchesSpecialtyFilter(r, request.Filter)) {
              matchingSpecialtyReferrals.Add(r);
            }
          }
          List<Share> matchingSpecialtyShares = new List<Share>();
          foreach (Share s in shares) {
            if (matchingSpecialtyReferrals.Any(r => s.Referrals.Contains(r))) {
              matchingSpecialtyShares.Add(s);
            }
          }
          shares = matchingSpecialtyShares.ToList();
        }

        return shares.Select(s => new ObjectInfo(s)).ToArray();
      } else {
        ObjectInfo[] baseShareResults = new List<ObjectInfo>().ToArray();

        // Throws before anything is read if the share is missing or the caller has no access to
        // it.
        Share share = getShare(request.shareID);
        if (share.Documents != null && share.Documents.Count > 0) {
          baseShareResults = share.Documents.Select(d => new ObjectInfo(d)).ToArray();
        }

        // Walks down Sites, Patients, Referrals and stops at the first level the share has items
        // in. It rewrites request.CurrentViewMode, so the switch below reads the adjusted mode.
        // For example, a share with no sites but two patients turns "Sites" into "Patients". The
        // loop always ends because each step moves one level down, and the Referrals and default
        // cases set highestFound.
        bool highestFound = false;
        while (!highestFound) {
          switch (request.CurrentViewMode) {
            case "Sites":
              if (share.Sites == null || share.Sites.Count <= 0) {
                request.CurrentViewMode = "Patients";
              } else {
                highestFound = true;
              }
              break;
            case "Patients":
              if (share.Patients == null || share.Patients.Count <= 0) {
                request.CurrentViewMode = "Referrals";
              } else {
                highestFound = true;
              }
              break;
            case "Referrals":
              if (share.Referrals == null || share.Referrals.Count <= 0) {
                request.CurrentViewMode = "Documents";
                highestFound = true;
              } else {
                highestFound = true;
              }
              break;
            default:
              highestFound = true;
              break;
          }
        }

        switch (request.CurrentViewMode) {
          case "Sites":
            // The share's documents are added to whichever level is listed. A share with nothing
            // at any level falls to the default case and returns only its documents.
            return GetShareSites(unitOfWork, request).Select(s => new ObjectInfo(s)).Union(baseShareResults).ToArray();
          case "Patients":
            return GetSharePatients(unitOfWork, request).Select(p => new ObjectInfo(p)).Union(baseShareResults).ToArray();
          case "Referrals":
            return GetShareReferrals(unitOfWork, request).Select(r => new ObjectInfo(r)).Union(baseShareResults).ToArray();
          default:
            return new ObjectInfo[0].Union(baseShareResults).ToArray();
        }
      }
    }
    #endregion
  }
}
