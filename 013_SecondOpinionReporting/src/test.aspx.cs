using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace SecondOpinion.Reporting
{
    public partial class test : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string text = "'2014-9-13 00:00:00' <= Patient.CreatedDt AND Patient.CreatedDt < '2014-10-14 00:00:00'";
            string pattern = @"'\d{4}-(\d|\d\d)-\d{2}\s\d{2}:\d{2}:\d{2}'";
            Match testMatch = Regex.Match(text, pattern);
            if (testMatch.Length > 0)
            { }
        }


        /// <summary>
        /// Returns the query supplied with where clauses narrowing results based on the site and specialty access of the current user
        /// </summary>
        /// <param name="queryString">String containing the query (sql language) to be evaluated</param>
        /// <returns>String containing the same query as supplied with extra parameters narrowing the scope based on the current user's accessibility settings. </returns>
        private string getRestrictedQuery(string queryString)
        {

            queryString = queryString.ToLower();
            // the conditions to be inserted in clause
            string restrictedQueryString = "";

            // determines if we are working with patient data
            bool hasPatientData = determineIfPatientRecord(queryString);

            // determines if we are working with referral data
            bool hasReferralData = determineIfReferralRecord(queryString);

            using (var ctx = new SecondOpinion.UnitOfWorkScope())
            {
                // the sites the current user has access to
                IList<Site> CUSites = Bus.GetUserAccessibleSites(CurrentUser).ToList();

                // the specialties the current user has access to
                string specVariation = Bus.GetSpecialtyVariation();

                IList<Specialty> CUSpecialties = Bus.Dal.GetRootSpecialties(specVariation, CurrentUser).ToList();

          
               


                // conditions of the restricted clause that is dependent on site permissions
                IList<string> patientConditions = new List<string>();

                if (hasPatientData)
                {
                    patientConditions = getPatientConditions(CUSites, CUSpecialties);
                }

                // conditions of the restricted clause that is dependent on specialty permissions
                IList<string> referralConditions = new List<string>();
                if(hasReferralData)
                {
                    referralConditions = getReferralConditions(CUSites, CUSpecialties);
                }

                // the lists of condition produced based on the information above
                IList<IList<string>> conditionLists = new List<IList<string>>();
                conditionLists.Add(patientConditions);
                conditionLists.Add(referralConditions);
                
                // produces the restricted query
                restrictedQueryString = getRestrictedQuery(conditionLists, queryString);
                
            }

            return restrictedQueryString;
        }

        /// <summary>
        /// Inserts a clause of restricting conditions in a query at a certain location depending on the location of the where clause in the original statement
        /// </summary>
        /// <param name="conditionLists">is a list of lists of strings which contain the final strings to be inserted into the query string </param>
        /// <param name="originalQuery">is the original query string that is to be altered</param>
        /// <returns></returns>
        private string getRestrictedQuery(IList<IList<string>> conditionLists, string originalQuery)
        {

            originalQuery = originalQuery.ToLower();

            // the final clause that will be inserted into the query string
            string clause = "";

            // first half of the insert string
            string firstHalfChars = " AND (";

            // closing half of the insert string
            string lastChar = ")";

            // finishes building the clause
            for (int x = 0; x < conditionLists.Count(); x++)
            {
                string conditionLinesOverview = "";

                // if the list determines one of several lists of combinations of options for an or or and statement 
                // or statements on their own to be ANDed together
                // just another step to produce an insert string
                foreach (string conditionLine in conditionLists[x])
                {
                    conditionLinesOverview = conditionLinesOverview + conditionLine + " ";
                }

                // only want to add clause based off of nonempty clauses
                if (!string.IsNullOrEmpty(conditionLinesOverview))
                {
                    // first clause condition is added
                    if (string.IsNullOrEmpty(clause))
                    {
                        clause = conditionLinesOverview;
                    }
                    // inserts either a set of properly parenthesized ANDs or a clause inside the parentheses that indicate what data the user
                    // can see and done
                    else
                    {
                        clause = clause + firstHalfChars + conditionLinesOverview + lastChar;
                    }
                }
            }

            // this is the default insert, in case the string equals empty allows one to see if there is are issues with query building 
            // in other methods (based on antecedents leading to method call, seems to be an issue with populated sites and specialties)
            if (string.IsNullOrEmpty(clause))
            {
                return originalQuery;
            }

            // splits off a trailing order by clause so the conditions are inserted ahead of it
            string queryEnd = Regex.Match(originalQuery, @"\sorder\s+by\s[^()]*$").Value;
            string queryBody = originalQuery.Substring(0, originalQuery.Length - queryEnd.Length);

            // narrows the location of a where clause (if one exists) at the end of the query
            string queryRemainder = Regex.Match(queryBody, @"where(\S|\s)+").Value;

            // if the query has no where clause then the clause is just inserted plainly at the end of the query in question
            if (string.IsNullOrEmpty(queryRemainder))
            {
                clause = queryBody + " where (" + clause + ")" + queryEnd;
            }
            // if there is an existing where clause it is assumed to be at the end of the statement (if this is false the 
            // where conditions inserted will not be located within the original where conditions the use most likely built;
            // may be a difference of semantitcs though)
            // and the existing conditions are parenthesized with the inserted conditions ANDed after them
            else
            {
                // wraps the existing where conditions so the inserted conditions apply to all of them
                // inserts the clause into the original statement
                clause = queryBody.Substring(0, queryBody.Length - queryRemainder.Length) + "where (" + queryRemainder.Substring(5) + ")" + firstHalfChars + clause + lastChar + queryEnd;
            }
            return clause;
        }

        /// <summary>
        /// Eventually compared against the original sql string to see if clear to send back to comparer with the method that calls
        /// </summary>
        /// <returns></returns>
        private IList<string> getReferralConditions(IList<Site> CUSites, IList<Specialty> CUSpecialties)
        {
            // the output string of the method
            IList<string> combinedConditions = new List<string>();

            // adds user's specialty specific configuraitons onto the end
            // loops over specialties
                foreach (Specialty specialty in CUSpecialties)
                {
                    // checks for empty signifying that conditions are being placed between parenthesized specialties clauses
                    if (combinedConditions.Count > 0)
                    {
                        combinedConditions.Add("OR");
                    }
                    combinedConditions.Add("referral.specialty_specialtyid = " + specialty.SpecialtyID);
                }

            // groups the specialty conditions so the site conditions apply to all of them
            if (combinedConditions.Count > 0)
            {
                combinedConditions.Insert(0, "(");
                combinedConditions.Add(")");
            }

            // in case of total lack of permissions for user -- producing statement that effectively does not give user sql string
            int numOfConditions = combinedConditions.Count();

            // adds user's site specific configuratios onto the end
            // loops over sites
            foreach (Site site in CUSites)
                {

                    // this if statement checks if any specialties were added sliced up above for insert only if specialties and sites
                    // were added were added is the if statement pertenant
                    if (combinedConditions.Count == numOfConditions)
                    {
                        combinedConditions.Add("AND (");
                    }
                    else
                    {
                        combinedConditions.Add("OR");
                    }
                    
                    combinedConditions.Add("EXISTS (select patient.patientid from patient where referral.patient_patientid = patient.patientid AND patient.site_siteid = " + site.SiteID + ")");
            }

            // checks to make sure the statement isn't just a parenthesis with nothing inside which effectively returns no data at all
            if (!(combinedConditions.Count == numOfConditions))
            {
                combinedConditions.Add(")");
            }
            
            // no accessible sites and no specialties: a condition that matches no record
            if (combinedConditions.Count == 0)
            {
                combinedConditions.Add("1 = 0");
            }

            return combinedConditions;
        }


        /// <summary>
        /// Compiles sites and specialties and the available specialties into restricted clauses for a user. 
        /// </summary>
        /// <param name="CUSites"> an ilist of the available sites a user can see</param>
        /// <param name="CUSpecialties"> an ilist of the available specialties a user's wants can see.</param>
        /// <returns></returns>
        private IList<string> getPatientConditions(IList<Site> CUSites, IList<Specialty> CUSpecialties)
        {

            // the output string of the method
            IList<string> combinedConditions = new List<string>();

            // loops over sites
            foreach (Site site in CUSites)
            {
                // checks for empty signifying that conditions are being placed between parenthesized site clauses
                if (combinedConditions.Count > 0)
                {
                    combinedConditions.Add("OR");

                }
                combinedConditions.Add("patient.site_siteid = " + site.SiteID);
            }

            // groups the site conditions so the specialty conditions apply to all of them
            if (combinedConditions.Count > 0)
            {
                combinedConditions.Insert(0, "(");
                combinedConditions.Add(")");
            }

            // in case of total lack of permissions for user -- producing statement that effectively does not give user sql string
            int numOfConditions = combinedConditions.Count();

            // adds user's specialty specific configuratios onto the end
          
                // loops over specialties
                foreach (Specialty specialty in CUSpecialties)
                {


                    // this if statement checks if any sites were added sliced up above for insert only if specialties and sites
                    // were added were added is the if statement pertenant
                    if (combinedConditions.Count == numOfConditions)
                    {
                        combinedConditions.Add("AND (");
                    }
                    else
                    {
                        combinedConditions.Add("OR");
                    }

                    combinedConditions.Add("EXISTS (select referral.patient_patientid from referral where referral.specialty_specialtyid = " + specialty.SpecialtyID + " AND referral.patient_patientid = patient.patientid)");
                }
          

            // checks to make sure the statement isn't just a parenthesis with nothing inside which effectively returns no data at all
           
                if (!(combinedConditions.Count == numOfConditions))
                {
                    combinedConditions.Add(")");
                }

            // no accessible sites and no specialties: a condition that matches no record
            if (combinedConditions.Count == 0)
            {
                combinedConditions.Add("1 = 0");
            }

            return combinedConditions;
        }

        private bool determineIfPatientRecord(string queryString)
        {
            return queryString.ToLower().Contains("secondopinionnet.patient");
        }

        private bool determineIfReferralRecord(string queryString)
        {
            return queryString.ToLower().Contains("secondopinionnet.referral");
        }
        

    }

}
