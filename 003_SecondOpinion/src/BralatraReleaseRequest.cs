/*
 * Entity Framework entity for the bralatrareleaserequest table, a release-request form with the
 * same patient, advocacy center, recipient, reason and signature fields as BralatraRelease but a
 * different set of permission flags. Each row links to one Document through a navigation property.
 * Text fields carry dates and image sizes, so any parsing happens outside this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("bralatrareleaserequest")]
    public class BralatraReleaseRequest
    {
        /// <summary>
        /// Generated by the database under Entity Framework's convention for an int key; stays zero
        /// until the row is saved.
        /// </summary>
        [Key]
        public int BralatraReleaseRequestID { get; set; }

        public string PatientName { get; set; }

        public string PatientRecordNumber { get; set; }

        public string PatientGuardian { get; set; }

        public string PatientGuardianRelationship { get; set; }

        public string PatientDateOfBirth { get; set; }

        public string PatientPhone { get; set; }

        public string PatientAddress { get; set; }

        public string AdvocacyCenter { get; set; }

        public string AdvocacyCenterName { get; set; }

        public string AdvocacyCenterAddress { get; set; }

        public string AdvocacyCenterPhone { get; set; }

        public string AdvocacyCenterFax { get; set; }

        public string ReleaseToName { get; set; }

        public string ReleaseToOrganization { get; set; }

        public string ReleaseToAddress { get; set; }

        public string ReleaseToPhone { get; set; }

        public string ReleaseToFax { get; set; }

        /// <summary>
        /// Flags default to false, so an unticked box means not granted; this set differs from
        /// BralatraRelease's.
        /// </summary>
        public bool PermissionHealthMedInfo { get; set; }

        public bool PermissionMedicalEvaluations { get; set; }

        public bool PermissionDocsMASexAssaultEvKit { get; set; }

        public bool PermissionAllLabs { get; set; }

        public bool PermissionHIV { get; set; }

        /// <summary>
        /// Free-text permission kept beside the boolean flags; it is null unless set.
        /// </summary>
        public string PermissionOther { get; set; }

        public bool ReasonAtMyRequest { get; set; }

        public bool ReasonContOfCare { get; set; }

        public bool ReasonLegalPurposes { get; set; }

        public string ReasonOther { get; set; }

        /// <summary>
        /// Kept as a string, so any expiry comparison must parse it first.
        /// </summary>
        public string PermissionValidUntil { get; set; }

        public string Interpreter { get; set; }

        public string SigPrintedName { get; set; }

        public string TopazSig { get; set; }

        public string TopazSigImgWidth { get; set; }

        public string TopazSigImgHeight { get; set; }

        /// <summary>
        /// Stored alongside the contact fields; setting it does not clear them.
        /// </summary>
        public bool OmittedAddressAndPhone { get; set; }

        public System.DateTime CreatedDt { get; set; }

        /// <summary>
        /// Non-nullable DateTime: if never set it is saved as DateTime.MinValue.
        /// </summary>
        public System.DateTime UpdatedDt { get; set; }

        public virtual Document Document { get; set; }
    }
}
