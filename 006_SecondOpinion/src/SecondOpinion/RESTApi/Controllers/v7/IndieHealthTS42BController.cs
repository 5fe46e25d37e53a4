/*
 * Receives a temperature reading from a registered device, checks the caller's developer key and
 * the device serial number against the database, and forwards new readings to the MiviVan utility
 * service. The handler runs under a shared lock and converts and rounds the value to both scales.
 * It skips the insert when the same patient and device already have that Fahrenheit value within
 * ten minutes of the capture time. Insertion goes in a fixed order: authenticate as a serviceadmin
 * user, then call AddVitals on the same proxy.
 */
using MiteRen;
using SecondOpinion.RESTApi.v7.CRACRequest;
using SecondOpinion.RESTApi.v7.CRACResponse;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace SecondOpinion.RESTApi.Controllers.v7
{
    public class IndieHealthTS42BController : ApiController
    {
        private IMiteRenBus Bus = MiteRenBus.Instance;

        private log4net.ILog _Log = MiteRenBus.Instance.Log;

        /// <summary>
        /// Returns 400 for an unknown key or serial, 200 for an added or duplicate reading, and 500
        /// for service failures; a CaptureDateTime not in the expected format throws out of the
        /// method instead of producing a response.
        /// </summary>
        public HttpResponseMessage Post(IndieHealthTS42BRequest request)
        {
            // The lock spans the duplicate check and the insert, so two identical readings handled
            // by this process cannot both pass the check.
            lock (Global.lock_IndieHealthTS42B_v7API)
            {
                var response = new IndieHealthTS42BResponse(HttpStatusCode.Unauthorized);

                using (var context = new UnitOfWorkScope())
                {
                    var appDeveloper = context.DbContext.RstAppDevelopers.Where(x => x.AppDeveloperKey == request.AppDeveloperKey).FirstOrDefault();

                    if (appDeveloper != null)
                    {
                        // Serial numbers match case-insensitively, so ab12 and AB12 find the same
                        // device; that device's Patient supplies the patient ID for both the
                        // duplicate check and the insert.
                        var vitalDevice = context.DbContext.VitalDevices.Where(x => x.SerialNumber.Equals(request.SerialNumber, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                        if (vitalDevice != null)
                        {
                            var captureDateTime = ParseDateTime(request.CaptureDateTime);

                            // A capture time of 14:30 gives a window of 14:20 to 14:40, both ends
                            // inclusive.
                            var lowCapDateTime = captureDateTime.AddMinutes(-10.0);
                            var highCapDateTime = captureDateTime.AddMinutes(10.0);

                            // Formatting with "0.##" and parsing back rounds to two decimals, so
                            // the value compared against stored vitals is the same one sent to
                            // AddVitals; for example, Fahrenheit 98.6 gives 98.6 here and (98.6 -
                            // 32) * 5 / 9 = 37 for Celsius.
                            var temperatureF = double.Parse((request.Unit == "Fahrenheit" ? request.Value : (request.Value * 9.0 / 5.0 + 32.0)).ToString("0.##"));
                            var temperatureC = double.Parse((request.Unit == "Celcius" ? request.Value : ((request.Value - 32.0) * 5.0 / 9.0)).ToString("0.##"));

                            // Duplicates are detected on the Fahrenheit value only, by exact
                            // equality after the rounding above.
                            var bExists = context.DbContext.Vitals.Any(x => x.Patient.PatientID == vitalDevice.Patient.PatientID && x.VitalDevice.VitalDeviceID == vitalDevice.VitalDeviceID && lowCapDateTime <= x.CreatedDt && highCapDateTime >= x.CreatedDt && x.TemperatureF == temperatureF);

                            if (!bExists)
                            {
                                var addVitalsRequest = new SecondOpinion.MiviVan.AddVitalsRequest();

                                addVitalsRequest.patientID = vitalDevice.Patient.PatientID;
                                addVitalsRequest.vitalDeviceID = vitalDevice.VitalDeviceID;
                                addVitalsRequest.CreatedDtTm = captureDateTime;
                                addVitalsRequest.TemperatureF = temperatureF;
                                addVitalsRequest.TemperatureC = temperatureC;

                                var proxy = new SecondOpinion.MiviVan.utility();

                                proxy.Timeout = 600000; // 10 minutes
                                // A fresh container lets cookies set by AndroidAuth on this proxy
                                // be sent with the AddVitals call that follows.
                                proxy.CookieContainer = new System.Net.CookieContainer(); // don't need to keep alive

                                // The first user whose Roles contain "serviceadmin" supplies the
                                // credentials for the service login.
                                var serviceAdmin = context.DbContext.Users.Where(u => u.Roles.Contains("serviceadmin")).FirstOrDefault();

                                if (serviceAdmin != null)
                                {
                                    var sUrl = proxy.Url;

                                    try
                                    {
                                        // AddVitals is only attempted after authentication
                                        // succeeds on the same proxy instance.
                                        var authResponse = proxy.AndroidAuth(serviceAdmin.UserName, serviceAdmin.Password);

                                        if (authResponse.Authenticated)
                                        {
                                            var bAdded = proxy.AddVitals(addVitalsRequest);

                                            if (bAdded)
                                            {
                                                response = new IndieHealthTS42BResponse(HttpStatusCode.OK);
                                            }
                                            else
                                            {
                                                response.SetStatus(HttpStatusCode.InternalServerError, "Could not add vitals to db.");
                                            }
                                        }
                                        else
                                        {
                                            response.SetStatus(HttpStatusCode.InternalServerError, "Service account error. Contact MiteRen Telemedicine Solutions Inc.");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception from login or insert becomes a 500
                                        // carrying the exception message.
                                        response.SetStatus(HttpStatusCode.InternalServerError, ex.Message);
                                    }
                                }
                                else
                                {
                                    response.SetStatus(HttpStatusCode.InternalServerError, "Service account error. Contact MiteRen Telemedicine Solutions Inc.");
                                }
                            }
                            else
                            {
                                // A duplicate reading still reports success, so resending the same
                                // reading does not create a second record.
                                response = new IndieHealthTS42BResponse(HttpStatusCode.OK);
                            }
                        }
                        else
                        {
                            response.SetStatus(HttpStatusCode.BadRequest, "SerialNumber not registered to any patient.");
                        }
                    }
                    else
                    {
                        response.SetStatus(HttpStatusCode.BadRequest, "AppDeveloperKey is invalid.");
                    }
                }

                return Request.CreateResponse<iResponse>(response.ReturnStatus, response);
            }
        }

        private DateTime ParseDateTime(string captureDateTime)
        {
            // Expects, for example, "03-15-2024 14:30" with a 24-hour clock; any other layout
            // makes ParseExact throw a FormatException.
            var format = "MM-dd-yyyy HH:mm";

            return DateTime.ParseExact(captureDateTime, format, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
