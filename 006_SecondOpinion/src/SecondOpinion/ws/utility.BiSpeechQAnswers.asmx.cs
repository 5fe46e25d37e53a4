/*
 * Holds the answers to one questionnaire about a child's speech and background, as a plain object
 * nested in the utility web service class. It covers identifiers and draft state, the child's
 * details and contacts, the household and up to six siblings, doctors, birth-history concerns and
 * a set of diagnosed conditions. Every member is an auto-property with no logic or validation, so
 * values are kept exactly as assigned and unset members keep their type's default.
 */
using System;
using System.Data.Odbc;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Net.Http;

using System.Xml.Serialization;
using System.IO.Compression;
using MySql.Data.MySqlClient;

namespace SecondOpinion.ws {
    public partial class utility : System.Web.Services.WebService {
        public partial class BiSpeechQClass {
            /// <summary>
            /// The three identifiers are plain ints, so an object created without them reads 0 for
            /// each, and nothing here tells an unset ID from a real 0.
            /// </summary>
            public int DocumentID { get; set; }
            public int PatientID { get; set; }
            public int ReferralID { get; set; }
            /// <summary>
            /// IsDraft is non-nullable and defaults to false, so a new object counts as not a draft
            /// until it is set.
            /// </summary>
            public Boolean IsDraft { get; set; }
            public string RelationToChild { get; set; }
            public string LangSpokenToChild { get; set; }
            public string ChildStrongestLang { get; set; }
            public string ChildNameFirst { get; set; }
            public string ChildNameLast { get; set; }
            /// <summary>
            /// DOB is kept as text rather than a date, so any string is accepted and no format is
            /// checked here.
            /// </summary>
            public string DOB { get; set; }
            public string Gender { get; set; }
            public string MedicareNumber { get; set; }
            public string Address { get; set; }
            public string PhoneHome { get; set; }
            public string PhoneCell { get; set; }
            public string PhoneWork { get; set; }
            /// <summary>
            /// These nullable flags have three states: true, false, or null when the question was
            /// left unanswered. The plain Boolean members further down differ, because an unset
            /// value there reads false.
            /// </summary>
            public Boolean? MayLeaveMessage { get; set; }
            public Boolean? MayEmail { get; set; }
            public Boolean? WantsTextReminders { get; set; }
            public string EmailAddress { get; set; }
            /// <summary>
            /// The three residence flags are independent, so nothing stops several being true at
            /// once or all being false.
            /// </summary>
            public Boolean ResideParentsGuardians { get; set; }
            public Boolean ResideFosterParent { get; set; }
            public Boolean ResideOther { get; set; }
            public string ParentGuardianName1 { get; set; }
            public string HomeLang1 { get; set; }
            public string ParentGuardianName2 { get; set; }
            public string HomeLang2 { get; set; }
            public string FosterParentName { get; set; }
            public string FosterHomeLang { get; set; }
            public string SocialWorkerName { get; set; }
            public string SocialWorkerPhone { get; set; }
            /// <summary>
            /// Siblings use six fixed slots, each with name, age, grade and problem fields, and
            /// there is no slot for a seventh. Age and grade are strings, so a value such as "7" or
            /// "Grade 2" is stored exactly as typed.
            /// </summary>
            public string Sibling1Name { get; set; }
            public string Sibling1Age { get; set; }
            public string Sibling1Grade { get; set; }
            public Boolean? Sibling1HasProblem { get; set; }
            public string Sibling1ProblemDesc { get; set; }
            public string Sibling2Name { get; set; }
            public string Sibling2Age { get; set; }
            public string Sibling2Grade { get; set; }
            public Boolean? Sibling2HasProblem { get; set; }
            public string Sibling2ProblemDesc { get; set; }
            public string Sibling3Name { get; set; }
            public string Sibling3Age { get; set; }
            public string Sibling3Grade { get; set; }
            public Boolean? Sibling3HasProblem { get; set; }
            public string Sibling3ProblemDesc { get; set; }
            public string Sibling4Name { get; set; }
            public string Sibling4Age { get; set; }
            public string Sibling4Grade { get; set; }
            public Boolean? Sibling4HasProblem { get; set; }
            public string Sibling4ProblemDesc { get; set; }
            public string Sibling5Name { get; set; }
            public string Sibling5Age { get; set; }
            public string Sibling5Grade { get; set; }
            public Boolean? Sibling5HasProblem { get; set; }
            public string Sibling5ProblemDesc { get; set; }
            public string Sibling6Name { get; set; }
            public string Sibling6Age { get; set; }
            public string Sibling6Grade { get; set; }
            public Boolean? Sibling6HasProblem { get; set; }
            public string Sibling6ProblemDesc { get; set; }
            /// <summary>
            /// Each yes-or-no answer from here on is paired with a Desc string, and nothing links
            /// the two, so a description may be present while its flag is false or null.
            /// </summary>
            public Boolean? FamilyMembersHadDifficulties { get; set; }
            public string FamilyMembersDifficultiesDesc { get; set; }
            public Boolean? PlaysWithOtherChildren { get; set; }
            public string PlaysWithOtherChildrenWhere { get; set; }
            public string FamilyDoctor { get; set; }
            public string Pediatrician { get; set; }
            public string ENT { get; set; }
            public string OtherDoctor { get; set; }
            public Boolean? MotherHealthConcern { get; set; }
            public string MotherHealthConcernDesc { get; set; }
            public Boolean? PregnancyLengthConcern { get; set; }
            public string PregnancyLengthConcernDesc { get; set; }
            public Boolean? DeliveryConcern { get; set; }
            public string DeliveryConcernDesc { get; set; }
            public Boolean? HealthAfterBirthConcern { get; set; }
            public string HealthAfterBirthConcernDesc { get; set; }
            public Boolean? BirthWeightConcern { get; set; }
            public string BirthWeightConcernDesc { get; set; }
            public Boolean? FeedingAfterBirthConcern { get; set; }
            public string FeedingAfterBirthConcernDesc { get; set; }
            public Boolean? NICUConcern { get; set; }
            public string NICUConcernDesc { get; set; }
            /// <summary>
            /// The condition checkboxes are plain Booleans, so an unchecked box and an unanswered
            /// one both read false.
            /// </summary>
            public Boolean HasADD_ADHD { get; set; }
            public Boolean HasDownSyndrome { get; set; }
            public Boolean HasCerebralPalsy { get; set; }
            public Boolean HasCleftPalate { get; set; }
            public Boolean HasHearingImpairment { get; set; }
            public Boolean HasAllergies { get; set; }
            /// <summary>
            /// AllergyTypes is free text that sits beside HasAllergies without being tied to it, so
            /// it may hold text while HasAllergies is false.
            /// </summary>
            public string AllergyTypes { get; set; }
            public Boolean HasMeningitis { get; set; }
            public Boolean HasSeizureActivity { get; set; }
            public Boolean HasHeadInjury { get; set; }
            public Boolean HasImpairedVision { get; set; }
            public Boolean HasDevelopmentalDelays { get; set; }
            public Boolean HasRegularEarInfections { get; set; }
        }
    }
}
