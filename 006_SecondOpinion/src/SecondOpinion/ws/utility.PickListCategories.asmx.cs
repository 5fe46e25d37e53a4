/*
 * Authenticated web methods that edit pick-list categories and a few patient fields. Each method
 * opens its own UnitOfWorkScope and writes through that scope's DbContext. Category rows are keyed
 * by Name and Value; a save matches by name alone when the name contains an underscore, otherwise
 * by name and value, and can attach the row under a parent found the same way. The patient methods
 * change one patient's height and weight, pregnancy status or reviewed flag, and the last two
 * broadcast the new value to every ReviewHub client. A final method renders a referral's image
 * documents as HTML option elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Data.OleDb;
using System.Data.Common;
using myLFLib;
using System.Web.Script.Services;
using Microsoft.AspNet.SignalR;
using SecondOpinion.SignalRHubs;
using LanraZo.Util;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Net.Mail;
using System.Web.UI;
using System.Collections;
using SecondOpinion.Bus;
using System.Transactions;
using S3DSEncDec;

namespace SecondOpinion.ws
{
    /// <summary>
    /// A web service for miscellaneous server side calls
    /// </summary>
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Server side method to save name for category
        /// </summary>
        /// <param name="Name">name of category to set</param>
        /// <param name="Value">value of category to set</param>
        /// <returns>True on success</returns>
        [WebMethod(EnableSession = true)]
        public bool SetCategoryAllowOther(string Name, string Value)
        {
            // Unauthenticated callers get false and no row is read or written.
            if (!UserIsAuthenticated())
            {
                return false;
            }
            using (var scope = new UnitOfWorkScope())
            {
                Category category;
                // The setting lives in a separate category row named after the category with
                // "|AllowOther" appended, e.g. "ADAConditions" becomes "ADAConditions|AllowOther";
                // only the first row with that name is used.
                var allowOtherName = Name + "|AllowOther";
                category = scope.DbContext.Categories.Where(c=>c.Name== allowOtherName).FirstOrDefault();
                // When no row exists yet, a new one is added to the context. The Value assignment
                // below then covers both new and existing rows, and one SaveChanges persists
                // either case.
                if(category == null)
                {
                    category = new Category() { Name = allowOtherName};
                    scope.DbContext.Add(category);
                }
                category.Value = Value;
                scope.DbContext.SaveChanges();
            }
            return true;
        }
        /// <summary>
        /// Server side method to return information on a named Category
        /// </summary>
        /// <param name="Name">name of category to return ("ADAConditions")</param>
        /// <returns>Response containing any value and its subcategories</returns>
        [WebMethod(EnableSession = true)]
        public CategoriesResponse GetCategory(string Name)
        {
            // The response is created before the try block so it can still be returned carrying
            // error details when the query fails.
            var response = new CategoriesResponse();
            try
            {
                using (var scope = new UnitOfWorkScope())
                {
                    // Every row with exactly this name becomes one CategoryInfo, and the array is
                    // sorted by the Value text. A name with three values comes back as three
                    // entries in alphabetical order, and an unknown name gives an empty array
                    // rather than an error.
                    response.Categories = scope.DbContext
                        .Categories
                        .Where(c => c.Name == Name)
                        .Select(c => new CategoryInfo()
                        {
                            CategoryID = c.CategoryID,
                            Name = c.Name,
                            Value = c.Value,
                            MetaData = c.MetaData
                        })
                        .OrderBy(x=>x.Value)
                        .ToArray();
                }
            }
            catch (Exception e)
            {
                // Failures are reported through HasError and Errors instead of being thrown to the
                // client; in that case Categories is never assigned by this method.
                response.HasError = true;
                response.Errors = GetWebServiceErrors(e);
            }
            return response;
        }
        /// <summary>
        /// Server side method to remove categories
        /// </summary>
        /// <param name="request">array of categories to remove</param>
        [WebMethod(EnableSession = true)]
        public void removeCategories(saveCategoriesRequest[] request)
        {
            // Unauthenticated calls return without any change or error.
            if (UserIsAuthenticated())
            {
                using (var scope = new UnitOfWorkScope())
                {
                    foreach (var r in request)
                    {
                        var parentCategoryName = r.ParentCategoryName;
                        var parentCategoryValue = r.ParentCategoryValue;
                        var childCategoryName = r.CategoryName;
                        var childCategoryValue = r.CategoryValue;
                        // An empty or null value means the whole category. For example,
                        // {CategoryName="X", CategoryValue=""} deletes every row named X, while
                        // CategoryValue="A" deletes only the first row named X whose value is A.
                        if (string.IsNullOrEmpty(childCategoryValue))
                        {
                            var childCategories = scope.DbContext.Categories.Where(c => c.Name == childCategoryName).ToList();
                            foreach (var childCategory in childCategories)
                            {
                                scope.DbContext.Remove(childCategory);
                            }
                            // Changes are saved after each request item, so items processed before
                            // a failing one stay deleted.
                            scope.SaveChanges();
                        }
                        else
                        {
                            // If no row matches both name and value, the item is skipped silently.
                            var childCategory = scope.DbContext.Categories.Where(c => c.Name == childCategoryName && c.Value == childCategoryValue).FirstOrDefault();
                            if (childCategory != null)
                            {
                                scope.DbContext.Remove(childCategory);
                                scope.SaveChanges();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Server side method to save categories
        /// </summary>
        /// <param name="request">array of categories to save</param>
        [WebMethod(EnableSession = true)]
        public void saveCategories(saveCategoriesRequest[] request)
        {
            // Unauthenticated calls return without any change or error.
            if (UserIsAuthenticated())
            {
                using (var scope = new UnitOfWorkScope())
                {
                    foreach (var r in request)
                    {
                        var parentCategoryName = r.ParentCategoryName;
                        var parentCategoryValue = r.ParentCategoryValue;
                        var childCategoryName = r.CategoryName;
                        var childCategoryValue = r.CategoryValue;
                        var childMetaData = r.MetaData;
                        // An item is processed only when it has a value or its name contains an
                        // underscore; an item with an empty value and no underscore is ignored.
                        if (!string.IsNullOrEmpty(childCategoryValue) || childCategoryName.Contains("_"))
                        {
                            Category childCategory = null;
                            // Underscore names hold a single row, found by name alone, so a save
                            // overwrites its value. Other names can hold many rows, one per value.
                            // E.g. "A_B" with value "2" replaces whatever value "A_B" had, while
                            // "A" with value "2" adds a second "A" row beside "A"/"1".
                            if (childCategoryName.Contains("_"))
                            {
                                childCategory = scope.DbContext.Categories.Where(c => c.Name == childCategoryName).FirstOrDefault();
                            }
                            else
                            {
                                childCategory = scope.DbContext.Categories.Where(c => c.Name == childCategoryName && c.Value == childCategoryValue).FirstOrDefault();
                            }
                            // An unmatched item is inserted as a new row with the requested name
                            // and value.
                            if (childCategory == null)
                            {
                                childCategory = new Category() { Name = childCategoryName, Value = childCategoryValue };
                                scope.DbContext.Add(childCategory);
                            }
                            // For value-matched rows this reassigns the same value, while for
                            // underscore names it replaces the stored one. MetaData is overwritten
                            // every time, even when the request carries none.
                            childCategory.Value = childCategoryValue;
                            childCategory.MetaData = childMetaData;
                            if(!string.IsNullOrEmpty(parentCategoryName))
                            {
                                // The parent must match both name and value; if none does, the
                                // child is still saved but left unattached.
                                var parentCategory = scope.DbContext.Categories.Where(c => c.Name == parentCategoryName && c.Value == parentCategoryValue).FirstOrDefault();
                                if(parentCategory != null)
                                {
                                    parentCategory.Categories.Add(childCategory);
                                }
                            }
                            // Each item is saved as soon as it is processed, so later items can
                            // find rows added by earlier ones.
                            scope.DbContext.SaveChanges();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Web method to update patient height and weight
        /// </summary>
        /// <param name="request">Request parameters</param>
        [WebMethod(EnableSession = true)]
        public void PHAHeightWeightSubmit(PHAHeightWeightSubmitRequest request)
        {
            // Unauthenticated calls return without any change.
            if (UserIsAuthenticated())
            {
                using (var scope = new UnitOfWorkScope())
                {
                    // The patient is looked up by patientId after all patients are read into
                    // memory; an unknown ID changes nothing.
                    var patients = scope.DbContext.Patients.ToList();
                    var p = patients.Where(x => x.PatientID == request.patientId).FirstOrDefault();
                    if (p != null)
                    {
                        // Both fields are overwritten from the request together, even if the
                        // caller changed only one of them.
                        p.Weight = request.newWeight;
                        p.Height = request.newHeight;
                        scope.SaveChanges();
                    }
                }
            }
        }
        /// <summary>
        /// Web method to update patient pregnancy test
        /// </summary>
        /// <param name="request">Request parameters</param>
        [WebMethod(EnableSession = true)]
        public void PHAPregnancyTestSubmit(PHAPregnancyTestSubmitRequest request)
        {
            if (UserIsAuthenticated())
            {
                using (var scope = new UnitOfWorkScope())
                {
                    var patients = scope.DbContext.Patients.ToList();
                    var p = patients.Where(x => x.PatientID == request.patientId).FirstOrDefault();
                    if (p != null)
                    {
                        // "unknown" maps to null, "no" to false and "yes" to true. Any other
                        // string leaves the stored value as it was, but the save and the broadcast
                        // below still run.
                        if (request.isPreg == "unknown")
                        {
                            p.isPreg = null;
                        }
                        else if (request.isPreg == "no")
                        {
                            p.isPreg = false;
                        }
                        else if (request.isPreg == "yes")
                        {
                            p.isPreg = true;
                        }                        
                        scope.SaveChanges();

                        // The broadcast runs only after the save succeeds. It sends the raw
                        // request string and the patient ID as text to all connected ReviewHub
                        // clients so other open pages can update.
                        var hub = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                        hub.Clients.All.UpdatePHAPregnancyTest(request.isPreg, p.PatientID.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Web method to update PHA reviewed flag
        /// </summary>
        /// <param name="request">Request parameters</param>
        [WebMethod(EnableSession = true)]
        public void PHAReviewedSubmit(PHAReviewedSubmitRequest request)
        {
            if (UserIsAuthenticated())
            {
                using (var scope = new UnitOfWorkScope())
                {
                    var patients = scope.DbContext.Patients.ToList();
                    var p = patients.Where(x => x.PatientID == request.patientId).FirstOrDefault();
                    if (p != null)
                    {
                        // "none" maps to null, "flag" to false and "complete" to true. Any other
                        // string leaves the flag unchanged, while the save and broadcast still
                        // happen.
                        if (request.PHAReviewed == "none")
                        {
                            p.PHAReviewed = null;
                        }
                        else if (request.PHAReviewed == "flag")
                        {
                            p.PHAReviewed = false;
                        }
                        else if (request.PHAReviewed == "complete")
                        {
                            p.PHAReviewed = true;
                        }
                        scope.SaveChanges();

                        var hub = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                        // All ReviewHub clients receive the raw request string, not the stored
                        // boolean.
                        hub.Clients.All.UpdatePHAReviewed(request.PHAReviewed, p.PatientID.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Returns an HTML fragment with one option element per image document of the referral. An
        /// unauthenticated caller or an unknown referral ID gets an empty string.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getDOMReferralImages(int referralID)
        {
            string output = "";
            if (!UserIsAuthenticated())
            {
                return output;
            }
            using (var scope = new UnitOfWorkScope())
            {
                var referral = scope.DbContext.Referrals.Where(r => r.ReferralID == referralID).FirstOrDefault();
                if(referral != null)
                {
                    // Only documents whose DocumentType GUID is one of these three are kept before
                    // docIsImage narrows the list further.
                    IList<Document> documents = referral.Documents
                        .Where(d => d.DocumentType.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82"
                                 || d.DocumentType.GUID == "8796565b-dc2f-47ea-a1b9-3db50ea4af6a"
                                 || d.DocumentType.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc")
                        .ToList();
                    documents = documents.Where(d => docIsImage(d)).ToList();
                    foreach(var document in documents)
                    {
                        // Each option carries the HTML-attribute-encoded description as
                        // data-img-label, the resolved image URL as data-img-src and the
                        // DocumentID as its text, so two qualifying documents yield two
                        // concatenated option elements.
                        var imageSrc = ResolveUrl(GetImageUrl(document));
                        output += "<option data-img-label='" + HttpUtility.HtmlAttributeEncode(document.Description) + 
                            "' data-img-src='" + imageSrc + 
                            "'>" + document.DocumentID +
                            "</option>";
                    }
                }
            }
            return output;
        }
    }

}
