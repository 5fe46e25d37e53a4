/*
 * A Windows Forms test window with two jobs. On load it passes a fixed FHIR-namespaced XML sample
 * to ExtractMRNFromXml, which walks the identifier elements and returns the value of the first one
 * whose type text is EPI, or a message string. On button click it fills an APIInfo, builds a
 * ZoomAPIs2s wrapper from it, creates a user keyed by a fresh six-digit id and then lists users.
 * Generate6DigitUId draws random digit strings until one matches no HostKey in VMeetings.
 */
using System;
using System.Linq;
using SecondOpinion;
using System.Windows.Forms;

namespace WindowsFormsApplication47
{
    public partial class NewZoomTest : Form
    {
        public NewZoomTest()
        {
            // Must run before anything else, because it creates button1 and attaches both the Load
            // and Click handlers; without it neither handler below is ever called.
            InitializeComponent();
        }

        private void NewZoomTest_Load(object sender, EventArgs e)
        {
            
            // The root declares the FHIR default namespace, so every element in the sample
            // resolves under the namespace the extractor queries.
            string xmlInput = "<patient xmlns=\"http://hl7.org/fhir\"><id value=\"eAB3mDIBBcyUKviyzrxsnAw3\"><extension url=\"http://open.epic.com/FHIR/StructureDefinition/extension/legal-sex\"><valuecodeableconcept><coding><system value=\"urn:oid:1.2.840.114350.1.13.0.1.7.10.698084.130.657370.19999000\"><code value=\"female\"><display value=\"female\"></display></code></system></coding><code value=\"female\"><text value=\"Female\"></text></code></valuecodeableconcept></extension><code value=\"female\"><extension url=\"http://hl7.org/fhir/us/core/StructureDefinition/us-core-race\"><extension url=\"ombCategory\"><valuecoding><system value=\"urn:oid:2.16.840.1.113883.6.238\"><code value=\"2054-5\"><display value=\"Black or African American\"></display></code></system></valuecoding></extension><code value=\"2054-5\"><extension url=\"ombCategory\"><valuecoding><system value=\"urn:oid:2.16.840.1.113883.6.238\"><code value=\"2106-3\"><display value=\"White\"></display></code></system></valuecoding></extension><code value=\"2106-3\"><extension url=\"text\"><valuestring value=\"Black or African American, White\"></valuestring></extension></code></code></extension><code value=\"2054-5\"><code value=\"2106-3\"><extension url=\"http://hl7.org/fhir/us/core/StructureDefinition/us-core-ethnicity\"><extension url=\"text\"><valuestring value=\"Unknown\"></valuestring></extension></extension><extension url=\"http://hl7.org/fhir/us/core/StructureDefinition/us-core-sex\"><valuecode value=\"184115007\"></valuecode></extension><identifier><use value=\"usual\"><type><text value=\"CEID\"></text></type><system value=\"urn:oid:1.2.840.114350.1.13.0.1.7.3.688884.100\"><value value=\"FHRW34H8ZMC6K89\"></value></system></use></identifier><identifier><use value=\"usual\"><type><text value=\"EPIC\"></text></type><system value=\"urn:oid:1.2.840.114350.1.13.0.1.7.5.737384.0\"><value value=\"E4008\"></value></system></use></identifier><identifier><use value=\"usual\"><type><text value=\"EXTERNAL\"></text></type><system value=\"urn:oid:1.2.840.114350.1.13.0.1.7.2.698084\"><value value=\"Z6130\"></value></system></use></identifier><identifier><use value=\"usual\"><type><text value=\"FHIR\"></text></type><system value=\"http://open.epic.com/FHIR/StructureDefinition/patient-dstu2-fhir-id\"><value value=\"TJxi4Rbf6Cp1aiFxX0ua9XXyVGa2a67Qhz2LcPzxdmAoB\"></value></system></use></identifier><identifier><use value=\"usual\"><type><text value=\"FHIR STU3\"></text></type><system value=\"http://open.epic.com/FHIR/StructureDefinition/patient-fhir-id\"><value value=\"eAB3mDIBBcyUKviyzrxsnAw3\"></value></system></use></identifier><identifier><use value=\"usual\"><type><text value=\"INTERNAL\"></text></type><system value=\"urn:oid:1.2.840.114350.1.13.0.1.7.2.698084\"><value value=\"     Z6130\"></value></system></use></identifier><identifier><use value=\"usual\"><type><text value=\"EPI\"></text></type><system value=\"urn:oid:1.2.840.114350.1.13.0.1.7.5.737384.14\"><value value=\"203714\"></value></system></use></identifier><identifier><use value=\"usual\"><type><text value=\"MYCHARTLOGIN\"></text></type><system value=\"urn:oid:1.2.840.114350.1.13.0.1.7.3.878082.110\"><value value=\"FHIRJANE\"></value></system></use></identifier><identifier><use value=\"usual\"><type><text value=\"WPRINTERNAL\"></text></type><system value=\"urn:oid:1.2.840.114350.1.13.0.1.7.2.878082\"><value value=\"737\"></value></system></use></identifier><active value=\"true\"><name><use value=\"official\"><text value=\"Jane Marie Doe\"><family value=\"Doe\"><given value=\"Jane\"><given value=\"Marie\"></given></given></family></text></use></name><name><use value=\"usual\"><text value=\"Jane Marie Doe\"><family value=\"Doe\"><given value=\"Jane\"><given value=\"Marie\"></given></given></family></text></use></name><gender value=\"female\"><birthdate value=\"2014-11-14\"><deceasedboolean value=\"false\"><address><use value=\"home\"><text value=\"100 Sample Street\r\nJACKSONVILLE FL 32205\r\nUnited States of America\"><line value=\"100 Sample Street\"><city value=\"JACKSONVILLE\"><district value=\"DUVAL\"><state value=\"FL\"><postalcode value=\"32205\"><country value=\"US\"><period><start value=\"2019-05-24\"></start></period></country></postalcode></state></district></city></line></text></use></address><maritalstatus><text value=\"Single\"></text></maritalstatus><communication><extension url=\"http://hl7.org/fhir/StructureDefinition/patient-proficiency\"><extension url=\"type\"><valuecoding><system value=\"http://terminology.hl7.org/CodeSystem/v3-LanguageAbilityMode\"><code value=\"ESP\"><display value=\"Expressed spoken\"></display></code></system></valuecoding></extension></extension><code value=\"ESP\"><language><coding><system value=\"urn:ietf:bcp:47\"><code value=\"en\"><display value=\"English\"></display></code></system></coding><code value=\"en\"><text value=\"English\"></text></code></language><code value=\"en\"><preferred value=\"true\"><extension url=\"http://hl7.org/fhir/StructureDefinition/patient-preferenceType\"><valuecoding><system value=\"http://hl7.org/fhir/language-preference-type\"><code value=\"verbal\"><display value=\"verbal\"></display></code></system></valuecoding></extension></preferred></code></code></communication><code value=\"ESP\"><code value=\"en\"><code value=\"verbal\"><generalpractitioner><reference value=\"Practitioner/eoScyX3bs1SY.2lMoHCGcVw3\"><type value=\"Practitioner\"><display value=\"Physician\"></display></type></reference></generalpractitioner><managingorganization><reference value=\"Organization/enRyWnSP963FYDpoks4NHOA3\"><display value=\"EHS Service Area\"></display></reference></managingorganization></code></code></code></deceasedboolean></birthdate></gender></active></code></code></code></id></patient>";
            string result = ExtractMRNFromXml(xmlInput);
        }
        /// <summary>
        /// Never throws to the caller: it returns the found value, the fixed text "MRN not found",
        /// or "Error: " plus the exception message, so callers can tell these apart only by
        /// comparing strings.
        /// </summary>
        public static string ExtractMRNFromXml(string xml)
        {
            try
            {
                // Parse throws on malformed XML or a null argument; the catch at the end turns
                // either case into a returned "Error: " string.
                System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Parse(xml);
                System.Xml.Linq.XNamespace ns = "http://hl7.org/fhir";

                // Enumerate all identifier elements
                foreach (var identifier in doc.Descendants(ns + "identifier"))
                {
                    // The lookup follows the nesting identifier/use/type/text, each step a direct
                    // child, so an identifier missing any level is skipped rather than failing.
                    var use = identifier.Element(ns + "use");
                    if (use == null)
                        continue;

                    var type = use.Element(ns + "type");
                    if (type == null)
                        continue;

                    var text = type.Element(ns + "text");
                    // The attribute is fetched without the namespace because unprefixed attributes
                    // belong to no namespace, even under a default xmlns.
                    if (text == null || text.Attribute("value") == null)
                        continue;

                    string typeText = text.Attribute("value").Value.Trim();
                    // The trim and case-insensitive ordinal compare let " epi " match "EPI"; any
                    // other type text moves on to the next identifier.
                    if (!typeText.Equals("EPI", StringComparison.OrdinalIgnoreCase))
                        continue;

                    // Found EPI
                    var system = use.Element(ns + "system");
                    // system is read as a child of use, not as a sibling of it, which matches how
                    // the sample nests it.
                    if (system == null)
                        continue;

                    var value = system.Element(ns + "value");
                    // The first match in document order wins, and its value is returned untrimmed,
                    // so "  42" comes back with its spaces; if value is absent the loop keeps
                    // searching later identifiers.
                    if (value != null && value.Attribute("value") != null)
                        return value.Attribute("value").Value;
                }

                // Reached when no identifier passes every check, including when the document has
                // no identifier elements at all.
                return "MRN not found";
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Loops until it finds a six-digit string that no VMeetings row uses as HostKey, checking
        /// each candidate against the database inside one unit-of-work scope.
        /// </summary>
        private string Generate6DigitUId()
        {

            // The using block disposes the scope even on the return from inside the loop.
            using (UnitOfWorkScope context = new UnitOfWorkScope())
            {
                //create unique uID
                System.Random RNG = new Random();
                string uId = "";
                bool flag = false;
                while (!flag)
                {
                    // Each of the six positions picks one of ten digits via RNG.Next(0, 10), so
                    // leading zeros are kept, e.g. "004217", giving 1,000,000 possible keys.
                    uId = new string(Enumerable.Range(0, 6).Select(x => "0123456789"[RNG.Next(0, "0123456789".Length)]).ToArray());
                    // A count of zero means the key is free and ends the loop; otherwise a new
                    // candidate is drawn and checked again.
                    flag = context.DbContext.VMeetings.Count(x => x.HostKey == uId) <= 0;
                }

                return uId;
            }
        }

        private int GetWeekOfYear(DateTime date)
        {
            var cul = System.Globalization.CultureInfo.CurrentCulture;
            // With CalendarWeekRule.FirstDay and Monday as the first day, the week holding January
            // 1 is week 1 however short it is: if January 1 is a Sunday, it is week 1 and Monday
            // January 2 starts week 2.
            return cul.Calendar.GetWeekOfYear(date, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
        }

        /// <summary>
        /// Configures the API wrapper and runs a create-then-list sequence against it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ZoomAPIs2s.APIInfo ZAPI = new ZoomAPIs2s.APIInfo();
            ZAPI.AccountId = "YOUR_ACCOUNT_ID";
            ZAPI.apiKey = "YOUR_API_KEY";
            ZAPI.apiSecret = "YOUR_API_SECRET";
            ZAPI.apiSite = "https://zoom.us";
            ZAPI.HostUserId = "YOUR_HOST_USER_ID";

            string q = "api_site=" + ZAPI.apiSite + "&api_key=" + ZAPI.apiKey + "&api_secret=" + ZAPI.apiSecret + "&host_id=" + ZAPI.HostUserId + "&account_id=" + ZAPI.AccountId;
            // Built only after every APIInfo field is set, since the constructor receives that
            // object.
            ZoomAPIs2s ZoomAPIs2s = new ZoomAPIs2s(ZAPI);

            // Generate6DigitUId is evaluated as an argument, so its database uniqueness check
            // completes before the create request is made.
            var response = ZoomAPIs2s.User_Create_Auto(ZoomAPIs2s.UserType.Pro, "clinic.example", Generate6DigitUId());
            // Called after the create, so the returned list is fetched once that request has
            // finished.
            var users = ZoomAPIs2s.User_List();
        }
    }
}
