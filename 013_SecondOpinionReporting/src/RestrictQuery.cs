/*
 * Narrows a reporting SQL query to the sites and specialties the current user may see, plus a date
 * window kept in the page session. The string entry point lowercases the query, decides by
 * substring whether it targets referrals or patients, loads the user's accessible sites and root
 * specialties from Bus inside a unit-of-work scope, and builds a token list with
 * getReferralConditions or getPatientConditions. The list overload joins those tokens with spaces
 * and splices them into the query's where clause, or adds one, ahead of a trailing order by.
 * Session keys filterSite, filterSpecialty, filterFromDate and filterToDate narrow the result to
 * one site, one specialty and a date range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace SecondOpinion.Reporting
{
    public static class RestrictQuery
    {
        /// <summary>
        /// Public and static, so assigning another bus changes where sites, specialties and the
        /// specialty variation come from for every later call in the process.
        /// </summary>
        public static ISecondOpinionBus Bus = SecondOpinionBus.Instance;

        /// <summary>
        /// Gathers all the user filters, adds them to the query, and then returns the restricted query
        /// </summary>
        public static string getRestrictedQuery(string queryString, User CurrentUser, Page Page)
        {
            // The query is lowercased here, and the list overload lowercases it again, so the
            // returned text is lowercase apart from the inserted conditions.
            queryString = queryString.ToLower();
            string restricted = "";

            // Both checks are plain substring tests, so a query naming referral anywhere is
            // treated as a referral query even if it also names patient.
            bool isPatientRecord = determineIfPatientRecord(queryString);
            bool isReferralRecord = determineIfReferralRecord(queryString);

            using (new SecondOpinion.UnitOfWorkScope()) 
            {
                IList<Site> CUSites = Bus.GetUserAccessibleSites(CurrentUser).ToList();

                string specialtyVariation = Bus.GetSpecialtyVariation();

                IList<Specialty> CUSpecialties = Bus.Dal.GetRootSpecialties(specialtyVariation, CurrentUser).ToList();

                IList<string> patientConditions = new List<string>();
                // Patient conditions are built only when the query mentions no referral, so from
                // this overload at most one of the two lists is ever filled.
                if (isPatientRecord && !isReferralRecord)
                {
                    patientConditions = getPatientConditions(CUSites, CUSpecialties, Page);
                }

                IList<string> referralConditions = new List<string>();
                if (isReferralRecord)
                {
                    referralConditions = getReferralConditions(CUSites, CUSpecialties, Page);
                }

                // Order matters to the list overload: the first non-empty list becomes the base
                // condition and any later one is appended with AND.
                IList<IList<string>> bigList = new List<IList<string>>();
                bigList.Add(patientConditions);
                bigList.Add(referralConditions);

                restricted = getRestrictedQuery(bigList, queryString);
            }
            return restricted;
        }

        /// <summary>
        /// Inserted the conditions into the corresponding places in the original query
        /// </summary>
        public static string getRestrictedQuery(IList<IList<string>> conditionLists, string originalQuery)
        {
            originalQuery = originalQuery.ToLower();

            string restricted = "";

            string AND = " AND (";
            string r_paren = ")";

            for (int i = 0; i < conditionLists.Count(); i++)
            {
                // Each token gets a trailing space, so a list such as "(", "a", "OR", "b", ")"
                // becomes "( a OR b ) ".
                string concatenatedCondiationList = "";
                foreach (string condition in conditionLists[i])
                {
                    concatenatedCondiationList += condition + " ";
                }

                if (!string.IsNullOrEmpty(concatenatedCondiationList))
                {
                    if (string.IsNullOrEmpty(restricted))
                    {
                        restricted = concatenatedCondiationList;
                    }
                    else
                    {
                        // Reached only when two or more lists are non-empty; the second is wrapped
                        // as " AND (...)" after the first.
                        restricted = restricted + AND + concatenatedCondiationList + r_paren;
                    }
                    
                }
            }

            // With no conditions at all the query comes back unchanged except for lowercasing.
            if (string.IsNullOrEmpty(restricted))
            {
                return originalQuery;
            }

            //splits off a trailing order by clause so the conditions go ahead of it
            string orderBy = Regex.Match(originalQuery, @"\sorder\s+by\s[^()]*$").Value;
            // The order-by pattern needs no parentheses between "order by" and the end, so an
            // order by inside a subquery that is followed by ")" is not split off; with no match
            // orderBy is empty and body is the whole query.
            string body = originalQuery.Substring(0, originalQuery.Length - orderBy.Length);

            //searches for a where clause
            Regex pattern = new Regex(@"where(\S|\s)+");

            // The where pattern matches from the first occurrence of the letters "where" to the
            // end of body, so everything after it is treated as the existing filter.
            string mtch = pattern.Match(body).Value;

            if (string.IsNullOrEmpty(mtch))
            {
                // No where found: the conditions become a new where clause, e.g. "select * from
                // patient" gives "select * from patient where (( patient.site_siteid = 1 ) )".
                restricted = body + " where (" + restricted + ")" + orderBy;
            }
            else
            {
                // Substring(5) drops the word "where"; e.g. body "select * from patient where age
                // > 5" with conditions "c " gives "select * from patient where ( age > 5) AND (c
                // )" followed by orderBy.
                restricted = body.Substring(0, body.Length - mtch.Length) + "where (" + mtch.Substring(5) + ")" + AND + restricted + r_paren + orderBy;
            }

            return restricted;

        }

        /// <summary>
        /// Creates and returns the conditions for the sites and specialties for referral cohorts
        /// </summary>
        public static IList<string> getReferralConditions(IList<Site> CUSites, IList<Specialty> CUSpecialties, Page Page)
        {
            // A missing session value means 0, which stands for no filter; a present value must
            // parse as an integer or int.Parse throws.
            int filterSite = (Page.Session["filterSite"] == null) ? 0 : (int.Parse(Page.Session["filterSite"].ToString()));
            int filterSpecialty = (Page.Session["filterSpecialty"] == null) ? 0 : (int.Parse(Page.Session["filterSpecialty"].ToString()));

            IList<string> conditions = new List<string>();

            // With no specialty filter every root specialty is OR-ed; with a filter only the
            // matching specialty from CUSpecialties is used.
            if (filterSpecialty == 0)
            {
                foreach (Specialty s in CUSpecialties)
                {
                    if (conditions.Count > 0)
                    {
                        conditions.Add("OR");
                    }
                    conditions.Add("referral.specialty_specialtyid = " + s.SpecialtyID.ToString());
                }
            }
            else
            {
                Specialty specialty = CUSpecialties.Where(s => s.SpecialtyID == filterSpecialty).FirstOrDefault();
                conditions.Add("referral.specialty_specialtyid = " + specialty.SpecialtyID.ToString());
            }

            // The specialty group is wrapped in its own parentheses so the OR chain binds before
            // the site group is joined with AND.
            if (conditions.Count > 0)
            {
                conditions.Insert(0,"(");
                conditions.Add(")");
            }

            // cnt marks where the site group starts: the first site clause is preceded by "AND (",
            // later ones by "OR", and the closing parenthesis is added only if some site clause
            // was written.
            int cnt = conditions.Count();
            if (filterSite == 0)
            {
                foreach (Site s in CUSites)
                {
                    if (conditions.Count == cnt)
                    {
                        conditions.Add("AND (");
                    }
                    else
                    {
                        conditions.Add("OR");
                    }
                    // A referral has no site of its own here, so the site is checked through its
                    // patient with a correlated EXISTS subquery.
                    conditions.Add("EXISTS (select patient.patientid from patient where referral.patient_patientid = patient.patientid AND patient.site_siteid = " + s.SiteID.ToString() + ")");
                }

                if (conditions.Count != cnt)
                {
                    conditions.Add(")");
                }
            }
            else
            {
                // The single-site branch uses the same AND ( ... ) wrapping as the loop, opening
                // and closing it around the one EXISTS clause.
                Site site = CUSites.Where(s => s.SiteID == filterSite).FirstOrDefault();

                bool addedParen = false;
                if (conditions.Count == cnt)
                {
                    conditions.Add("AND (");
                    addedParen = true;
                }
                
                conditions.Add("EXISTS (select patient.patientid from patient where referral.patient_patientid = patient.patientid AND patient.site_siteid = " + site.SiteID.ToString() + ")");

                if (addedParen)
                {
                    conditions.Add(")");
                }
            }

            // no accessible sites and no specialties: a condition that matches no record
            if (conditions.Count == 0)
            {
                conditions.Add("1 = 0");
            }

            string filterFromDate = (Page.Session["filterFromDate"] == null) ? "" : (Page.Session["filterFromDate"].ToString());
            string filterToDate = (Page.Session["filterToDate"] == null) ? "" : (Page.Session["filterToDate"].ToString());

            // The date window applies only when both ends are set; DateTime.Parse reads them with
            // the current culture and throws on text it cannot parse.
            if (!string.IsNullOrEmpty(filterFromDate) && !string.IsNullOrEmpty(filterToDate))
            {
                DateTime fromDate = DateTime.Parse(filterFromDate);
                DateTime toDate = DateTime.Parse(filterToDate);
                // Both ends are cut to midnight, so the range runs from the start of the from-day
                // up to but not including the start of the to-day.
                string f = fromDate.ToString("yyyy-MM-dd 00:00:00");
                string t = toDate.ToString("yyyy-MM-dd 00:00:00");
                if (conditions.Count > 0)
                {
                    conditions.Add("AND (");
                    conditions.Add("'" + f + "' <= Referral.CreatedDt AND Referral.CreatedDt < '" + t + "'");
                    conditions.Add(")");
                }
                else
                {
                    conditions.Add("'" + f + "' <= Referral.CreatedDt AND Referral.CreatedDt < '" + t + "'");
                }
            }

            return conditions;
        }

        /// <summary>
        /// Creates and returns the conditions needed for the patient cohorts
        /// </summary>
        public static IList<string> getPatientConditions(IList<Site> CUSites, IList<Specialty> CUSpecialties, Page Page)
        {
            // Mirrors getReferralConditions with the roles swapped: sites filter patient rows
            // directly and specialties are reached through the patient's referrals.
            int filterSite = (Page.Session["filterSite"] == null) ? 0 : (int.Parse(Page.Session["filterSite"].ToString()));
            int filterSpecialty = (Page.Session["filterSpecialty"] == null) ? 0 : (int.Parse(Page.Session["filterSpecialty"].ToString()));

            IList<string> conditions = new List<string>();

            // With no site filter every accessible site is OR-ed; with a filter only the matching
            // site from CUSites is used.
            if (filterSite == 0)
            {
                foreach (Site s in CUSites)
                {
                    if (conditions.Count > 0)
                    {
                        conditions.Add("OR");
                    }
                    conditions.Add("patient.site_siteid = " + s.SiteID.ToString());
                }
            }
            else
            {
                Site site = CUSites.Where(s => s.SiteID == filterSite).FirstOrDefault();
                conditions.Add("patient.site_siteid = " + site.SiteID.ToString());
            }

            if (conditions.Count > 0)
            {
                conditions.Insert(0, "(");
                conditions.Add(")");
            }

            // As in the referral builder, cnt separates the site group from the specialty group so
            // the first specialty clause opens with "AND (".
            int cnt = conditions.Count();
            if (filterSpecialty == 0)
            {
                foreach (Specialty s in CUSpecialties)
                {
                    if (conditions.Count == cnt)
                    {
                        conditions.Add("AND (");
                    }
                    else
                    {
                        conditions.Add("OR");
                    }

                    // A patient matches a specialty if any of its referrals has that specialty,
                    // tested with a correlated EXISTS on patient.patientid.
                    conditions.Add("EXISTS (select referral.patient_patientid from referral where referral.specialty_specialtyid = " + s.SpecialtyID.ToString() + " AND referral.patient_patientid = patient.patientid)");
                }

                if (conditions.Count != cnt)
                {
                    conditions.Add(")");
                }
            }
            else
            {
                Specialty spec = CUSpecialties.Where(s => s.SpecialtyID == filterSpecialty).FirstOrDefault();

                bool addedParen = false;
                if (conditions.Count == cnt)
                {
                    conditions.Add("AND (");
                    addedParen = true;
                }

                conditions.Add("EXISTS (select referral.patient_patientid from referral where referral.specialty_specialtyid = " + spec.SpecialtyID.ToString() + " AND referral.patient_patientid = patient.patientid)");

                if (addedParen)
                {
                    conditions.Add(")");
                }
            }

            // no accessible sites and no specialties: a condition that matches no record
            if (conditions.Count == 0)
            {
                conditions.Add("1 = 0");
            }

            string filterFromDate = (Page.Session["filterFromDate"] == null) ? "" : (Page.Session["filterFromDate"].ToString());
            string filterToDate = (Page.Session["filterToDate"] == null) ? "" : (Page.Session["filterToDate"].ToString());

            if (!string.IsNullOrEmpty(filterFromDate) && !string.IsNullOrEmpty(filterToDate))
            {
                DateTime fromDate = DateTime.Parse(filterFromDate);
                DateTime toDate = DateTime.Parse(filterToDate);
                string f = fromDate.ToString("yyyy-MM-dd 00:00:00");
                string t = toDate.ToString("yyyy-MM-dd 00:00:00");
                if (conditions.Count > 0)
                {
                    conditions.Add("AND (");
                    // The same half-open midnight window as for referrals, applied to the
                    // patient's CreatedDt.
                    conditions.Add("'" + f + "' <= Patient.CreatedDt AND Patient.CreatedDt < '" + t + "'");
                    conditions.Add(")");
                }
                else
                {
                    conditions.Add("'" + f + "' <= Patient.CreatedDt AND Patient.CreatedDt < '" + t + "'");
                }
            }
            return conditions;
        }

        /// <summary>
        /// returns true if the query is for the patient cohorts
        /// </summary>
        public static bool determineIfPatientRecord(string queryString)
        {
            // Case-insensitive substring test, so any table or column name containing "patient"
            // counts.
            return queryString.ToLower().Contains("patient");
        }

        /// <summary>
        /// returns true if the query is for the referral cohorts
        /// </summary>
        public static bool determineIfReferralRecord(string queryString)
        {
            // Case-insensitive substring test; a match here makes the string entry point build
            // referral conditions instead of patient ones.
            return queryString.ToLower().Contains("referral");
        }
    }
}
