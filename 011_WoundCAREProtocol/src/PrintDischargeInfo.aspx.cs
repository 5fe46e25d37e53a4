/*
 * Print page for the alternative discharge note. Page_Load hands the request to the base form
 * page's ProcessRequest. The OpenObject override loads the document, fills the patient header
 * labels from the document's patient, then reads the DischargeInfoAlternative row for the current
 * DocumentID into the display label. A missing discharge row stops the page with an
 * ApplicationException that names the requested ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using System.Linq;


namespace WoundCAREProtocol
{
    public partial class PrintDischargeInfo : SOFormBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ProcessRequest();
           
        }

        /// <summary>
        /// Kicks off Display Of Document By Loading Patient Info and Demographics 
        /// Based On Object ID . If For Whatever Reason Discharge Form Is Not Found 
        /// An Exception Is Thrown 
        /// </summary>
        /// <param name="objectID">To Load Data</param>
        protected override void OpenObject(int objectID)
        {
            using(var unit = new SecondOpinion.UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);
                LoadPatientInfoFromDischarge(objectID);
            }


            using(var unit = new UnitOfWorkScope())
            {
                // SingleOrDefault returns null when no row matches and throws if more than one row
                // shares the document ID.
                var obj = unit.DbContext.DischargeInfoAlternatives.SingleOrDefault(p => p.DocumentID == this.DocumentID);

                if (obj == null)
                    throw new ApplicationException("Unable to find the discharge form associated with document ID " + objectID);

                lblDisplayTemplate.Text = obj.DiscInfo;
            }

          
        }

        /// <summary>
        /// Helper method to load demographic data in form header field for discharge info 
        /// alternative form 
        /// </summary>
        /// <param name="DocId">ID of the Document Loaded</param>
        private void LoadPatientInfoFromDischarge(int DocId)
        {
            using (SecondOpinion.UnitOfWorkScope unit = new SecondOpinion.UnitOfWorkScope())
            {
                Document obj = unit.DbContext.Documents
                         .Where(d => d.DocumentID == DocId).FirstOrDefault();

                // When no document matches, every header label keeps its prior text.
                if (obj != null)
                {
                    // Name, visible ID, gender, address and phone values are HTML-encoded before
                    // they go into labels.
                    lblPatientName.Text = HttpUtility.HtmlEncode(obj.Patient.FirstName + " " + obj.Patient.LastName);
                    lblVisibleID.Text = HttpUtility.HtmlEncode(obj.Patient.VisibleID);
                    lblDateOfBirth.Text = obj.Patient.DateOfBirth.ToString("MM/dd/yyyy");
                    lblGender.Text = HttpUtility.HtmlEncode(obj.Patient.Gender);

                    // Only the patient's first address is shown; with none, the address labels
                    // stay unchanged.
                    Address add = obj.Patient.Addresses.FirstOrDefault();
                    if (add != null)
                    {
                        lblAddress.Text = HttpUtility.HtmlEncode(add.Street1);
                        lblCity.Text = HttpUtility.HtmlEncode(add.City);
                        lblState.Text = HttpUtility.HtmlEncode(add.State);
                        lblZip.Text = HttpUtility.HtmlEncode(add.PostalCode);
                    }
                    // At most two numbers are shown. One number fills only lblPhone; three or more
                    // still fill just lblPhone and lblPhone2.
                    var phoneNumbers = (obj.Patient.PhoneNumbers).ToList();
                    if (phoneNumbers != null)
                    {
                        int count = phoneNumbers.Count();
                        if (count >= 1)
                        {
                            lblPhone.Text = HttpUtility.HtmlEncode(phoneNumbers[0].Number);
                        }

                        if (count >= 2)
                        {
                            lblPhone2.Text = HttpUtility.HtmlEncode(phoneNumbers[1].Number);
                        }
                    }
                    
                }
            }


        }
    }
}
