/*
 * An Entity Framework entity mapped to the safecareform table that holds one care form. Service
 * details, exam findings and diagnostic impressions are free text, individual findings are boolean
 * flags, and a medical review section records its author and time. The form also carries a lock
 * state and links to one Document through a virtual navigation property, so EF can load it lazily.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("safecareform")]
    public class SAFECareForm
    {
        /// <summary>
        /// EF needs a parameterless constructor to build instances from rows.
        /// </summary>
        public SAFECareForm() { }

        /// <summary>
        /// By EF convention this int key is generated by the database.
        /// </summary>
        [Key]
        public int SAFECareFormID { get; set; }

        /// <summary>
        /// The service date is stored as a string, so no date format is enforced here.
        /// </summary>
        public string DateOfService { get; set; }
        public string AgeOnDateOfService { get; set; }

        public string PrimaryAbuseType { get; set; }


        public string OtherAbuseType { get; set; }

        public string MedicalHistory { get; set; }

        public string PhysicalExamFindings { get; set; }


        public string GenitalExamFindings { get; set; }


        public string AnalExamFindings { get; set; }

        public string DiagImpressionOfEXMFindings { get; set; }

        public string DiagnosticImpression { get; set; }


        public bool AFBruise { get; set; }


        public bool AFAbrasion { get; set; }


        public bool AFLaceration { get; set; }


        public bool AFErythema { get; set; }


        public bool AFHematoma { get; set; }


        public bool AFTransection { get; set; }


        public bool AFDeepNotch { get; set; }


        public bool AFEdemaOfHymen { get; set; }


        public bool AFOther { get; set; }


        public string SexualMaturity { get; set; }


        public string MRPhysicalAbuseConclusion { get; set; }

        public string MRPhysicalAbuseAgreement { get; set; }


        public string MRSexualAbuseConclusion { get; set; }


        public string MRSexualAbuseAgreement { get; set; }

        public string MRComments { get; set; }

        /// <summary>
        /// This is non-nullable, so an unset value stays DateTime.MinValue.
        /// </summary>
        public DateTime MRAuthorDateTime { get; set; }

        public int MRAuthorUserID { get; set; }


        public bool Locked { get; set; }
        public int LockedBy { get; set; }

        //Navigation properties
        public virtual Document Document { get; set; }

    }
}
