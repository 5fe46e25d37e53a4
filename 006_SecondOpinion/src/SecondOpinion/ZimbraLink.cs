/*
 * Creates a contact on the Zimbra server configured for a patient's site. createZimbraContact
 * returns early for patients without an email. Otherwise ZimbraAPI_Initialize copies the site's
 * address and credentials into the fields and builds the client. The client is set back to null
 * when the address is empty or fails the IsUrlAlive check. With a client in place, the method gets
 * a user auth token and then creates the contact with it. The fields are overwritten on every
 * call.
 */
using System.Web;

namespace SecondOpinion
{
    public class ZimbraLink
    {
        string ZimbraAddress;
        string ZimbraUsername;
        string ZimbraPassword;
        DravoFen.ZimbraAPI ZimbraAPI;
        private void ZimbraAPI_Initialize(Patient currentPatient)
        {
            ZimbraAddress = currentPatient.Site.ZimbraURL;
            ZimbraUsername = currentPatient.Site.ZimbraUsername;
            ZimbraPassword = currentPatient.Site.ZimbraPassword;
            if (!string.IsNullOrEmpty(ZimbraAddress))
            {
                // The second address is the same host with ":7071" appended.
                ZimbraAPI = new DravoFen.ZimbraAPI(ZimbraAddress, ZimbraAddress + ":7071", "");
                // A failed check nulls the client, and createZimbraContact then skips the token
                // and contact calls.
                if (!DravoFen.ZimbraAPI.ZimbraHelpers.IsUrlAlive(ZimbraAddress, 5))
                {
                    ZimbraAPI = null;
                }
           }
        }

        public void createZimbraContact(Patient patient)
        {
            // Without an email, no site settings are read and no network call is made.
            if(!string.IsNullOrEmpty(patient.Email)){
                ZimbraAPI_Initialize(patient);
                if(ZimbraAPI != null)
                {
                    DravoFen.ZimbraAPI.ContactInfo contactinfo = new DravoFen.ZimbraAPI.ContactInfo();
                    contactinfo.email = patient.Email;
                    contactinfo.firstname = patient.FirstName;
                    contactinfo.lastname = patient.LastName;
                    // The SecondOpinion identifiers and the source site are stored on the contact
                    // as strings.
                    contactinfo.sovisibleid = patient.VisibleID;
                    contactinfo.sofldid = patient.PatientID.ToString();
                    contactinfo.sosrcsitename = patient.Site.Name;
                    contactinfo.sosrcsiteid = patient.Site.SiteID.ToString();

                    //get authentication token
                    DravoFen.ZimbraAPI.authTokenInfo authToken = ZimbraAPI.generate_UserAuthToken(ZimbraUsername, ZimbraPassword);

                    //create contact
                    ZimbraAPI.create_UserContact(contactinfo, authToken);
                }
            }
        }
    }
}
