using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using System.Linq.Expressions;

namespace DalneTra
{
    public partial class PrintDischargeInfo : SOFormBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ProcessRequest();
        }

        /// <summary>
        /// Invokes the base class function, then gets the patient details and the discharge text for the document
        /// </summary>
        /// <param name="objectID">Document ID</param>
        protected override void OpenObject(int objectID)
        {
            // One outer scope spans both loads, so they run under the same unit of work.
            using (new SecondOpinion.UnitOfWorkScope())
            {
                // Get Info from Discharge info record including the txt template
                LoadExistingDocument(objectID);

                // Get the patient details from the document's patient record
                LoadPatientInfoFromDischarge(objectID);
            }
            using (UnitOfWorkScope unit = new UnitOfWorkScope())
            {
                // Filters on the page's DocumentID, not on objectID. SingleOrDefault throws if
                // more than one row matches, and a missing row is turned into the exception below.
                DischargeInfoAlternative a = unit.DbContext.DischargeInfoAlternatives.Where(d => d.DocumentID == DocumentID).SingleOrDefault();      // Load from DischargeInfo --> DocumentID
                if (a == null)
                    throw new ApplicationException("Unable to find the discharge form associated with document ID " + objectID);
                // Not HTML-encoded, so any markup stored in DiscInfo is rendered as HTML.
                lblDisplayTemplate.Text = a.DiscInfo;
            }
        }

        /// <summary>
        /// Gets the patient details of the document, and assigns the values
        /// to the labels on this page.
        /// </summary>
        /// <param name="DocId"></param>
        private void LoadPatientInfoFromDischarge(int DocId)
        {
            // Fills the patient labels. An unknown document leaves them all unchanged.
            using (SecondOpinion.UnitOfWorkScope unit = new SecondOpinion.UnitOfWorkScope())
            {

                Document doc = unit.DbContext.Documents.Where(d => d.DocumentID == DocId).FirstOrDefault();
                if (doc != null)
                {
                    lblPatientName.Text = HttpUtility.HtmlEncode(doc.Patient.FirstName + " " + doc.Patient.LastName);
                    lblVisibleID.Text = HttpUtility.HtmlEncode(doc.Patient.VisibleID);
                    // Fixed US order. For example, the seventh of March 2015 prints as 03/07/2015.
                    lblDateOfBirth.Text = HttpUtility.HtmlEncode(doc.Patient.DateOfBirth.ToString("MM/dd/yyyy"));
                    lblGender.Text = HttpUtility.HtmlEncode(doc.Patient.Gender);
                    // Only the first address is shown, and with no address the address labels stay
                    // empty.
                    Address address = doc.Patient.Addresses.FirstOrDefault();
                    if (address != null)
                    {
                        lblAddress.Text = HttpUtility.HtmlEncode(address.Street1);
                        lblCity.Text = HttpUtility.HtmlEncode(address.City);
                        lblState.Text = HttpUtility.HtmlEncode(address.State);
                        lblZip.Text = HttpUtility.HtmlEncode(address.PostalCode);
                    }
                    var phonenumbers = doc.Patient.PhoneNumbers.ToList();
                    if (phonenumbers != null)
                    {
                        // At most two phone numbers are shown, and any extra numbers are ignored.
                        if (phonenumbers.Count >= 1) lblPhone.Text = HttpUtility.HtmlEncode(phonenumbers[0].Number);
                        if (phonenumbers.Count >= 2) lblPhone2.Text = HttpUtility.HtmlEncode(phonenumbers[1].Number);
                    }
                }
            }
        }
    }
}
