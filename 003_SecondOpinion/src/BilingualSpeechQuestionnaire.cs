using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("bispeechq")]
    public class BilingualSpeechQuestionnaire
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BilingualSpeechQuestionnaire"/> class.
        /// </summary>
        public BilingualSpeechQuestionnaire()
        {
        }

        /// <summary>
        /// Gets or sets the bi speech QID.
        /// </summary>
        /// <value>
        /// The bi speech QID.
        /// </value>
        [Key]
        public int BiSpeechQID { get; set; }
        /// <summary>
        /// Gets or sets the relation to child.
        /// </summary>
        /// <value>
        /// The relation to child.
        /// </value>
        public string RelationToChild { get; set; }
        /// <summary>
        /// Gets or sets the lang spoken to child.
        /// </summary>
        /// <value>
        /// The lang spoken to child.
        /// </value>
        public string LangSpokenToChild { get; set; }
        /// <summary>
        /// Gets or sets the child strongest lang.
        /// </summary>
        /// <value>
        /// The child strongest lang.
        /// </value>
        public string ChildStrongestLang { get; set; }
        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        public string Address { get; set; }
        /// <summary>
        /// Gets or sets the phone home.
        /// </summary>
        /// <value>
        /// The phone home.
        /// </value>
        public string PhoneHome { get; set; }
        /// <summary>
        /// Gets or sets the phone cell.
        /// </summary>
        /// <value>
        /// The phone cell.
        /// </value>
        public string PhoneCell { get; set; }
        /// <summary>
        /// Gets or sets the phone work.
        /// </summary>
        /// <value>
        /// The phone work.
        /// </value>
        public string PhoneWork { get; set; }
        /// <summary>
        /// Gets or sets the may leave message.
        /// </summary>
        /// <value>
        /// The may leave message.
        /// </value>
        public bool? MayLeaveMessage { get; set; }
        /// <summary>
        /// Gets or sets the may email.
        /// </summary>
        /// <value>
        /// The may email.
        /// </value>
        public bool? MayEmail { get; set; }
        /// <summary>
        /// Gets or sets the wants text reminders.
        /// </summary>
        /// <value>
        /// The wants text reminders.
        /// </value>
        public bool? WantsTextReminders { get; set; }
        /// <summary>
        /// Gets or sets the reside parents guardians.
        /// </summary>
        /// <value>
        /// The reside parents guardians.
        /// </value>
        public bool ResideParentsGuardians { get; set; }
        /// <summary>
        /// Gets or sets the reside foster parent.
        /// </summary>
        /// <value>
        /// The reside foster parent.
        /// </value>
        public bool ResideFosterParent { get; set; }
        /// <summary>
        /// Gets or sets the reside other.
        /// </summary>
        /// <value>
        /// The reside other.
        /// </value>
        public bool ResideOther { get; set; }
        /// <summary>
        /// Gets or sets the parent guardian name1.
        /// </summary>
        /// <value>
        /// The parent guardian name1.
        /// </value>
        public string ParentGuardianName1 { get; set; }
        /// <summary>
        /// Gets or sets the home lang1.
        /// </summary>
        /// <value>
        /// The home lang1.
        /// </value>
        public string HomeLang1 { get; set; }
        /// <summary>
        /// Gets or sets the parent guardian name2.
        /// </summary>
        /// <value>
        /// The parent guardian name2.
        /// </value>
        public string ParentGuardianName2 { get; set; }
        /// <summary>
        /// Gets or sets the home lang2.
        /// </summary>
        /// <value>
        /// The home lang2.
        /// </value>
        public string HomeLang2 { get; set; }
        /// <summary>
        /// Gets or sets the name of the foster parent.
        /// </summary>
        /// <value>
        /// The name of the foster parent.
        /// </value>
        public string FosterParentName { get; set; }
        /// <summary>
        /// Gets or sets the foster home lang.
        /// </summary>
        /// <value>
        /// The foster home lang.
        /// </value>
        public string FosterHomeLang { get; set; }
        /// <summary>
        /// Gets or sets the name of the social worker.
        /// </summary>
        /// <value>
        /// The name of the social worker.
        /// </value>
        public string SocialWorkerName { get; set; }
        /// <summary>
        /// Gets or sets the social worker phone.
        /// </summary>
        /// <value>
        /// The social worker phone.
        /// </value>
        public string SocialWorkerPhone { get; set; }
        /// <summary>
        /// Gets or sets the sibling1 name.
        /// </summary>
        /// <value>
        /// The sibling1 name.
        /// </value>
        public string Sibling1Name { get; set; }
        /// <summary>
        /// Gets or sets the sibling1 age.
        /// </summary>
        /// <value>
        /// The sibling1 age.
        /// </value>
        public string Sibling1Age { get; set; }
        /// <summary>
        /// Gets or sets the sibling1 grade.
        /// </summary>
        /// <value>
        /// The sibling1 grade.
        /// </value>
        public string Sibling1Grade { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [sibling1 has problem].
        /// </summary>
        /// <value>
        /// <c>true</c> if [sibling1 has problem]; otherwise, <c>false</c>.
        /// </value>
        public bool? Sibling1HasProblem { get; set; }
        /// <summary>
        /// Gets or sets the sibling1 problem desc.
        /// </summary>
        /// <value>
        /// The sibling1 problem desc.
        /// </value>
        public string Sibling1ProblemDesc { get; set; }
        /// <summary>
        /// Gets or sets the sibling2 name.
        /// </summary>
        /// <value>
        /// The sibling2 name.
        /// </value>
        public string Sibling2Name { get; set; }
        /// <summary>
        /// Gets or sets the sibling2 age.
        /// </summary>
        /// <value>
        /// The sibling2 age.
        /// </value>
        public string Sibling2Age { get; set; }
        /// <summary>
        /// Gets or sets the sibling2 grade.
        /// </summary>
        /// <value>
        /// The sibling2 grade.
        /// </value>
        public string Sibling2Grade { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [sibling2 has problem].
        /// </summary>
        /// <value>
        /// <c>true</c> if [sibling2 has problem]; otherwise, <c>false</c>.
        /// </value>
        public bool? Sibling2HasProblem { get; set; }
        /// <summary>
        /// Gets or sets the sibling2 problem desc.
        /// </summary>
        /// <value>
        /// The sibling2 problem desc.
        /// </value>
        public string Sibling2ProblemDesc { get; set; }
        /// <summary>
        /// Gets or sets the sibling3 name.
        /// </summary>
        /// <value>
        /// The sibling3 name.
        /// </value>
        public string Sibling3Name { get; set; }
        /// <summary>
        /// Gets or sets the sibling3 age.
        /// </summary>
        /// <value>
        /// The sibling3 age.
        /// </value>
        public string Sibling3Age { get; set; }
        /// <summary>
        /// Gets or sets the sibling3 grade.
        /// </summary>
        /// <value>
        /// The sibling3 grade.
        /// </value>
        public string Sibling3Grade { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [sibling3 has problem].
        /// </summary>
        /// <value>
        /// <c>true</c> if [sibling3 has problem]; otherwise, <c>false</c>.
        /// </value>
        public bool? Sibling3HasProblem { get; set; }
        /// <summary>
        /// Gets or sets the sibling3 problem desc.
        /// </summary>
        /// <value>
        /// The sibling3 problem desc.
        /// </value>
        public string Sibling3ProblemDesc { get; set; }
        /// <summary>
        /// Gets or sets the sibling4 name.
        /// </summary>
        /// <value>
        /// The sibling4 name.
        /// </value>
        public string Sibling4Name { get; set; }
        /// <summary>
        /// Gets or sets the sibling4 age.
        /// </summary>
        /// <value>
        /// The sibling4 age.
        /// </value>
        public string Sibling4Age { get; set; }
        /// <summary>
        /// Gets or sets the sibling4 grade.
        /// </summary>
        /// <value>
        /// The sibling4 grade.
        /// </value>
        public string Sibling4Grade { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [sibling4 has problem].
        /// </summary>
        /// <value>
        /// <c>true</c> if [sibling4 has problem]; otherwise, <c>false</c>.
        /// </value>
        public bool? Sibling4HasProblem { get; set; }
        /// <summary>
        /// Gets or sets the sibling4 problem desc.
        /// </summary>
        /// <value>
        /// The sibling4 problem desc.
        /// </value>
        public string Sibling4ProblemDesc { get; set; }
        /// <summary>
        /// Gets or sets the sibling5 name.
        /// </summary>
        /// <value>
        /// The sibling5 name.
        /// </value>
        public string Sibling5Name { get; set; }
        /// <summary>
        /// Gets or sets the sibling5 age.
        /// </summary>
        /// <value>
        /// The sibling5 age.
        /// </value>
        public string Sibling5Age { get; set; }
        /// <summary>
        /// Gets or sets the sibling5 grade.
        /// </summary>
        /// <value>
        /// The sibling5 grade.
        /// </value>
        public string Sibling5Grade { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [sibling5 has problem].
        /// </summary>
        /// <value>
        /// <c>true</c> if [sibling5 has problem]; otherwise, <c>false</c>.
        /// </value>
        public bool? Sibling5HasProblem { get; set; }
        /// <summary>
        /// Gets or sets the sibling5 problem desc.
        /// </summary>
        /// <value>
        /// The sibling5 problem desc.
        /// </value>
        public string Sibling5ProblemDesc { get; set; }
        /// <summary>
        /// Gets or sets the sibling6 name.
        /// </summary>
        /// <value>
        /// The sibling6 name.
        /// </value>
        public string Sibling6Name { get; set; }
        /// <summary>
        /// Gets or sets the sibling6 age.
        /// </summary>
        /// <value>
        /// The sibling6 age.
        /// </value>
        public string Sibling6Age { get; set; }
        /// <summary>
        /// Gets or sets the sibling6 grade.
        /// </summary>
        /// <value>
        /// The sibling6 grade.
        /// </value>
        public string Sibling6Grade { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [sibling6 has problem].
        /// </summary>
        /// <value>
        /// <c>true</c> if [sibling6 has problem]; otherwise, <c>false</c>.
        /// </value>
        public bool? Sibling6HasProblem { get; set; }
        /// <summary>
        /// Gets or sets the sibling6 problem desc.
        /// </summary>
        /// <value>
        /// The sibling6 problem desc.
        /// </value>
        public string Sibling6ProblemDesc { get; set; }
        /// <summary>
        /// Gets or sets the family members had difficulties.
        /// </summary>
        /// <value>
        /// The family members had difficulties.
        /// </value>
        public bool? FamilyMembersHadDifficulties { get; set; }
        /// <summary>
        /// Gets or sets the family members difficulties desc.
        /// </summary>
        /// <value>
        /// The family members difficulties desc.
        /// </value>
        public string FamilyMembersDifficultiesDesc { get; set; }
        /// <summary>
        /// Gets or sets the plays with other children.
        /// </summary>
        /// <value>
        /// The plays with other children.
        /// </value>
        public bool? PlaysWithOtherChildren { get; set; }
        /// <summary>
        /// Gets or sets the plays with other children where.
        /// </summary>
        /// <value>
        /// The plays with other children where.
        /// </value>
        public string PlaysWithOtherChildrenWhere { get; set; }
        /// <summary>
        /// Gets or sets the family doctor.
        /// </summary>
        /// <value>
        /// The family doctor.
        /// </value>
        public string FamilyDoctor { get; set; }
        /// <summary>
        /// Gets or sets the pediatrician.
        /// </summary>
        /// <value>
        /// The pediatrician.
        /// </value>
        public string Pediatrician { get; set; }
        /// <summary>
        /// Gets or sets the ent.
        /// </summary>
        /// <value>
        /// The ent.
        /// </value>
        public string ENT { get; set; }
        /// <summary>
        /// Gets or sets the other doctor.
        /// </summary>
        /// <value>
        /// The other doctor.
        /// </value>
        public string OtherDoctor { get; set; }
        /// <summary>
        /// Gets or sets the mother health concern.
        /// </summary>
        /// <value>
        /// The mother health concern.
        /// </value>
        public bool? MotherHealthConcern { get; set; }
        /// <summary>
        /// Gets or sets the mother health concern desc.
        /// </summary>
        /// <value>
        /// The mother health concern desc.
        /// </value>
        public string MotherHealthConcernDesc { get; set; }
        /// <summary>
        /// Gets or sets the pregnancy length concern.
        /// </summary>
        /// <value>
        /// The pregnancy length concern.
        /// </value>
        public bool? PregnancyLengthConcern { get; set; }
        /// <summary>
        /// Gets or sets the pregnancy length concern desc.
        /// </summary>
        /// <value>
        /// The pregnancy length concern desc.
        /// </value>
        public string PregnancyLengthConcernDesc { get; set; }
        /// <summary>
        /// Gets or sets the delivery concern.
        /// </summary>
        /// <value>
        /// The delivery concern.
        /// </value>
        public bool? DeliveryConcern { get; set; }
        /// <summary>
        /// Gets or sets the delivery concern desc.
        /// </summary>
        /// <value>
        /// The delivery concern desc.
        /// </value>
        public string DeliveryConcernDesc { get; set; }
        /// <summary>
        /// Gets or sets the health after birth concern.
        /// </summary>
        /// <value>
        /// The health after birth concern.
        /// </value>
        public bool? HealthAfterBirthConcern { get; set; }
        /// <summary>
        /// Gets or sets the health after birth concern desc.
        /// </summary>
        /// <value>
        /// The health after birth concern desc.
        /// </value>
        public string HealthAfterBirthConcernDesc { get; set; }
        /// <summary>
        /// Gets or sets the birth weight concern.
        /// </summary>
        /// <value>
        /// The birth weight concern.
        /// </value>
        public bool? BirthWeightConcern { get; set; }
        /// <summary>
        /// Gets or sets the birth weight concern desc.
        /// </summary>
        /// <value>
        /// The birth weight concern desc.
        /// </value>
        public string BirthWeightConcernDesc { get; set; }
        /// <summary>
        /// Gets or sets the feeding after birth concern.
        /// </summary>
        /// <value>
        /// The feeding after birth concern.
        /// </value>
        public bool? FeedingAfterBirthConcern { get; set; }
        /// <summary>
        /// Gets or sets the feeding after birth concern desc.
        /// </summary>
        /// <value>
        /// The feeding after birth concern desc.
        /// </value>
        public string FeedingAfterBirthConcernDesc { get; set; }
        /// <summary>
        /// Gets or sets the NICU concern.
        /// </summary>
        /// <value>
        /// The NICU concern.
        /// </value>
        public bool? NICUConcern { get; set; }
        /// <summary>
        /// Gets or sets the NICU concern desc.
        /// </summary>
        /// <value>
        /// The NICU concern desc.
        /// </value>
        public string NICUConcernDesc { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has add ad HD.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has add ad HD; otherwise, <c>false</c>.
        /// </value>
        public bool HasADD_ADHD { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has down syndrome.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has down syndrome; otherwise, <c>false</c>.
        /// </value>
        public bool HasDownSyndrome { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has cerebral palsy.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has cerebral palsy; otherwise, <c>false</c>.
        /// </value>
        public bool HasCerebralPalsy { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has cleft palate.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has cleft palate; otherwise, <c>false</c>.
        /// </value>
        public bool HasCleftPalate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has hearing impairment.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has hearing impairment; otherwise, <c>false</c>.
        /// </value>
        public bool HasHearingImpairment { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has allergies.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has allergies; otherwise, <c>false</c>.
        /// </value>
        public bool HasAllergies { get; set; }
        /// <summary>
        /// Gets or sets the allergy types.
        /// </summary>
        /// <value>
        /// The allergy types.
        /// </value>
        public string AllergyTypes { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has meningitis.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has meningitis; otherwise, <c>false</c>.
        /// </value>
        public bool HasMeningitis { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has seizure activity.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has seizure activity; otherwise, <c>false</c>.
        /// </value>
        public bool HasSeizureActivity { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has head injury.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has head injury; otherwise, <c>false</c>.
        /// </value>
        public bool HasHeadInjury { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has impaired vision.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has impaired vision; otherwise, <c>false</c>.
        /// </value>
        public bool HasImpairedVision { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has developmental delays.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has developmental delays; otherwise, <c>false</c>.
        /// </value>
        public bool HasDevelopmentalDelays { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has regular ear infections.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has regular ear infections; otherwise, <c>false</c>.
        /// </value>
        public bool HasRegularEarInfections { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has other diagnosis.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has other diagnosis; otherwise, <c>false</c>.
        /// </value>
        public bool HasOtherDiagnosis { get; set; }
        /// <summary>
        /// Gets or sets the other diagnosis text.
        /// </summary>
        /// <value>
        /// The other diagnosis text.
        /// </value>
        public string OtherDiagnosisText { get; set; }
        /// <summary>
        /// Gets or sets the autism concerns.
        /// </summary>
        /// <value>
        /// The autism concerns.
        /// </value>
        public bool? AutismConcerns { get; set; }
        /// <summary>
        /// Gets or sets the illnesses or health concerns.
        /// </summary>
        /// <value>
        /// The illnesses or health concerns.
        /// </value>
        public string IllnessesOrHealthConcerns { get; set; }
        /// <summary>
        /// Gets or sets the had hearing test.
        /// </summary>
        /// <value>
        /// The had hearing test.
        /// </value>
        public bool? HadHearingTest { get; set; }
        /// <summary>
        /// Gets or sets the hearing test when results.
        /// </summary>
        /// <value>
        /// The hearing test when results.
        /// </value>
        public string HearingTestWhenResults { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [service_ daycare].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [service_ daycare]; otherwise, <c>false</c>.
        /// </value>
        public bool Service_Daycare { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [service_ therapists].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [service_ therapists]; otherwise, <c>false</c>.
        /// </value>
        public bool Service_Therapists { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [service_ agencies].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [service_ agencies]; otherwise, <c>false</c>.
        /// </value>
        public bool Service_Agencies { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [service_ early language].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [service_ early language]; otherwise, <c>false</c>.
        /// </value>
        public bool Service_EarlyLanguage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [service_ another hospital].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [service_ another hospital]; otherwise, <c>false</c>.
        /// </value>
        public bool Service_AnotherHospital { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [service_ viva].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [service_ viva]; otherwise, <c>false</c>.
        /// </value>
        public bool Service_VIVA { get; set; }
        /// <summary>
        /// Gets or sets the service names.
        /// </summary>
        /// <value>
        /// The service names.
        /// </value>
        public string ServiceNames { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ hearing].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ hearing]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_Hearing { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ chewing swallowing].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ chewing swallowing]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_ChewingSwallowing { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ toilet training].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ toilet training]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_ToiletTraining { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ drooling].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ drooling]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_Drooling { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ high activity].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ high activity]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_HighActivity { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ low activity].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ low activity]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_LowActivity { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ shyness].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ shyness]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_Shyness { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ socializing].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ socializing]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_Socializing { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ short attention span].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ short attention span]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_ShortAttentionSpan { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ temper tantrums].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ temper tantrums]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_TemperTantrums { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [concern_ balance coordination].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [concern_ balance coordination]; otherwise, <c>false</c>.
        /// </value>
        public bool Concern_BalanceCoordination { get; set; }
        /// <summary>
        /// Gets or sets the age started sitting.
        /// </summary>
        /// <value>
        /// The age started sitting.
        /// </value>
        public string AgeStartedSitting { get; set; }
        /// <summary>
        /// Gets or sets the age started walking.
        /// </summary>
        /// <value>
        /// The age started walking.
        /// </value>
        public string AgeStartedWalking { get; set; }
        /// <summary>
        /// Gets or sets the babble as infant.
        /// </summary>
        /// <value>
        /// The babble as infant.
        /// </value>
        public bool? BabbleAsInfant { get; set; }
        /// <summary>
        /// Gets or sets the word count range.
        /// </summary>
        /// <value>
        /// The word count range.
        /// </value>
        public string WordCountRange { get; set; }
        /// <summary>
        /// Gets or sets the sentence example a.
        /// </summary>
        /// <value>
        /// The sentence example a.
        /// </value>
        public string SentenceExampleA { get; set; }
        /// <summary>
        /// Gets or sets the sentence example b.
        /// </summary>
        /// <value>
        /// The sentence example b.
        /// </value>
        public string SentenceExampleB { get; set; }
        /// <summary>
        /// Gets or sets the sentence example c.
        /// </summary>
        /// <value>
        /// The sentence example c.
        /// </value>
        public string SentenceExampleC { get; set; }
        /// <summary>
        /// Gets or sets the speech language concerns.
        /// </summary>
        /// <value>
        /// The speech language concerns.
        /// </value>
        public string SpeechLanguageConcerns { get; set; }
        /// <summary>
        /// Gets or sets the questions for SLP.
        /// </summary>
        /// <value>
        /// The questions for SLP.
        /// </value>
        public string QuestionsForSLP { get; set; }
        /// <summary>
        /// Gets or sets the child strength1.
        /// </summary>
        /// <value>
        /// The child strength1.
        /// </value>
        public string ChildStrength1 { get; set; }
        /// <summary>
        /// Gets or sets the child strength2.
        /// </summary>
        /// <value>
        /// The child strength2.
        /// </value>
        public string ChildStrength2 { get; set; }
        /// <summary>
        /// Gets or sets the therapy goal1.
        /// </summary>
        /// <value>
        /// The therapy goal1.
        /// </value>
        public string TherapyGoal1 { get; set; }
        /// <summary>
        /// Gets or sets the therapy goal2.
        /// </summary>
        /// <value>
        /// The therapy goal2.
        /// </value>
        public string TherapyGoal2 { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has no difficulties statement.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has no difficulties statement; otherwise, <c>false</c>.
        /// </value>
        public bool NoDifficultiesStatement { get; set; }
        /// <summary>
        /// Gets or sets the signature.
        /// </summary>
        /// <value>
        /// The signature.
        /// </value>
        public string Signature { get; set; }
        /// <summary>
        /// Gets or sets the signature date.
        /// </summary>
        /// <value>
        /// The signature date.
        /// </value>
        public string SignatureDate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BilingualSpeechQuestionnaire"/> is locked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if locked; otherwise, <c>false</c>.
        /// </value>
        public bool Locked { get; set; }
        /// <summary>
        /// Gets or sets the locked by.
        /// </summary>
        /// <value>
        /// The locked by.
        /// </value>
        public int LockedBy { get; set; }

        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        public virtual Document Document { get; set; }
    }
}
