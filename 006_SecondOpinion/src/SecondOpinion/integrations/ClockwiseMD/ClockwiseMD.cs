/*
 * Links an incoming request to an appointment on the ClockwiseMD REST API. QueryStringHandler
 * pulls the reserved_at timestamp and hospital_name out of the request. API then resolves the
 * hospital name to an id, finds that hospital's appointment for the reserved day whose expected
 * callback time equals the converted timestamp, fetches it, and can write one custom field back.
 * Each call opens its own WebClient or HttpClient, sends the authToken header, and reports failure
 * by returning null or false instead of throwing.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Web;

namespace SecondOpinion.integrations.ClockwiseMD
{
    public class ClockwiseMD
    {
        #region QueryStringHandler

        public static class QueryStringHandler
        {
            /// <summary>
            /// Returns null when the request has no reserved_at value; otherwise the value is read
            /// as a millisecond Unix timestamp and returned in three forms.
            /// </summary>
            public static ReservedAtInfo GetReservedAtQueryString(HttpRequest request)
            {

                if (request["reserved_at"] != null)
                {
                    String reservedAt = request["reserved_at"];

                    int length = reservedAt.Length;
                    // Shorter values are right-padded with zeros to 13 digits, so a seconds stamp
                    // becomes milliseconds: "1234567890" gains three zeros and becomes
                    // "1234567890000". Values of 13 or more digits are kept as they are.
                    int amountZeroesRequired = 13 - length;

                    while (amountZeroesRequired > 0)
                    {
                        amountZeroesRequired--;
                        reservedAt += "0";
                    }

                    long ms;
                    // The TryParse result is ignored, so a non-numeric value leaves ms at 0 and
                    // converts to the Unix epoch.
                    long.TryParse(reservedAt, out ms);

                    TimeSpan result = TimeSpan.FromMilliseconds(ms);

                    DateTime before = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // The UTC instant is shifted to the server's local time zone, so Converted
                    // carries the server's offset in its K part.
                    DateTime AfterAddingMs = (before + result).ToLocalTime();

                    string yyyymmddDate = AfterAddingMs.ToString("yyyy-MM-ddTHH:mm:ss.fffK");
                    // YYYYMMDD_Formated keeps the first ten characters, the yyyy-MM-dd date, which
                    // GetAppointmentId puts into its URL; Converted is the value appointments are
                    // matched against.
                    return new ReservedAtInfo
                    {
                        Converted = yyyymmddDate,
                        UnixTimeStamp = reservedAt,
                        YYYYMMDD_Formated = yyyymmddDate.Substring(0, 10)
                    };
                }

                return null;

            }


            public class ReservedAtInfo
            {
                public string UnixTimeStamp { get; set; }

                public string Converted { get; set; }
                public string YYYYMMDD_Formated { get; set; }
            }

            public static string GetHospitalNameQueryString(HttpRequest request,ILog log)
            {
                // These ServicePointManager settings apply to the whole process, so later
                // WebClient calls in API also use TLS 1.2.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if (request["hospital_name"] != null)
                {

                    var result = request["hospital_name"];
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Plus signs become spaces before the name is logged and returned;
                        // GetHospitalId compares this result exactly against the API's hospital
                        // names.
                        result = result.Replace("+", " ");
                    }
                    log.Info("ClockwiseMD: " + result);
                    return result;
                }
                else
                {
                    log.Info("ClockwiseMD: didnt find hospital_name");
                    return null;
                }
            }
        }


        #endregion


        public class API
        {

            string APIPrefix = "https://api.clockwisemd.com/v1/";

            /// <summary>
            /// Sent as the Authtoken header on every request made by this class.
            /// </summary>
            string authToken = "YOUR_AUTH_TOKEN";
            string OrganizationID = "YOUR_ORGANIZATION_ID";

            /// <summary>
            /// Downloads the full hospital list and returns the id of the first hospital whose name
            /// equals hospitalName exactly, case included, or null when none matches or the request
            /// fails.
            /// </summary>
            public string GetHospitalId(string hospitalName,ILog log)
            {
                string implicitHospitalId = null;
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Authtoken", authToken);
                    var response = "";
                    string Url = APIPrefix + "hospitals?details=true";
                    try
                    {

                        var stream = client.OpenRead(Url);
                        var streamReader = new System.IO.StreamReader(stream);
                        // Only the last non-empty line of the body is kept, so the JSON must
                        // arrive on a single line or be complete on its final one.
                        while (!streamReader.EndOfStream)
                        {
                            var responseLine = streamReader.ReadLine();
                            if (!string.IsNullOrEmpty(responseLine))
                            {
                                response = responseLine;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs each message down the inner-exception chain; the method then goes
                        // on with an empty response.
                        while (ex != null)
                        {
                            log.Info("ClockwiseMD: " + ex.Message);
                            ex = ex.InnerException;

                        }
                    }


                    List<Hospital> jsonSerializedResponse = JsonConvert.DeserializeObject<List<Hospital>>(response);
                    // The ?? fallback lets a null deserialization result yield an empty list and
                    // so a null id.
                    var clockwiseMDHospital = (jsonSerializedResponse ?? new List<Hospital>()).Where( x => x.name == hospitalName).FirstOrDefault();
                    

                    if (clockwiseMDHospital != null)
                    {
                        implicitHospitalId = clockwiseMDHospital.id;
                    }
                }
                return implicitHospitalId;
            }

            /// <summary>
            /// Lists the hospital's appointments for the reserved date and returns the id of the
            /// first one whose first_expected_callback_time string equals reservedAtInfo.Converted
            /// character for character, so format, offset and milliseconds must all match.
            /// </summary>
            public string GetAppointmentId(string hospitalId, QueryStringHandler.ReservedAtInfo reservedAtInfo)
            {
                string appointmentId = null;
                using (WebClient client = new WebClient())
                {

                    client.Headers.Add("Authtoken", authToken);
                    var response = "";
                    string Url = APIPrefix + "hospitals/"+hospitalId+ "/appointments/date/" + reservedAtInfo.YYYYMMDD_Formated;
                    // Any error here is swallowed without logging, unlike GetHospitalId, and
                    // leaves the response empty.
                    try
                    {
                        var stream = client.OpenRead(Url);
                        var streamReader = new System.IO.StreamReader(stream);
                        while (!streamReader.EndOfStream)
                        {
                            var responseLine = streamReader.ReadLine();
                            if (!string.IsNullOrEmpty(responseLine))
                            {
                                response = responseLine;
                            }
                        }
                    }
                    catch
                    {
                    }

                    List<HospitalAppointment> jsonSerializedResponse = JsonConvert.DeserializeObject<List<HospitalAppointment>>(response);
                    var appointment = (jsonSerializedResponse ?? new List<HospitalAppointment>()).Where(x => x.first_expected_callback_time == reservedAtInfo.Converted).FirstOrDefault();


                    if (appointment != null)
                    {
                        appointmentId = appointment.id;
                    }
                }
                return appointmentId;
            }

            /// <summary>
            /// Fetches one appointment with wait time and custom fields included; a failed request
            /// is swallowed and the empty response is still handed to the deserializer.
            /// </summary>
            public Appointment GetAppointment (string appointmentId)
            {
                Appointment appointment = null;
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Authtoken", authToken);
                    var response = "";
                    string Url = APIPrefix + "appointments/" + appointmentId + "?include_wait_time=true&include_custom_fields=true";
                    try
                    {

                        var stream = client.OpenRead(Url);
                        var streamReader = new System.IO.StreamReader(stream);
                        while (!streamReader.EndOfStream)
                        {
                            var responseLine = streamReader.ReadLine();
                            if (!string.IsNullOrEmpty(responseLine))
                            {
                                response = responseLine;
                            }
                        }
                    }
                    catch
                    {
                    }


                    appointment = JsonConvert.DeserializeObject<Appointment>(response);
                }
                return appointment;
            }

            /// <summary>
            /// Sends the given custom field's id and value as a PUT and returns whether the API
            /// answered with a success status; any exception, including a network failure, returns
            /// false.
            /// </summary>
            public bool UpdateAppointment(string appointmentId , AppointmentExtraField reason)
            {
                bool isSuccessStatusCode = false;
                // JsonConvert.ToString quotes and escapes both parts, so id "12" with value "late"
                // gives {"custom_fields":{"12": "late"}}.
                string contentString = "{\"custom_fields\":{" + JsonConvert.ToString(reason.custom_field_id) + ": " + JsonConvert.ToString(reason.value) + "}}";
                string Url = APIPrefix + "appointments/"+ appointmentId + "/update";

                using (HttpClient client = new HttpClient())
                {
                    try
                    {
                        client.DefaultRequestHeaders.Add("AuthToken", authToken);
                        var content = new StringContent(contentString, Encoding.UTF8, "application/json");
                        // Reading .Result blocks the calling thread until the PUT completes; a
                        // failure surfaces as an exception caught below.
                        var result = client.PutAsync(Url, content).Result;
                        
                        isSuccessStatusCode = result.IsSuccessStatusCode;
                    } catch (Exception ex)
                    {
                        isSuccessStatusCode = false;
                    }
                }


                return isSuccessStatusCode;
            }


            public class HospitalAppointment
            {
                public string id { get; set; }

                /// <summary>
                /// Compared as text against ReservedAtInfo.Converted in GetAppointmentId.
                /// </summary>
                public string first_expected_callback_time { get;set;}
                
            }

            public class Hospital
            {
                public string id { get; set; }

                public string name { get; set; }

            }

            public class Appointment
            {
                public string first_name { get; set; }

                public string last_name { get; set; }
                public string email { get; set; }

                public DateTime reserved_expected_callback_time { get; set; }

                public DateTime current_expected_callback_time { get; set; }

                /// <summary>
                /// Entries here have the same shape that UpdateAppointment takes for its reason
                /// argument.
                /// </summary>
                public List<AppointmentExtraField> extra_fields { get; set; }

            }

            public class AppointmentExtraField
            {
                public string custom_field_id { get;set; }
                public string key { get; set; }

                public string value { get; set; }
            }

        }
    }
}
