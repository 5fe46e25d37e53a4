/*
 * Stores a plain-text upload of key=value lines as vitals for the patient who owns the sending
 * device. Post fills ForaItems from the body by property name and finds the active VitalDevice by
 * serial number. getVitalsRequest, through parseDataTypeItems and parseDateTime, then builds an
 * AddVitalsRequest tagged with patient and device ids, which goes out through a MiviVan utility
 * client signed in as a serviceadmin user. Replies are text/plain codes: 200; 400 with 2002 or
 * 4004 for an unknown device or unparsable data; or 500 with an empty body when the service
 * account is missing or rejected.
 */
using System;
using System.Web.Http;
using System.Linq;
using System.Net.Http;
using System.Web;
using log4net;
using System.Net;
using MiteRen;
using SecondOpinion.MiviVan;
using System.Text;
using System.Text.RegularExpressions;

namespace SecondOpinion.RESTApi.Controllers.v3
{
    public class ForaDataUploadController : ApiController
    {

        /// <summary>
        /// Shared logger from the MiteRenBus instance; each step of the upload logs through it, the
        /// raw request body included.
        /// </summary>
        private ILog Log = MiteRenBus.Instance.Log;

        // POST api/ForaDataUpload
        public HttpResponseMessage Post()
        {
                // Blocks on the body read. 4005 is only a starting value, since each return path
                // sets its own code.
                var responseMsg = new HttpResponseMessage();
                var respStatusCode = HttpStatusCode.BadRequest;
                var respContent = "4005";

                Log.Info("1/3 Were in ForaDataUploadController");

                var content = this.Request.Content;
                string textContent = content.ReadAsStringAsync().Result;
                Log.Info("2/3 received textContent: " + textContent);

                ForaItems foraItems = new ForaItems();

                // Each public property of ForaItems is a key looked up in the body, so adding a
                // property adds a key. The pattern takes the first Name= in any case and, since .
                // stops at a newline, runs to the end of that line: for DataType=2 followed by CR
                // LF the match is DataType=2 plus CR, the name is removed and Trim leaves 2.
                foreach (var property in typeof(ForaItems).GetProperties())
                {
                    Regex reRequestedValue = new Regex(property.Name + "=.+", RegexOptions.IgnoreCase);
                    Match matchReqValue = reRequestedValue.Match(textContent);

                    string item = matchReqValue.Value;
                    // A key absent from the body leaves its property null, and the later steps
                    // reject the upload wherever that key is needed.
                    if (!string.IsNullOrEmpty(item))
                    {
                        string itemValue = item.Replace(property.Name + "=", "");
                        try
                        {
                            // A failure to set the value is swallowed, leaving that property
                            // unset.
                            foraItems.GetType().GetProperty(property.Name).SetValue(foraItems, itemValue.Trim(), null);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

                using (var scope = new UnitOfWorkScope())
                {
                    // Serial numbers match ignoring case, and only a device whose RemovedDt year
                    // is before 1800, taken here as not removed, is used; the first such match
                    // wins.
                    VitalDevice vitalDevice = scope.DbContext.VitalDevices.Where(d => d.SerialNumber.Equals(foraItems.DeviceID, StringComparison.OrdinalIgnoreCase) && d.RemovedDt.Year < 1800).FirstOrDefault();
                    if (vitalDevice == null)
                    {
                        Log.Info("Unable to match device to patient");
                        // An unknown device answers 400 with body 2002 before any vitals are
                        // parsed.
                        respContent = "2002";
                        responseMsg = Request.CreateResponse(respStatusCode);
                        responseMsg.Content = new StringContent(respContent, Encoding.UTF8, "text/plain");

                        return responseMsg;
                    }

                    // Null means the data type, the timestamp or a needed value could not be
                    // parsed; that answers 400 with body 4004.
                    AddVitalsRequest vitalsReq = getVitalsRequest(foraItems, vitalDevice);
                    if (vitalsReq == null)
                    {
                        Log.Info("Retuning error 4004");
                        respContent = "4004";
                        responseMsg = Request.CreateResponse(respStatusCode);
                        responseMsg.Content = new StringContent(respContent, Encoding.UTF8, "text/plain");
                        return responseMsg;
                    }

                    SecondOpinion.MiviVan.utility soutil = new SecondOpinion.MiviVan.utility();
                    // Timeout is in milliseconds, so 600000 is ten minutes; the cookie container
                    // lets any cookies set during AndroidAuth go out with AddVitals on the same
                    // client.
                    soutil.Timeout = 600000;
                    soutil.CookieContainer = new System.Net.CookieContainer();

                    // The first user whose Roles contains serviceadmin acts for the upload, with
                    // its stored UserName and Password.
                    User serviceAcc = scope.DbContext.Users.Where(u => u.Roles.Contains("serviceadmin")).FirstOrDefault();
                    if (serviceAcc != null)
                    {
                        if (soutil.AndroidAuth(serviceAcc.UserName, serviceAcc.Password).Authenticated)
                        {
                            Log.Info("Adding Vitals");
                            // The return of AddVitals is not checked, so once sign-in succeeds the
                            // flow reaches the 200 reply below unless the call throws.
                            soutil.AddVitals(vitalsReq);
                        }
                        else
                        {
                            // A rejected sign-in answers 500 with an empty body and sends no
                            // vitals.
                            Log.Info("Unable to use service account");
                            Log.Info("Retuning error 500");
                            respContent = "";
                            respStatusCode = HttpStatusCode.InternalServerError;
                            responseMsg = Request.CreateResponse(respStatusCode);
                            responseMsg.Content = new StringContent(respContent, Encoding.UTF8, "text/plain");

                            return responseMsg;
                        }
                    }
                    else
                    {
                        // With no serviceadmin user the reply is also 500 with an empty body.
                        Log.Info("Unable to locate an service account");
                        Log.Info("Retuning error 500");
                        respContent = "";
                        respStatusCode = HttpStatusCode.InternalServerError;
                        responseMsg = Request.CreateResponse(respStatusCode);
                        responseMsg.Content = new StringContent(respContent, Encoding.UTF8, "text/plain");

                        return responseMsg;
                    }
                }

                // Success is reported both as status 200 and as the text 200 in the body.
                respStatusCode = HttpStatusCode.OK;
                respContent = "200";

                Log.Info("3/3 returning: " + respContent);

                responseMsg = Request.CreateResponse(respStatusCode);
                responseMsg.Content = new StringContent(respContent, Encoding.UTF8, "text/plain");

                return responseMsg;
        }

        /// <summary>
        /// Returns the parsed request with patientID and vitalDeviceID copied from the device and
        /// its Patient, or null when parsing fails; device.Patient is read without a check, so it
        /// must be set.
        /// </summary>
        private AddVitalsRequest getVitalsRequest(ForaItems foraItems, VitalDevice device)
        {
            AddVitalsRequest addVitalsRequest = this.parseDataTypeItems(foraItems);
            if (addVitalsRequest != null)
            {
                addVitalsRequest.patientID = device.Patient.PatientID;
                addVitalsRequest.vitalDeviceID = device.VitalDeviceID;

                return addVitalsRequest;
            }

            return null;
        }

        /// <summary>
        /// Fills CreatedDtTm from the six date and time strings and returns true, or returns false
        /// with CreatedDtTm unset. int.Parse throws on a null or non-numeric part, and the DateTime
        /// constructor throws on an impossible date such as Month 13; both land in the catch.
        /// </summary>
        private bool parseDateTime(ForaItems foraItems, AddVitalsRequest addVitalsRequest)
        {
            int year = -1;
            int month = -1;
            int day = -1;
            int hour = -1;
            int minute = -1;
            int second = -1;

            try
            {
                year = int.Parse(foraItems.Year);
                month = int.Parse(foraItems.Month);
                day = int.Parse(foraItems.Day);
                hour = int.Parse(foraItems.Hour);
                minute = int.Parse(foraItems.Minute);
                second = int.Parse(foraItems.Second);
                addVitalsRequest.CreatedDtTm = new DateTime(year, month, day, hour, minute, second);

                return true;
            }
            catch (Exception)
            {
                Log.Info("Error parsing DateTime");
                return false;
            }
        }

        /// <summary>
        /// Checks the data type, then the timestamp, then the values for that type, returning null
        /// at the first failure. double.TryParse follows the server's current culture for the
        /// decimal separator.
        /// </summary>
        private AddVitalsRequest parseDataTypeItems(ForaItems foraItems)
        {
            AddVitalsRequest addVitalsRequest = new AddVitalsRequest();

            int dataType = -1;
            if (int.TryParse(foraItems.DataType, out dataType))
            {
                //parse DateTime info
                if (this.parseDateTime(foraItems, addVitalsRequest))
                {
                    // Type 1 is glucose, 2 blood pressure with pulse, 7 SpO2 with pulse and 8
                    // weight. Whole-number readings go through Math.Round, which rounds halves to
                    // even, so 120.5 becomes 120 and 121.5 becomes 122.
                    switch (dataType)
                    {
                        case 1:
                            double glucose = -1;
                            if (double.TryParse(foraItems.Value1, out glucose))
                            {
                                addVitalsRequest.BloodSugar = new GlucoseVitalss();
                                // Glucose is kept as a whole number with fixed mg/dl units and
                                // stamped with the reading time from parseDateTime.
                                addVitalsRequest.BloodSugar.Value = int.Parse(Math.Round(glucose, 0).ToString());

                                addVitalsRequest.BloodSugar.Units = "mg/dl";
                                addVitalsRequest.BloodSugar.TimeStamp = addVitalsRequest.CreatedDtTm;
                            }
                            else
                            {
                                Log.Info("Unable to parse Glucose");

                                return null;
                            }
                            return addVitalsRequest;
                        case 7:
                            double SPO2 = -1;
                            if (double.TryParse(foraItems.Value1, out SPO2))
                            {
                                // SpO2 is set before the pulse is parsed, but a bad pulse still
                                // discards the whole request through the null return.
                                addVitalsRequest.SPO2 = int.Parse(Math.Round(SPO2, 0).ToString());
                                addVitalsRequest.SPO2Units = "%";

                                double SpO2Pulse = -1;
                                if (double.TryParse(foraItems.Value2, out SpO2Pulse))
                                {
                                    addVitalsRequest.PP = int.Parse(Math.Round(SpO2Pulse, 0).ToString());
                                    addVitalsRequest.PPUnits = "BPM"; //Fora does not provide units
                                }
                                else
                                {
                                    Log.Info("Unable to parse SpO2 Pulse");
                                    return null;
                                }
                            }
                            else
                            {
                                Log.Info("Unable to parse SpO2");
                                return null;
                                }
                            return addVitalsRequest;
                        case 8:
                            double weight = -1;
                            if (double.TryParse(foraItems.Value1, out weight))
                            {
                                // Weight is kept as the parsed double, unrounded, and no units
                                // field is set for it.
                                addVitalsRequest.WeightKGS = weight;
                            }
                            else
                            {
                                Log.Info("Unable to parse weightKg");
                                return null;
                                }
                            return addVitalsRequest;
                        case 2:
                            double bpSYS = -1;
                            // Value1, Value2 and Value3 are read as systolic, diastolic and pulse;
                            // all three must parse or the request is dropped.
                            if (double.TryParse(foraItems.Value1, out bpSYS))
                            {
                                addVitalsRequest.NIBPSYS = int.Parse(Math.Round(bpSYS, 0).ToString());
                                addVitalsRequest.NIBPUnits = "mmHg";

                                double bpDIA = -1;
                                if (double.TryParse(foraItems.Value2, out bpDIA))
                                {
                                    addVitalsRequest.NIBPDIA = int.Parse(Math.Round(bpDIA, 0).ToString());

                                    double bpPulse = -1;
                                    if (double.TryParse(foraItems.Value3, out bpPulse))
                                    {
                                        addVitalsRequest.PULS = int.Parse(Math.Round(bpPulse, 0).ToString());
                                        addVitalsRequest.PULSUnits = "BPM"; //Fora does not provide units
                                    }
                                    else
                                    {
                                        Log.Info("Unable to parse BP Pulse");
                                        return null;
                                    }
                                }
                                else
                                {
                                    Log.Info("Unable to parse BP Diastolic");
                                    return null;
                                }
                            }
                            else
                            {
                                Log.Info("Unable to parse BP Systolic");
                                return null;
                            }
                            return addVitalsRequest;
                        default:
                            break;
                    }
                }
                else
                {
                    Log.Info("Unable to parse DateTime");
                    return null;
                }
            }
            else
            {
                Log.Info("Unable to parse dataType");
                return null;
            }

            // Reached only through the default case, when the data type is a number with no
            // handler, such as 3.
            Log.Info("Unable to parse dataType");
            return null;
        }

        /// <summary>
        /// Its property names are the keys Post searches for in the body, ignoring case; values
        /// stay raw trimmed strings until parseDataTypeItems reads them.
        /// </summary>
        public class ForaItems
        {
            //Gateway Type
            public string GatewayType { get; set; }
            // Gateway ID
            public string GatewayID { get; set; }
            //Gateway Ver
            [Optional] public string GatewayVer { get; set; }
            //Device Type
            public string DeviceType { get; set; }
            // Device ID
            public string DeviceID { get; set; }
            //Device Ver
            [Optional] public string DeviceVer { get; set; }
            //Extension ID
            public string ExtensionID { get; set; }
            // Date year
            public string Year { get; set; }
            // Date Month
            public string Month { get; set; }
            // Date Day
            public string Day { get; set; }
            // Time Hour
            public string Hour { get; set; }
            // Time Minute
            public string Minute { get; set; }
            // Time Second
            public string Second { get; set; }
            // Data Type
            public string DataType { get; set; }
            // Data1
            public string Value1 { get; set; }
            // Data2
            public string Value2 { get; set; }
            // Data3
            public string Value3 { get; set; }
            // Data4
            public string Value4 { get; set; }
            // Data5
            public string Value5 { get; set; }
            // Data6
            public string Value6 { get; set; }
            // Data7
            public string Value7 { get; set; }
            // IMEI
            [Optional] public string IMEI { get; set; }
            // SIM_ID
            [Optional] public string SIMID { get; set; }
            // Slot
            [Optional] public string Slot { get; set; }
            [Optional] public string GroupID { get; set; }
            // Patient ID
            [Optional] public string PatientID { get; set; }
            // Note
            [Optional] public string Note { get; set; }
        }

        /// <summary>
        /// Marks ForaItems properties; isOptional reports whether a property carries this marker.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        class OptionalAttribute : Attribute
        {
            public static bool isOptional(System.Reflection.PropertyInfo prop)
            {
                return prop.GetCustomAttributes(false).Any(a => a is OptionalAttribute);
            }
        }
    }
}
