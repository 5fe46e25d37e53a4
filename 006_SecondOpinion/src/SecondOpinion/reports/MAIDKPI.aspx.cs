/*
 * Builds a downloadable Excel workbook of MAID key performance data for the sites the signed-in
 * user may access. The page checks roles on load and again when the generate button is clicked.
 * The click path parses the date inputs, resolves site IDs, left-joins patients to their MAID
 * intake forms, flattens each pair into a MAIDKPIPatientList row, and tallies those rows into
 * MAIDKPISummary blocks. The rows become a DataTable through reflection and form the first
 * worksheet; the summaries form a second sheet in the same package, which is streamed as an
 * attachment. Summaries read row properties by name, so renaming a row property breaks any summary
 * that looks it up.
 */
using SecondOpinion.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OfficeOpenXml;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace SecondOpinion.reports
{
    public partial class MAIDKPI : SOBasePage
    {
        /// <summary>
        /// The authentication check runs before IsAllowed, which then decides which panel shows and
        /// whether the generate button is enabled; the value IsAllowed returns is ignored here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();

            IsAllowed();
        }

        /// <summary>
        /// Rechecks the role rule on the postback itself, so the export does not rest only on the
        /// button having been rendered enabled.
        /// </summary>
        protected void btnGenerate_Click(object sender, EventArgs e)
        {

            if (IsAllowed())
            {
                this.ExportNBSANEFormToExcelAndStreamToUser();
            }
        }

        /// <summary>
        /// Puts the page into the denied state first and switches to the allowed state only when
        /// the role test passes. A user who fails the test, or a null CurrentUser, therefore ends
        /// with the button disabled and the NotAllowed panel showing. The same decision is returned
        /// to the caller.
        /// </summary>
        private bool IsAllowed()
        {
            btnGenerate.Enabled = false;
            NotAllowed.Visible = true;
            Allowed.Visible = false;

            // Grants serviceadmin or supersiteadmin outright, and siteuser only when
            // CoordinatorAttr is true. The coordinator flag sits inside its own parentheses with
            // siteuser, so it is not required of the two admin roles. The null check
            // short-circuits before Roles is read.
            if (CurrentUser != null
             && (CurrentUser.Roles.Contains("serviceadmin")
                 || CurrentUser.Roles.Contains("supersiteadmin")
               || (CurrentUser.Roles.Contains("siteuser")
               && CurrentUser.CoordinatorAttr == true)))
            {
                NotAllowed.Visible = false;
                Allowed.Visible = true;
                btnGenerate.Enabled = true;
                return true;

            }

            return false;
        }
        /// <summary>
        /// One flattened export row: patient fields copied from Patient and MAID fields copied from
        /// an optional MAIDIntakeForm, mostly as display strings. Public properties become
        /// spreadsheet columns through ToDataTable, with DisplayName giving the header text, and
        /// summaries read the same properties by name through GetStringValue. Several columns have
        /// no setter and are computed on each read from other properties.
        /// </summary>
        public class MAIDKPIPatientList
        {
            /// <summary>
            /// Plain pair with settable properties, used as the projection target of the join
            /// query; pairs are materialized before MAIDKPIPatientList rows are built from them.
            /// </summary>
            public class PatientJoinedWithMAIDForm
            {

                Patient patient;
                public Patient Patient
                {
                    get { return patient; }
                    set { patient = value; }
                }

                MAIDIntakeForm maidForm;
                public MAIDIntakeForm MAIDForm
                {
                    get { return maidForm; }
                    set { maidForm = value; }
                }
            }


            /// <summary>
            /// Leaves every field at its default; the join code uses the two-argument constructor
            /// instead.
            /// </summary>
            public MAIDKPIPatientList()
            {

            }
            /// <summary>
            /// Copies patient fields unconditionally, so patient must not be null, while every MAID
            /// field tests maidForm for null and falls back to an empty string. A patient with no
            /// intake form therefore still yields a row, with blank MAID columns. Form dates pass
            /// through GetDateAsFormattedString, which turns DateTime.MinValue into blank.
            /// </summary>
            public MAIDKPIPatientList(Patient patient, MAIDIntakeForm maidForm)
            {
                // SiteId is kept so GetPatientAndMAIDData can later fill Site with the breadcrumb;
                // patient.Site must not be null here.
                SiteId = patient.Site.SiteID;
                FirstName = patient.FirstName;
                LastName = patient.LastName;
                VisibleId = patient.VisibleID;
                CreateDate = patient.CreatedDt;
                MedicareNumber = patient.InsuranceMemberID;
                DateOfBirth = patient.DateOfBirth;
                
                Gender = patient.Gender;
                MAIDRequestOutcome = maidForm == null ? "" : maidForm.MAIDRequestOutcome;
                UnderlyingMedicalCondition = maidForm == null ? "" : maidForm.UnderlyingMedicalCondition;
                ProcedureLocation = maidForm == null ? "" : maidForm.ProcedureLocation;
                // Form booleans become "Yes" or "No", the exact strings the tissue donation,
                // waiver and foreseeability summaries compare against.
                TissueDonation = maidForm == null ? "" : ((maidForm.TissueDonationYes) ? "Yes" : "No");
                DateOfReferral = maidForm == null ? "" : this.GetDateAsFormattedString(maidForm.DateOfReferral);
                DateOfFirstContact = maidForm == null ? "" : this.GetDateAsFormattedString(maidForm.DateOfFirstContact);
                PatientNatDeathReasonablyForeseeableYes = maidForm == null ? "" : ((maidForm.PatientNatDeathReasonablyForeseeableYes) ? "Yes" : "No");
                PatientNatDeathReasonablyForeseeableNo = maidForm == null ? "" : ((maidForm.PatientNatDeathReasonablyForeseeableNo) ? "Yes" : "No");
                // Takes the first assessment date when the first assessor is flagged as provider,
                // otherwise the second assessment date when the second assessor is, otherwise
                // blank. If both are flagged, the first one wins.
                MAIDProviderAssessmentDate = maidForm == null ? "" : ((maidForm.FirstAssessorIsProvider)
                                                                        ? this.GetDateAsFormattedString(maidForm.FirstAssessmentDate)
                                                                        : maidForm.SecondAssessorIsProvider ? this.GetDateAsFormattedString(maidForm.SecondAssessmentDate) : "");
                DateOfDeath = maidForm == null ? "" : this.GetDateAsFormattedString(maidForm.DateOfDeath);
                // Each assessor column is the name plus a role suffix from GetAssessorNameAndType;
                // a blank name stays blank whatever its flags.
                FirstAssessor = maidForm == null ? "" : this.GetAssessorNameAndType(maidForm.FirstAssessor, maidForm.FirstAssessorIsAssessor, maidForm.FirstAssessorIsProvider);
                SecondAssessor = maidForm == null ? "" : this.GetAssessorNameAndType(maidForm.SecondAssessor, maidForm.SecondAssessorIsAssessor, maidForm.SecondAssessorIsProvider);
                // Diagnosis is the Summary of the referral on the form's Document, and is blank
                // when there is no form or that referral is null.
                Diagnosis = maidForm == null ? "" : maidForm.Document.Referral == null ? "" : maidForm.Document.Referral.Summary;
                WaiverOfFinalConsent = maidForm == null ? "" : ((maidForm.FinalConsentWaiverYes) ? "Yes" : "No");
                DateOfPatientRequestForm = maidForm == null ? "" : this.GetDateAsFormattedString(maidForm.DateOfPatientRequestForm);
                // Mirrors the provider date but keys on the assessor flags: the first assessment
                // date if the first assessor is an assessor, else the second assessment date if
                // the second is, else blank.
                MAIDAssessorAssessmentDate = maidForm == null ? "" : ((maidForm.FirstAssessorIsAssessor)
                                                                        ? this.GetDateAsFormattedString(maidForm.FirstAssessmentDate)
                                                                        : maidForm.SecondAssessorIsAssessor ? this.GetDateAsFormattedString(maidForm.SecondAssessmentDate) : "");
            }

            /// <summary>
            /// Appends a role label to a non-blank name by encoding the flags as a two-bit number,
            /// assessor as 2 and provider as 1. A null or empty name returns an empty string
            /// whatever the flags.
            /// </summary>
            public string GetAssessorNameAndType(string name, bool isAssessor, bool isProvider)
            {
                string retVal = "";
                if (!string.IsNullOrEmpty(name))
                {
                    retVal = name;
                     // Example: isAssessor true and isProvider false give 2 + 0 = 2 and the suffix
                     // " (Assessor)"; neither flag gives 0 and " (Not selected)". Both flags give
                     // 3, which matches no case, so the name comes back with no suffix.
                     switch(((isAssessor ? 2 : 0) + (isProvider ? 1 : 0)))
                     {
                         case 0:
                             retVal += " (Not selected)";
                             break;

                         case 1:
                             retVal += " (Provider)";
                             break;

                         case 2:
                             retVal += " (Assessor)";
                             break;
                     }
                }
                return retVal;
            }
            /// <summary>
            /// DateTime.MinValue, the value of an unset non-nullable date, formats as blank; any
            /// other date is written with the shared dateFormat, the same pattern the Difference
            /// properties use to parse it back.
            /// </summary>
            public string GetDateAsFormattedString(DateTime dt)
            {
                if (dt == DateTime.MinValue)
                { return ""; }
                else
                { return dt.ToString(dateFormat); }
            }

            int siteId;
            /// <summary>
            /// internal rather than public, so ToDataTable, which reads only public instance
            /// properties, never turns it into a spreadsheet column.
            /// </summary>
            internal int SiteId
            {
                get { return siteId; }
                set { siteId = value; }
            }

            string site;
            /// <summary>
            /// Filled after construction with the site breadcrumb. It has no DisplayName, so its
            /// column header is the property name; it is also the sort key for the rows and the
            /// value the Site Patients summary matches on.
            /// </summary>
            public string Site
            {
                get { return site; }
                set { site = value; }
            }

            private string firstName;
            [DisplayName("First Name")]
            public string FirstName
            {
                get { return firstName; }
                set { firstName = value; }
            }

            private string lastName;
            [DisplayName("Last Name")]
            public string LastName
            {
                get { return lastName; }
                set { lastName = value; }
            }

            private string visibleId;
            /// <summary>
            /// No DisplayName attribute, so ToDataTable uses the property name as the column
            /// header.
            /// </summary>
            public string VisibleId
            {
                get { return visibleId; }
                set { visibleId = value; }
            }

            private string medicareNumber;
            [DisplayName("Medicare Number")]
            public string MedicareNumber
            {
                get { return medicareNumber; }
                set { medicareNumber = value; }
            }

            private DateTime createDate;
            /// <summary>
            /// Kept as DateTime, so the table column is typed DateTime and
            /// CreateExcelPackageFromDataTable writes it as dateFormat text, leaving a year-1 value
            /// blank.
            /// </summary>
            [DisplayName("Create Date")]
            public DateTime CreateDate
            {
                get { return createDate; }
                set { createDate = value; }
            }

            private DateTime dateOfBirth;
            /// <summary>
            /// Same DateTime handling as CreateDate in the sheet; it also drives PatientAge and
            /// PatientAgeRange.
            /// </summary>
            [DisplayName("Date of Birth")]
            public DateTime DateOfBirth
            {
                get { return dateOfBirth; }
                set { dateOfBirth = value; }
            }

            /// <summary>
            /// Whole years between DateOfBirth and the local current date, reduced by one when this
            /// year's birthday has not yet come. Example: born on day 20 of month 6 and checked on
            /// day 10 of month 6 forty years later gives 40 - 1 = 39. An unset DateOfBirth has year
            /// 1 and so gives a very large age, which GetAgeRange places in "76+".
            /// </summary>
            private int GetAgeFromDateOfBirth()
            {
                try
                {
                    DateTime today = DateTime.Now;
                    int age = today.Year - this.DateOfBirth.Year;
                    if (today.Month < this.DateOfBirth.Month || (today.Month == this.DateOfBirth.Month && today.Day < this.DateOfBirth.Day))
                        age--;
                    return age;
                }
                catch (Exception) { }
                // Reached only if the calculation above throws; -1 then falls into the lowest age
                // label.
                return -1;
            }

            /// <summary>
            /// Buckets PatientAge into inclusive ranges 18-35, 36-55, 56-75 and 76 upward. Anything
            /// below 18, including -1, gets the final "0 &lt; 17" label, which has no matching
            /// option in the age summary and so is not counted there. Example: 36 gives "36 - 55"
            /// and 17 gives "0 &lt; 17".
            /// </summary>
            private string GetAgeRange()
            {
                int age = this.PatientAge;
                if (age >= 18 && age <= 35)
                    return "18 - 35";
                else if (age >= 36 && age <= 55)
                    return "36 - 55";
                else if (age >= 56 && age <= 75)
                    return "56 - 75";
                else if (age >= 76)
                    return "76+";
                else
                    return "0 < 17";
            }


            /// <summary>
            /// Read-only and recomputed on every read; ToDataTable still picks it up and writes it
            /// as an int column.
            /// </summary>
            [DisplayName("Patient Age")]
            public int PatientAge
            {
                get
                {
                    return GetAgeFromDateOfBirth();
                }
            }

            /// <summary>
            /// String column that the Age Range summary matches against its fixed option values.
            /// </summary>
            [DisplayName("Patient Age Range")]
            public string PatientAgeRange
            {
                get
                {
                    return GetAgeRange();
                }
            }


            private string gender;
            [DisplayName("Gender")]
            public string Gender
            {
                get { return gender; }
                set { gender = value; }
            }

            private string diagnosis;
            [DisplayName("Diagnosis")]
            public string Diagnosis
            {
                get { return diagnosis; }
                set { diagnosis = value; }
            }

            private string waiver;
            [DisplayName("Waiver of Final Consent")]
            public string WaiverOfFinalConsent
            {
                get { return waiver; }
                set { waiver = value; }
            }

            private string maidRequestOutcome;
            [DisplayName("Outcome of the MAID ")]
            public string MAIDRequestOutcome
            {
                get { return maidRequestOutcome; }
                set { maidRequestOutcome = value; }
            }

            private string underlyingMedicalCondition;
            [DisplayName("Underlying medical condition")]
            public string UnderlyingMedicalCondition
            {
                get { return underlyingMedicalCondition; }
                set { underlyingMedicalCondition = value; }
            }

            private string procedureLocation;
            [DisplayName("Location of precedure")]
            public string ProcedureLocation
            {
                get { return procedureLocation; }
                set { procedureLocation = value; }
            }

            private string tissueDonation;
            [DisplayName("NB Tissue and Organ donation referral sent ")]
            public string TissueDonation
            {
                get { return tissueDonation; }
                set { tissueDonation = value; }
            }

            private string dateOfReferral;
            [DisplayName("Date Of Referral")]
            public string DateOfReferral
            {
                get { return dateOfReferral; }
                set { dateOfReferral = value; }
            }

            private string dateOfFirstContact;
            [DisplayName("Date Of First Contact")]
            public string DateOfFirstContact
            {
                get { return dateOfFirstContact; }
                set { dateOfFirstContact = value; }
            }

            /// <summary>
            /// Difference in days computed as referral minus first contact, so when contact comes
            /// after referral the result is negative. Both strings are parsed back with dateFormat
            /// and the invariant culture; if either is blank or fails to parse, the property
            /// returns an empty string, which the averaging code skips.
            /// </summary>
            [DisplayName("Date Of Referral - Date Of First Contact")]
            public string DateDifference
            {
                get {
                    string retVal = "";
                    try
                    {
                        DateTime dateOfReferralAsDateTime;
                        DateTime dateOfFirstContactAsDateTime;
                        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;

                        bool referralDateConvertedToValidDateTime = 
                            DateTime.TryParseExact(this.DateOfReferral, dateFormat, culture, System.Globalization.DateTimeStyles.None, out dateOfReferralAsDateTime);

                         bool contactDateConvertedToValidDateTime = 
                            DateTime.TryParseExact(this.DateOfFirstContact, dateFormat, culture, System.Globalization.DateTimeStyles.None, out dateOfFirstContactAsDateTime);

                         if(referralDateConvertedToValidDateTime && contactDateConvertedToValidDateTime)
                         {
                             // Example: referral on day 1 and first contact on day 4 of the same
                             // month give 1 - 4 = -3. TimeSpan.Days keeps whole days only, and
                             // these parsed values carry no time of day.
                             int differenceOfDates = (dateOfReferralAsDateTime - dateOfFirstContactAsDateTime).Days;
                             retVal = differenceOfDates.ToString();
                         }
                    }
                    catch (Exception)
                    { }
                    return retVal;
                }
            }

            /// <summary>
            /// Holds "Yes" or "No" from the form's checkbox, or blank with no form; the turnaround
            /// averages select rows by comparing this string to "Yes".
            /// </summary>
            private string patientNatDeathReasonablyForeseeableYes;
            [DisplayName("Reasonably foreseeable")]
            public string PatientNatDeathReasonablyForeseeableYes
            {
                get { return patientNatDeathReasonablyForeseeableYes; }
                set { patientNatDeathReasonablyForeseeableYes = value; }
            }

            /// <summary>
            /// A separate flag from the Yes column, copied from its own boolean on the form, so a
            /// row can read Yes in both, No in both, or one of each.
            /// </summary>
            private string patientNatDeathReasonablyForeseeableNo;
            [DisplayName("Non-Reasonably foreseeable")]
            public string PatientNatDeathReasonablyForeseeableNo
            {
                get { return patientNatDeathReasonablyForeseeableNo; }
                set { patientNatDeathReasonablyForeseeableNo = value; }
            }

            private string dateOfPatientRequestForm;
            [DisplayName("Date of Patient Request Form")]
            public string DateOfPatientRequestForm
            {
                get { return dateOfPatientRequestForm; }
                set { dateOfPatientRequestForm = value; }
            }

            private string firstAssessor;
            [DisplayName("First Assessor")]
            public string FirstAssessor
            {
                get { return firstAssessor; }
                set { firstAssessor = value; }
            }

            private string secondAssessor;
            [DisplayName("Second Assessor")]
            public string SecondAssessor
            {
                get { return secondAssessor; }
                set { secondAssessor = value; }
            }

            /// <summary>
            /// Formatted date chosen in the constructor from whichever assessor is flagged as
            /// provider, or blank.
            /// </summary>
            private string maidProviderAssessmentDate;
            [DisplayName("MAID Provider Assessment Date")]
            public string MAIDProviderAssessmentDate
            {
                get { return maidProviderAssessmentDate; }
                set { maidProviderAssessmentDate = value; }
            }

            /// <summary>
            /// Referral date minus provider assessment date in whole days, blank when either side
            /// is missing or unparsable; parsing is the same as in DateDifference.
            /// </summary>
            [DisplayName("Date Of Referral - MAID Provider Assessment Date")]
            public string MAIDProviderAssessmentDateDifference
            {
                get
                {
                    string retVal = "";
                    try
                    {
                        DateTime dateOfReferralAsDateTime;
                        DateTime maidProviderAssessmentDateAsDateTime;
                        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;

                        bool referralDateConvertedToValidDateTime =
                            DateTime.TryParseExact(this.DateOfReferral, dateFormat, culture, System.Globalization.DateTimeStyles.None, out dateOfReferralAsDateTime);

                        bool maidAssessmentDateConvertedToValidDateTime =
                           DateTime.TryParseExact(this.MAIDProviderAssessmentDate, dateFormat, culture, System.Globalization.DateTimeStyles.None, out maidProviderAssessmentDateAsDateTime);

                        if (referralDateConvertedToValidDateTime && maidAssessmentDateConvertedToValidDateTime)
                        {
                            // Example: referral on day 2 and provider assessment on day 12 of the
                            // same month give -10, which the summary negates to 10 elapsed days.
                            int differenceOfDates = (dateOfReferralAsDateTime - maidProviderAssessmentDateAsDateTime).Days;
                            retVal = differenceOfDates.ToString();
                        }
                    }
                    catch (Exception)
                    { }
                    return retVal;
                }
            }

            private string maidAssessorAssessmentDate;
            [DisplayName("MAID Assessor Assessment Date")]
            public string MAIDAssessorAssessmentDate
            {
                get { return maidAssessorAssessmentDate; }
                set { maidAssessorAssessmentDate = value; }
            }

            /// <summary>
            /// Same calculation as the provider difference, using the assessor assessment date
            /// chosen in the constructor.
            /// </summary>
            [DisplayName("Date Of Referral - MAID Assessor Assessment Date")]
            public string MAIDAssessorAssessmentDateDifference
            {
                get
                {
                    string retVal = "";
                    try
                    {
                        DateTime dateOfReferralAsDateTime;
                        DateTime maidAssessorAssessmentDateAsDateTime;
                        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;

                        bool referralDateConvertedToValidDateTime =
                            DateTime.TryParseExact(this.DateOfReferral, dateFormat, culture, System.Globalization.DateTimeStyles.None, out dateOfReferralAsDateTime);

                        bool maidAssessmentDateConvertedToValidDateTime =
                           DateTime.TryParseExact(this.MAIDAssessorAssessmentDate, dateFormat, culture, System.Globalization.DateTimeStyles.None, out maidAssessorAssessmentDateAsDateTime);

                        if (referralDateConvertedToValidDateTime && maidAssessmentDateConvertedToValidDateTime)
                        {
                            int differenceOfDates = (dateOfReferralAsDateTime - maidAssessorAssessmentDateAsDateTime).Days;
                            retVal = differenceOfDates.ToString();
                        }
                    }
                    catch (Exception)
                    { }
                    return retVal;
                }
            }

            private string dateOfDeath;
            [DisplayName("Date Of Death")]
            public string DateOfDeath
            {
                get { return dateOfDeath; }
                set { dateOfDeath = value; }
            }

            /// <summary>
            /// One pattern shared by form date formatting, the Difference parsing, the date range
            /// parsing and the export stamps, so changing it changes all of them together. As a
            /// public static field, a change applies to every request in the process.
            /// </summary>
            public static string dateFormat = "MM/dd/yyyy";

        }

        /// <summary>
        /// Date filter built from the two text inputs, with a validity flag for each end so the
        /// query applies only the bounds that parsed.
        /// </summary>
        public class DateRange
        {
            DateTime start;
            DateTime end;
            bool isValidStart;
            bool isValidEnd;
            public DateTime Start
            {
                get { return start; }
                set { start = value; }
            }

            public DateTime End
            {
                get { return end; }
                set { end = value; }
            }

            public bool IsValidStart
            {
                get { return isValidStart; }
                set { isValidStart = value; }
            }

            public bool IsValidEnd
            {
                get { return isValidEnd; }
                set { isValidEnd = value; }
            }

            /// <summary>
            /// Packs the flags into 0-3: a valid start adds 2 and a valid end adds 1. Example: only
            /// an end date gives 0 + 1 = 1; both dates give 2 + 1 = 3. GetPatientAndMAIDData
            /// switches on this value.
            /// </summary>
            public int DateValidityBitmask
            {
                get
                {
                    return (this.IsValidStart ? (1 << 1) : 0) 
                              + (this.IsValidEnd ? (1 << 0) : 0);
                }
            }


            public DateRange()
            {
            }

            /// <summary>
            /// Parses each input exactly with dateFormat and the invariant culture, so any other
            /// layout, a blank or a null counts as not given. On failure TryParseExact leaves
            /// DateTime.MinValue, which is still stored in Start or End but ignored because the
            /// matching flag is false.
            /// </summary>
            public DateRange(string dateRangeStartAsString, string dateRangeEndAsString)
            {
                DateTime fromDateTime;
                DateTime toDateTime;
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;

                bool parsedFromDate = DateTime.TryParseExact(dateRangeStartAsString, MAIDKPIPatientList.dateFormat, culture, System.Globalization.DateTimeStyles.None, out fromDateTime);
                bool parsedToDate = DateTime.TryParseExact(dateRangeEndAsString, MAIDKPIPatientList.dateFormat, culture, System.Globalization.DateTimeStyles.None, out toDateTime);

                // make the date range ending the end of date given by the customer
                if (parsedToDate)
                {
                    // Example: an end date parsed as midnight of a day becomes 23:59:59.999 of
                    // that same day, so patients created at any time on the end day pass the <=
                    // End test.
                    toDateTime = toDateTime.AddDays(1).AddMilliseconds(-1); 
                }

                this.IsValidStart = parsedFromDate;
                this.IsValidEnd = parsedToDate;

                this.Start = fromDateTime;
                this.End = toDateTime;
            }
        }

        /// <summary>
        /// Turns every Category row with the given Name into a FieldCount option whose Value is
        /// that row's Value, in the order the query returns them. An unknown category name gives an
        /// empty list, and the summary then prints its title with no option rows.
        /// </summary>
        private List<MAIDKPISummary.Option> GetCategoryValuesAsOptions(UnitOfWorkScope unitOfWork, string categoryName)
        {
            // Projecting only Value keeps the database query to that one column before the options
            // are built in memory.
            var values = unitOfWork.DbContext.Categories.Where(x => x.Name == categoryName).Select(x => new { Value = x.Value }).ToList();
            return values.Select(x => new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = x.Value}).ToList();
        }
        /// <summary>
        /// Builds the empty summary definitions: each has a title, the name of the
        /// MAIDKPIPatientList property it reads, and options with Count at zero.
        /// GetPatientAndMAIDDataSummary fills the counts afterwards. FieldCount option values must
        /// equal the row strings exactly, since matching is string equality.
        /// </summary>
        private List<MAIDKPISummary> GeneratePatientAndMAIDDataSummaryOptions(UnitOfWorkScope unitOfWork, Dictionary<int, Site> siteMap)
        {
            List<MAIDKPISummary> results = new List<MAIDKPISummary>();

            


            // Fixed labels identical to the strings GetAgeRange returns; there is no option for "0
            // < 17", so patients under 18 are left out of this tally.
            MAIDKPISummary ageRangeFrequencies = new MAIDKPISummary("Age Range", "PatientAgeRange");
            ageRangeFrequencies.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = "18 - 35" });
            ageRangeFrequencies.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = "36 - 55" });
            ageRangeFrequencies.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = "56 - 75" });
            ageRangeFrequencies.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = "76+" });

            MAIDKPISummary maidRequestOutcomeFrequencies = new MAIDKPISummary("Outcome of the MAID request", "MAIDRequestOutcome");
            // Outcome, condition and location options come from Category rows, so a row value with
            // no matching category is not counted under any option.
            maidRequestOutcomeFrequencies.Options = this.GetCategoryValuesAsOptions(unitOfWork, "MAIDRequestOutcome");

            MAIDKPISummary maidUnderlyingMedicalConditionFrequencies = new MAIDKPISummary("Underlying medical condition", "UnderlyingMedicalCondition");
            maidUnderlyingMedicalConditionFrequencies.Options = this.GetCategoryValuesAsOptions(unitOfWork, "MAIDUnderlyingMedicalCondition");

            MAIDKPISummary maidProcedureLocationFrequencies = new MAIDKPISummary("The location of the procedure", "ProcedureLocation");
            maidProcedureLocationFrequencies.Options = this.GetCategoryValuesAsOptions(unitOfWork, "MAIDProcedureLocation");


            // Yes and No match the strings the row constructor writes; rows with no form have a
            // blank value and count toward neither.
            MAIDKPISummary tissueDonationFrequencies = new MAIDKPISummary("NB Tissue and Organ donation referral sent", "TissueDonation");
            tissueDonationFrequencies.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = "Yes" });
            tissueDonationFrequencies.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = "No" });

            // Average option over DateDifference with no conditions, so every row with a positive
            // elapsed value contributes.
            MAIDKPISummary DateDifference_MAIDTeam = new MAIDKPISummary("Turn around time(Days) MAID Team", "DateDifference");
            DateDifference_MAIDTeam.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.Average) { Value = "Average"});

            MAIDKPISummary DateDifference_MAIDProvider = new MAIDKPISummary("Turn around time(Days) MAID Provider", "MAIDProviderAssessmentDateDifference");
            // Restricts this average to rows whose PatientNatDeathReasonablyForeseeableYes reads
            // "Yes"; the next list does the same on the No column, so each turnaround is reported
            // split by foreseeability.
            var MAIDProviderReasonablyForeseeable_AverageConditions = new List<MAIDKPISummary.Option.Condition>
            {
                new MAIDKPISummary.Option.Condition {FieldLookup = "PatientNatDeathReasonablyForeseeableYes", CompareValue="Yes"},
            };
            DateDifference_MAIDProvider.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.Average, MAIDProviderReasonablyForeseeable_AverageConditions) { Value = "Average for Reasonably Foreseeable Natural Death"});
            var MAIDProviderNonReasonablyForeseeable_AverageConditions = new List<MAIDKPISummary.Option.Condition>
            {
                new MAIDKPISummary.Option.Condition {FieldLookup = "PatientNatDeathReasonablyForeseeableNo", CompareValue="Yes"},
            };
            DateDifference_MAIDProvider.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.Average, MAIDProviderNonReasonablyForeseeable_AverageConditions) { Value = "Average for Non-Reasonably Foreseeable Natural Death" });

            MAIDKPISummary DateDifference_MAIDAssessor = new MAIDKPISummary("Turn around time(Days) MAID Assessor", "MAIDAssessorAssessmentDateDifference");

            var MAIDAssessorReasonablyForeseeable_AverageConditions = new List<MAIDKPISummary.Option.Condition>
            {
                new MAIDKPISummary.Option.Condition {FieldLookup = "PatientNatDeathReasonablyForeseeableYes", CompareValue="Yes"},
            };
            DateDifference_MAIDAssessor.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.Average, MAIDAssessorReasonablyForeseeable_AverageConditions) { Value = "Average for Reasonably Foreseeable Natural Death" });
            var MAIDAssessorNonReasonablyForeseeable_AverageConditions = new List<MAIDKPISummary.Option.Condition>
            {
                new MAIDKPISummary.Option.Condition {FieldLookup = "PatientNatDeathReasonablyForeseeableNo", CompareValue="Yes"},
            };
            DateDifference_MAIDAssessor.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.Average, MAIDAssessorNonReasonablyForeseeable_AverageConditions) { Value = "Average for Non-Reasonably Foreseeable Natural Death" });

            // One option per resolved site, labelled with the same breadcrumb that
            // GetPatientAndMAIDData writes into each row's Site, so the string comparison matches
            // rows to their site.
            MAIDKPISummary sitePatients = new MAIDKPISummary("Site Patients", "Site");
            foreach (Site site in siteMap.Values)
            {
                sitePatients.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount){Value = GetBreadcrumb(site.SiteID, siteMap)});
            }
            // Sorted alphabetically by breadcrumb text for display.
            sitePatients.Options = sitePatients.Options.OrderBy(x => x.Value).ToList();


            MAIDKPISummary genderFrequenciesOption = new MAIDKPISummary("Gender", "Gender");
            genderFrequenciesOption.Options = GetCategoryValuesAsOptions(unitOfWork,"Gender");

            MAIDKPISummary waiverOfFinalConsentcyFrequenciesOption = new MAIDKPISummary("Waiver of final consent", "WaiverOfFinalConsent");
            waiverOfFinalConsentcyFrequenciesOption.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = "Yes" });
            waiverOfFinalConsentcyFrequenciesOption.Options.Add(new MAIDKPISummary.Option(MAIDKPISummary.Option.Types.FieldCount) { Value = "No" });


            // The order added here is the order the summary sheet prints them, site counts first
            // and the three turnaround blocks last.
            results.Add(sitePatients);
            results.Add(ageRangeFrequencies);
            results.Add(genderFrequenciesOption);
            results.Add(waiverOfFinalConsentcyFrequenciesOption);
            results.Add(maidRequestOutcomeFrequencies);
            results.Add(maidUnderlyingMedicalConditionFrequencies);
            results.Add(maidProcedureLocationFrequencies);
            results.Add(tissueDonationFrequencies);
            results.Add(DateDifference_MAIDTeam);
            results.Add(DateDifference_MAIDProvider);
            results.Add(DateDifference_MAIDAssessor);

            return results;
        }

        /// <summary>
        /// Reads a named public property by reflection and casts it to string; a missing property
        /// gives null. Only string properties work here, since a non-string value such as
        /// PatientAge makes the cast throw InvalidCastException.
        /// </summary>
        private string GetStringValue(object obj, string propertyName)
        {
            PropertyInfo pi = obj.GetType().GetProperty(propertyName);
            return pi == null ? null : (string) pi.GetValue(obj, null);
        }
        /// <summary>
        /// Fills each option's Count in place and returns the same list it built. FieldCount
        /// options get the number of rows whose looked-up property equals the option Value; Average
        /// options get the mean elapsed days of the rows picked by their conditions.
        /// </summary>
        private List<MAIDKPISummary> GetPatientAndMAIDDataSummary(UnitOfWorkScope unitOfWork, List<MAIDKPIPatientList> resPMData, Dictionary<int,Site> siteMap)
        {
            // get cols we want to process, along with the condition to test for
            List<MAIDKPISummary> results = GeneratePatientAndMAIDDataSummaryOptions(unitOfWork, siteMap);

            foreach (MAIDKPISummary summary in results)
            {
                foreach (MAIDKPISummary.Option option in summary.Options)
                {
                    switch (option.SummaryType)
                    {
                        case MAIDKPISummary.Option.Types.Average:
                            {
                                int sum = 0;
                                int count = 0;
                                // Starts from all rows, so an option with no conditions averages
                                // over everything.
                                List<MAIDKPIPatientList> applicableRows = resPMData;
                                // work with sub-set of rows specified by the conditions
                                if (option.AverageConditions != null)
                                {
                                    foreach (MAIDKPISummary.Option.Condition condition in option.AverageConditions)
                                    {
                                        // Each pass filters the full row list, comparing the
                                        // condition's property string to CompareValue with ordinal
                                        // equality. Example: FieldLookup
                                        // PatientNatDeathReasonablyForeseeableYes with
                                        // CompareValue "Yes" keeps only rows where that column is
                                        // "Yes".
                                        applicableRows = resPMData.Where(x => this.GetStringValue(x, condition.FieldLookup) == condition.CompareValue).ToList();
                                    }
                                }
                                foreach (MAIDKPIPatientList row in applicableRows)
                                {
                                    // The summary's own lookup names the difference property to
                                    // average, such as DateDifference.
                                    string columnValueAsStr = this.GetStringValue(row, summary.PatientListFieldLookup);
                                    if (!string.IsNullOrEmpty(columnValueAsStr))
                                    {
                                        int columnValue = 0;
                                        bool didConvert = int.TryParse(columnValueAsStr, out columnValue);
                                        // Each column is the referral date minus the later date, so
                                        // it is negated to give elapsed days. Only positive whole-day
                                        // elapsed values are used. Blank, unparsable, zero and
                                        // negative elapsed values are left out of both sum and count.
                                        // Example: 3, 4 and 6 give 13 / 3 = 4.33 after rounding.
                                        int elapsedDays = -columnValue;
                                        if (didConvert && elapsedDays > 0)
                                        {
                                            count++;
                                            sum += elapsedDays;
                                        }
                                    }
                                }

                                // Only positive values enter the sum, so a 0 left here means no
                                // row qualified.
                                double average = 0;
                                if (count > 0)
                                {
                                    average = (double)sum / (double)count;
                                    // Example: a sum of 10 over a count of 3 gives 3.333...,
                                    // stored as 3.33.
                                    average = Math.Round(average, 2);
                                }
                                option.Count = average;
                            }
                            break;

                        case MAIDKPISummary.Option.Types.FieldCount:
                            // Counts rows whose property string equals Value exactly. Rows with
                            // blank or unlisted values fall under no option, and a patient with
                            // several forms is counted once per row, so totals count rows rather
                            // than distinct patients.
                            option.Count = resPMData.Where(z => option.Value == this.GetStringValue(z, summary.PatientListFieldLookup)).Count();
                            break;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Loads one row per patient and intake form pair for the given sites, applying only the
        /// date bounds that parsed, then fills each row's Site breadcrumb and sorts by it. Patients
        /// are filtered on their CreatedDt, not on any form date.
        /// </summary>
        private List<MAIDKPIPatientList> GetPatientAndMAIDData(UnitOfWorkScope unitOfWork, DateRange dateRange, List<int> siteIdList, Dictionary<int, Site> siteMap)
        {
            List<MAIDKPIPatientList> results = null;
            // Case 0 applies no date bound, 1 only End, 2 only Start and 3 both; the four queries
            // differ only in their Where clause.
            switch (dateRange.DateValidityBitmask)
            {
                // no dates given
                case 0:
                    // GroupJoin followed by SelectMany over DefaultIfEmpty is a left outer join: a
                    // patient with no forms yields one pair with a null MAIDForm, and a patient
                    // with two forms yields two rows.
                    var qry = unitOfWork.DbContext.Patients
                                .GroupJoin(unitOfWork.DbContext.MAIDIntakeForms,
                                    d => d.PatientID,
                                    z => z.Document.Patient.PatientID,
                                    (d, maidForms) => new { d, maidForms })
                                .Where(h => siteIdList.Contains(h.d.Site.SiteID))
                                .SelectMany(h => h.maidForms.DefaultIfEmpty(),
                                    (f, maidForm) => new MAIDKPIPatientList.PatientJoinedWithMAIDForm
                                    {
                                        Patient = f.d,
                                        MAIDForm = maidForm

                                    }).ToList().Select(data => new MAIDKPIPatientList(data.Patient, data.MAIDForm)).ToList();
                    // The first ToList runs the query and materializes the pairs, so the
                    // constructor with parameters runs in memory rather than inside the database
                    // query.
                    results = qry;
                    break;

                // end date given
                case 1:
                    results = unitOfWork.DbContext.Patients
                                .GroupJoin(unitOfWork.DbContext.MAIDIntakeForms,
                                    d => d.PatientID,
                                    z => z.Document.Patient.PatientID,
                                    (d, maidForms) => new { d, maidForms })
                                .Where(h => h.d.CreatedDt <= dateRange.End && siteIdList.Contains(h.d.Site.SiteID))
                                .SelectMany(h => h.maidForms.DefaultIfEmpty(),
                                    (f, maidForm) => new MAIDKPIPatientList.PatientJoinedWithMAIDForm
                                    {
                                        Patient = f.d,
                                        MAIDForm = maidForm

                                    }).ToList().Select(data => new MAIDKPIPatientList(data.Patient, data.MAIDForm)).ToList();
                    break;

                // start date given
                case 2:
                    // Start is midnight of the parsed day, so patients created on that day are
                    // included.
                    results = unitOfWork.DbContext.Patients
                                .GroupJoin(unitOfWork.DbContext.MAIDIntakeForms,
                                    d => d.PatientID,
                                    z => z.Document.Patient.PatientID,
                                    (d, maidForms) => new { d, maidForms })
                                .Where(h => h.d.CreatedDt >= dateRange.Start && siteIdList.Contains(h.d.Site.SiteID))
                                .SelectMany(h => h.maidForms.DefaultIfEmpty(),
                                    (f, maidForm) => new MAIDKPIPatientList.PatientJoinedWithMAIDForm
                                    {
                                        Patient = f.d,
                                        MAIDForm = maidForm

                                    }).ToList().Select(data => new MAIDKPIPatientList(data.Patient, data.MAIDForm)).ToList();

                    break;

                // both dates given
                case 3:
                    results = unitOfWork.DbContext.Patients
                            .GroupJoin(unitOfWork.DbContext.MAIDIntakeForms,
                               d => d.PatientID,
                               z => z.Document.Patient.PatientID,
                               (d, maidForms) => new { d, maidForms })
                            .Where(h => h.d.CreatedDt >= dateRange.Start && h.d.CreatedDt <= dateRange.End && siteIdList.Contains(h.d.Site.SiteID))
                            .SelectMany(h => h.maidForms.DefaultIfEmpty(),
                                (f, maidForm) => new MAIDKPIPatientList.PatientJoinedWithMAIDForm
                                {
                                    Patient = f.d,
                                    MAIDForm = maidForm

                                }).ToList().Select(data => new MAIDKPIPatientList(data.Patient, data.MAIDForm)).ToList();
                    break;
            }

            // Breadcrumbs are filled here because they need the in-memory siteMap; a row whose
            // SiteId is not in siteMap gets an empty string.
            foreach (var result in results)
            {
                result.Site = this.GetBreadcrumb(result.SiteId, siteMap);
            }
            // OrderBy is stable, so rows within one site keep the order the query returned them
            // in.
            results = results.OrderBy(x => x.Site).ToList();
            return results;
        }

        /// <summary>
        /// Builds a path from the top site down to the given site by walking ParentSite upward and
        /// prepending each name with a " -&gt; " separator, then trimming the leading separator.
        /// Example: site C under B under A builds " -&gt; A -&gt; B -&gt; C" and returns "A -&gt; B
        /// -&gt; C". An ID missing from siteMap returns an empty string.
        /// </summary>
        private string GetBreadcrumb(int siteId, Dictionary<int, Site> siteMap)
        {
            string breadcrumb = "";
            Site siteOfInterest;
            if (siteMap.TryGetValue(siteId, out siteOfInterest))
            {
                // The walk follows ParentSite objects rather than siteMap, so ancestors outside
                // the resolved sites still appear in the path.
                while (siteOfInterest != null)
                {
                    breadcrumb = " -> " + siteOfInterest.Name + breadcrumb;
                    siteOfInterest = siteOfInterest.ParentSite;
                }

                // Each TrimStart removes every leading copy of one character in turn: spaces, then
                // dashes, then '>', then spaces, which strips the first separator.
                breadcrumb = breadcrumb.TrimStart(' ').TrimStart('-').TrimStart('>').TrimStart(' ');
            }

            return breadcrumb;
        }

        /// <summary>
        /// Produces "start TO end" for the sheet headers and the file name, with slashes replaced
        /// by dashes so the dates can sit in a file name. A missing start reads EarliestAvailable
        /// and a missing end uses today's date.
        /// </summary>
        private string GetDateTimeRangeStamp(DateRange dateRange, string dateFormat)
        {
            string retVal = "";

            string start = "EarliestAvailable";
            string end = DateTime.Now.ToString(dateFormat).Replace("/", "-");

            if (dateRange.IsValidStart)
            {
                start = dateRange.Start.ToString(dateFormat).Replace("/", "-");
            }

            if (dateRange.IsValidEnd)
            {
                // End carries 23:59:59.999 of the chosen day, but the date-only format prints just
                // that day.
                end = dateRange.End.ToString(dateFormat).Replace("/", "-");
            }

            retVal = start + " TO " + end;
            return retVal;
        }

        /// <summary>
        /// Comma-separated site names in alphabetical order, used as the second header line; these
        /// are plain names, not breadcrumbs.
        /// </summary>
        private string GetCSVSiteNames(UnitOfWorkScope unitOfWork, Dictionary<int, Site> siteMap)
        {
            string retVal = "";

            List<string> sites = siteMap.Values.Select(x=>x.Name).Select(x=>x).OrderBy(x=>x).ToList();
            retVal = string.Join(", ", sites);

            return retVal;
        }
        /// <summary>
        /// Runs the whole export inside one unit of work: parse the date inputs, resolve and load
        /// the allowed sites, build rows, tally summaries, then write the rows sheet and append the
        /// summary sheet to the same package before streaming it. The summaries are computed from
        /// the same row list that is exported, so both sheets describe the same rows.
        /// </summary>
        private void ExportNBSANEFormToExcelAndStreamToUser()
        {

            using (var unitOfWork = new UnitOfWorkScope())
            {
                // Raw text from the two inputs; anything not in dateFormat is treated as not
                // given.
                DateRange dateRange = new DateRange(this.txtDateRangeStart.Value, this.txtDateRangeEnd.Value);
                string dateTimeRangeStamp = this.GetDateTimeRangeStamp(dateRange, MAIDKPIPatientList.dateFormat);

                // get sites
                List<int> siteIdList = this.GetSiteIdList(unitOfWork);
                // Map from site ID to Site for the resolved IDs, used for breadcrumbs, the Site
                // Patients options and the site-name header.
                Dictionary<int, Site> siteMap = unitOfWork.DbContext.Sites.Where(s => siteIdList.Contains(s.SiteID)).ToDictionary(s => s.SiteID);

                // get data
                List<MAIDKPIPatientList> patientAndMAIDData = this.GetPatientAndMAIDData(unitOfWork,dateRange, siteIdList, siteMap);

                // get summaries
                List<MAIDKPISummary> summaries = this.GetPatientAndMAIDDataSummary(unitOfWork, patientAndMAIDData, siteMap);
                

                // generate user friendly xlsx file
                List<string> headerStamps = new List<string>();
                headerStamps.Add(dateTimeRangeStamp);
                headerStamps.Add(this.GetCSVSiteNames(unitOfWork, siteMap));
                // No columns are excluded, so every public property of MAIDKPIPatientList becomes
                // a column.
                DataTable patientAndMAIDDataTable = ToDataTable<MAIDKPIPatientList>(patientAndMAIDData.ToList(), new List<string>());
                var excelPackage = CreateExcelPackageFromDataTable(patientAndMAIDDataTable, "MAID Patient Data", MAIDKPIPatientList.dateFormat, headerStamps);
                // Passing excelPackage adds the summary as a second worksheet after "MAID Patient
                // Data" instead of creating a new package.
                excelPackage = CreateExcelPackageFromMAIDKPISummary(summaries, "MAID Summary", MAIDKPIPatientList.dateFormat, headerStamps, excelPackage);
                // The file name embeds the range stamp, whose dates use dashes rather than
                // slashes.
                this.SendBytesToClientForDownload(excelPackage.GetAsByteArray(), "MAIDPatientData " + dateTimeRangeStamp + ".xlsx");
            }
        }

        #region GenericExcelHelpers

        /// <summary>
        /// Writes one worksheet in three columns: the header stamps merged across columns 1-3 at
        /// the top, a Title/Option/Count header row, then each summary's title in column 1 followed
        /// by one row per option with Value in column 2 and Count in column 3. A new package is
        /// created only when none is passed in.
        /// </summary>
        private static ExcelPackage CreateExcelPackageFromMAIDKPISummary(List<MAIDKPISummary> dataTable, string SheetName, string formatOfDateValues, List<string> headerStamps, ExcelPackage excelPackage = null)
        {
            if (excelPackage == null)
            {
                excelPackage = new ExcelPackage();
            }

            ExcelWorksheet ws = excelPackage.Workbook.Worksheets.Add(SheetName);

            // add file headers
            int rowIndex = 1;
            // One merged, centred, wrapped row per stamp starting at row 1; with two stamps they
            // fill rows 1 and 2 and rowIndex ends at 3.
            for (int col = 0; col < headerStamps.Count; col++)
            {
                var range = ws.Cells[rowIndex, 1, rowIndex, 3];
                range.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                range.Style.WrapText = true;
                range.Merge = true;
                range.Value = headerStamps[col];

                rowIndex++;
            }

            // Set after the first summary so the Title/Option/Count header is written once, in the
            // row just above the first title.
            bool hasHitAFirstLevelMAIDSummary = false;
            for (int col = 0; col < dataTable.Count; col++)
            {
                MAIDKPISummary maidKPISummary = dataTable[col];

                // update cell references for summary
                rowIndex++;
                // Each title takes the next row. Trace with two stamps: rowIndex goes from 3 to 4,
                // the first title lands in row 4 and the header in row 3; two options fill rows 5
                // and 6, and the next title lands in row 7.
                int title_RowIndex = rowIndex;
                var title = ws.Cells[title_RowIndex, 1];
                title.Value = maidKPISummary.Title;
                title.Style.Font.Bold = true;

                if (hasHitAFirstLevelMAIDSummary == false)
                {
                    hasHitAFirstLevelMAIDSummary = true; 
                    title = ws.Cells[title_RowIndex-1, 1];
                    title.Value = "Title";
                    title.Style.Font.Bold = true;

                    title = ws.Cells[title_RowIndex-1, 2];
                    title.Value = "Option";
                    title.Style.Font.Bold = true;

                    title = ws.Cells[title_RowIndex-1, 3];
                    title.Value = "Count";
                    title.Style.Font.Bold = true;
                }
                // write out a row for each option that was observed
                for (int row = 0; row < maidKPISummary.Options.Count; row++)
                {
                    // Count is a double, so FieldCount options show whole numbers and Average
                    // options show the rounded mean.
                    MAIDKPISummary.Option maidOption = maidKPISummary.Options[row];

                    rowIndex++;

                    ws.Cells[rowIndex, 2].Value = maidOption.Value;
                    ws.Cells[rowIndex, 3].Value = maidOption.Count;
                }
            }

            // autofit the cells to content
            ws.Cells.AutoFitColumns();

            return excelPackage;
        }

        /// <summary>
        /// Writes a DataTable as a sheet: header stamps merged across all table columns, the column
        /// names in bold on the next row, then one row per DataRow. Returns the package passed in,
        /// or a new one when none was.
        /// </summary>
        private static ExcelPackage CreateExcelPackageFromDataTable(DataTable dataTable, string SheetName, string formatOfDateValues, List<string> headerStamps, ExcelPackage excelPackage = null)
        {
            if (excelPackage == null)
            {
                excelPackage = new ExcelPackage();
            }

            ExcelWorksheet ws = excelPackage.Workbook.Worksheets.Add(SheetName);

            // add file headers
            int rowIndex = 1;
            for (int col = 0; col < headerStamps.Count; col++)
            {
                // Merging spans column 1 to the table's column count so each stamp is centred over
                // the data.
                var range = ws.Cells[rowIndex, 1, rowIndex, dataTable.Columns.Count];
                range.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                range.Style.WrapText = true;
                range.Merge = true;
                range.Value = headerStamps[col];

                rowIndex++;
            }
                // write colummn names
                for (int col = 0; col < dataTable.Columns.Count; col++)
                {
                    var cell = ws.Cells[rowIndex, col + 1];
                    cell.Value = dataTable.Columns[col].ColumnName;
                    cell.Style.Font.Bold = true;
                }

                // write column data
                rowIndex++;
                // Data starts on the row after the column names; with two stamps the names sit in
                // row 3 and data begins at row 4.
                for (int row = 0; row < dataTable.Rows.Count; row++)
                {
                    for (int col = 0; col < dataTable.Columns.Count; col++)
                    {
                        // DateTime cells are written as text in formatOfDateValues, and a year-1
                        // value, which is what DateTime.MinValue has, is left as an empty cell.
                        // Other values, such as ints and strings, are written as they are.
                        if (dataTable.Columns[col].DataType == typeof(DateTime))
                        {
                            DateTime tableDateTime = (DateTime)dataTable.Rows[row][col];
                            if (tableDateTime.Year > 1)
                            {
                                ws.Cells[rowIndex, col + 1].Value = tableDateTime.ToString(formatOfDateValues);
                            }
                        }
                        else
                        {
                            ws.Cells[rowIndex, col + 1].Value = dataTable.Rows[row][col];
                        }
                    }

                    rowIndex++;
                }

                // autofit the cells to content
                ws.Cells.AutoFitColumns();

            return excelPackage;

        }

        /// <summary>
        /// Replaces whatever the page would render with the workbook bytes as an xlsx attachment.
        /// Response.End stops the rest of the page lifecycle after the write, so no page markup is
        /// appended to the file.
        /// </summary>
        private void SendBytesToClientForDownload(byte[] excelBytes, string fileName)
        {
            // Clearing headers and content first drops anything already buffered for the page, so
            // only the file bytes are sent.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.ClearHeaders();
            HttpContext.Current.Response.ClearContent();
            HttpContext.Current.Response.Buffer = true;
            HttpContext.Current.Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
            // attachment makes the browser offer the response as a download named fileName instead
            // of displaying it.
            HttpContext.Current.Response.AddHeader("content-disposition", "attachment;filename=" + fileName);
            HttpContext.Current.Response.OutputStream.Write(excelBytes, 0, excelBytes.Length);
            HttpContext.Current.Response.End();
        }

        #endregion

        /// <summary>
        /// Resolves which site IDs the export covers: the site from GetReviewBar_MAID_PSite plus
        /// the descendants returned for it, kept only where UserHasAccessToSite passes for the
        /// current user, then narrowed to the ticked sites when any were ticked. Ticked IDs the
        /// user cannot access are dropped without error.
        /// </summary>
        private List<int> GetSiteIdList(UnitOfWorkScope unitOfWork)
        {
            List<int> siteIdList = new List<int>();
            // An empty hidden field means no selection was sent, and every accessible site is
            // used.
            bool isSelectAll = this.hfCheckedSites.Value == "";

            var user = unitOfWork.DbContext.Users.Where(x => x.UserID == this.CurrentUser.UserID).FirstOrDefault();
            int maidPSite = SecondOpinionBus.Instance.GetReviewBar_MAID_PSite();
            var maidPSiteData = unitOfWork.DbContext.Sites.Where(x => x.SiteID == maidPSite).FirstOrDefault();
            var sitesUserCanAccess = SecondOpinionBus.Instance.getSiteDescendents(maidPSiteData, user, false);
            // The root site is added after its descendants so the same access filter below also
            // checks it.
            sitesUserCanAccess.Add(maidPSiteData);

            sitesUserCanAccess = sitesUserCanAccess
                .Where(x => SecondOpinionBus.Instance.UserHasAccessToSite(user, x, false))
                .OrderBy(x => x.Name)
                .ToList();
            List<int> accessibleSiteIds = sitesUserCanAccess.Select(x => x.SiteID).ToList();

            if (!isSelectAll)
            {
                // The field holds comma-separated site IDs, possibly with a trailing comma, which
                // TrimEnd removes before splitting. An item that is not an integer, including an
                // empty item between two commas, makes Int32.Parse throw FormatException.
                string[] checkedSiteNameCsv = this.hfCheckedSites.Value.TrimEnd(',').Split(',');
                foreach (string csvItem in checkedSiteNameCsv)
                {
                    int siteId = Int32.Parse(csvItem);
                    if (accessibleSiteIds.Contains(siteId))
                    {
                        siteIdList.Add(siteId);
                    }
                }
            }
            else
            {
                // Every accessible site, already ordered by site name.
                siteIdList = accessibleSiteIds;
            }
            return siteIdList;
        }


        /// <summary>
        /// Builds a DataTable with one column per public instance property of T not named in
        /// excludeColumns, headed by its DisplayName when there is one. Nullable property types are
        /// unwrapped because DataColumn does not accept Nullable&lt;T&gt;. Each item adds one row,
        /// with values read from the properties in the order GetProperties returned them.
        /// </summary>
        private static DataTable ToDataTable<T>(List<T> items, List<string> excludeColumns)
        {
            var tb = new DataTable(typeof(T).Name);

            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var prop in props)
            {
                if (!excludeColumns.Contains(prop.Name))
                {
                    var attribute = Attribute.GetCustomAttribute(prop, typeof(DisplayNameAttribute)) as DisplayNameAttribute;
                    var columnName = attribute != null ? attribute.DisplayName : prop.Name;
                    tb.Columns.Add(columnName, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                }
            }

            foreach (var item in items)
            {
                // With no exclusions, as in the export, this is every property, matching the
                // columns added above.
                int numColumns = props.Length - excludeColumns.Count;
                var values = new object[numColumns];
                for (int i = 0; i < numColumns; i++)
                {
                    // Computed properties such as PatientAge and the date differences are
                    // evaluated here, once per row.
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }

            return tb;
        }

        /// <summary>
        /// One titled block of the summary sheet: the name of the MAIDKPIPatientList property to
        /// read, and the options whose Count is tallied against it.
        /// </summary>
        public class MAIDKPISummary
        {
            string title;
            List<Option> options;
            /// <summary>
            /// Must name a public string property of MAIDKPIPatientList, since GetStringValue reads
            /// it by reflection and casts to string; an unknown name reads as null for every row.
            /// </summary>
            string patientListFieldLookup;

            public MAIDKPISummary(string title, string maidKPIPatientList_FieldLookup)
            {
                this.Title = title;
                this.PatientListFieldLookup = maidKPIPatientList_FieldLookup;
                this.Options = new List<Option>();
            }

            public string Title
            {
                get { return title; }
                set { title = value; }
            }

            public List<Option> Options
            {
                get { return options; }
                set { options = value; }
            }

            public string PatientListFieldLookup
            {
                get { return patientListFieldLookup; }
                set { patientListFieldLookup = value; }
            }

            /// <summary>
            /// One output line under a summary. For FieldCount, Value is the string rows must equal
            /// and Count the number of matches; for Average, Value is only a label and Count the
            /// rounded mean of elapsed days.
            /// </summary>
            public class Option
            {
                string value;
                double count;
                Types summaryType;
                /// <summary>
                /// Used only by Average options; null means no filtering.
                /// </summary>
                List<Condition> averageConditions;

                public string Value
                {
                    get { return value; }
                    set { this.value = value; }
                }

                public double Count
                {
                    get { return count; }
                    set { count = value; }
                }

                public Types SummaryType
                {
                    get { return summaryType; }
                    set { summaryType = value; }
                }

                public List<Condition> AverageConditions
                {
                    get { return averageConditions; }
                    set { averageConditions = value; }
                }

                /// <summary>
                /// Count starts at zero, which is what the sheet shows if the tally never sets it.
                /// </summary>
                public Option(Types summaryType, List<Condition> averageConditions = null)
                {
                    this.Count = 0;
                    this.SummaryType = summaryType;
                    this.AverageConditions = averageConditions;
                }

                /// <summary>
                /// Row filter for an Average option: FieldLookup names a string property of
                /// MAIDKPIPatientList and CompareValue is the exact string it must equal.
                /// </summary>
                public class Condition
                {
                    string fieldLookup;
                    string compareValue;

                    public string FieldLookup
                    {
                        get { return fieldLookup; }
                        set { fieldLookup = value; }
                    }

                    public string CompareValue
                    {
                        get { return compareValue; }
                        set { compareValue = value; }
                    }
                }

                /// <summary>
                /// Selects how GetPatientAndMAIDDataSummary fills Count; its switch handles only
                /// these two values.
                /// </summary>
                public enum Types
                {
                    Average = 0,
                    FieldCount = 1,
                }
            }
        }



    }
}
