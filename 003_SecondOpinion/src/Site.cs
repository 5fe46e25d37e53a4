/*
 * Entity mapped to the site table. It holds a site's scalar settings, such as contact details,
 * external-service credentials, logo and display options, and expiration. Its navigation
 * properties lead to its parent site, users, patients, groups, templates and other related
 * records. The constructor seeds every collection empty, and CompareTo lets lists of sites be
 * sorted by SiteID.
 */
namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Collections.Generic;
    
    [Serializable()]
    [Table("site")]
    public class Site : IComparable
    {
		/// <summary>
		/// Orders sites by SiteID ascending: if this.SiteID is 3, another site with 5 gives -1, one
		/// with 3 gives 0, and one with 2 gives 1.
		/// </summary>
		public int CompareTo(object obj) {
			Site os = obj as Site;
			if(os.SiteID > this.SiteID )
				return -1;
			else
				return os.SiteID == this.SiteID ? 0 : 1;
		}
        /// <summary>
        /// Seeds all thirteen collections as empty HashSets so a new site can take related records
        /// at once; the five single references (ParentSite, ExportAetGrp, PatientUser, Address,
        /// PrimaryContact) start null.
        /// </summary>
        public Site()
		{
		    this.Users = new HashSet<User>();
		    this.Patients = new HashSet<Patient>();
		    this.AdditionalContacts = new HashSet<Contact>();
		    this.Sites = new HashSet<Site>();
		    this.Templates = new HashSet<Template>();
		    this.SOMobileApps = new HashSet<SOMobileApp>();
		    this.Shares = new HashSet<Share>();
		    this.VMeetingCredentials = new HashSet<VMeetingCredential>();
		    this.CommunityFiles = new HashSet<CommunityFile>();
		    this.PatientsOfSites = new HashSet<Group>();
		    this.UsersOfSites = new HashSet<Group>();
		    this.Groups = new HashSet<Group>();
		    this.CommunityForms = new HashSet<CommunityForm>();
		}

		[Key()]
        public int SiteID { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string Status { get; set; }
        public string Website { get; set; }
        public string PhoneNumber { get; set; }
        public string Description { get; set; }
        public string SOClientSiteID { get; set; }
        public string DateFormat { get; set; }
        public string ZimbraUsername { get; set; }
        public string ZimbraPassword { get; set; }
        public string ZimbraURL { get; set; }
        public string ZoomAPIKey { get; set; }
        public string ZoomAPISecret { get; set; }
        public string ZoomAPISite { get; set; }
        public string ZoomAPIHostUserID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }
        public bool UseGlobalZoomCredentials { get; set; }
        public string PPlusSiteID { get; set; }
        public string NPI { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// Nullable, so null (nothing stored) stays distinct from an explicit false.
        /// </summary>
        public bool? OnlyShowImages { get; set; }
        // The site's picture and view count that the document tree shows (utility.JstreeLoaders GetJstreeDocuments).
        public string ImageURL { get; set; }
        public int NumberOfTimesViewed { get; set; }
        public string PatientFolderGUID { get; set; }
        public bool DisplaySite { get; set; }
        public int SiteType { get; set; }
        public string AccessionMask { get; set; }
        public string ActiveDirectoryDomain { get; set; }
        public string AuthenticationType { get; set; }
        /// <summary>
        /// Nullable; null means no expiration date is stored.
        /// </summary>
        public DateTime? Expiration { get; set; }
        public string LogoFileName { get; set; }
        public string LogoLinkURL { get; set; }
        /// <summary>
        /// Logo dimensions are optional, and each may be null independently of the other.
        /// </summary>
        public int? LogoHeight { get; set; }
        public int? LogoWidth { get; set; }
        public string Note { get; set; }
        public bool UseExCAlias { get; set; }
        public string SmtpFromAddress { get; set; }
		
		/// <summary>
		/// ParentSite points at another row of this same table, so sites can nest.
		/// </summary>
		public virtual Site ParentSite { get; set; }		
		public virtual ExportAetGrp ExportAetGrp { get; set; }
		public virtual User PatientUser { get; set; }
		public virtual Address Address { get; set; }		
		public virtual Contact PrimaryContact { get; set; }		
		public virtual ICollection<User> Users { get; set; }		
		public virtual ICollection<Patient> Patients { get; set; }		
		public virtual ICollection<Contact> AdditionalContacts { get; set; }		
		public virtual ICollection<Site> Sites { get; set; }		
		public virtual ICollection<Template> Templates { get; set; }		
		public virtual ICollection<SOMobileApp> SOMobileApps { get; set; }		
		public virtual ICollection<Share> Shares { get; set; }		
		public virtual ICollection<VMeetingCredential> VMeetingCredentials { get; set; }		
		public virtual ICollection<CommunityFile> CommunityFiles { get; set; }		
		/// <summary>
		/// Group is the element type of three collections here; only Groups carries
		/// InverseProperty, which keeps its DefaultSite link apart from these two.
		/// </summary>
		public virtual ICollection<Group> PatientsOfSites { get; set; }		
		public virtual ICollection<Group> UsersOfSites { get; set; }
		/// <summary>
		/// The groups whose DefaultSite is this site (no column of its own).
		/// </summary>
		[InverseProperty("DefaultSite")]
		public virtual ICollection<Group> Groups { get; set; }
		public virtual ICollection<CommunityForm> CommunityForms { get; set; }
    }
}
