/*
 * Calls an Epic FHIR R4 server to search appointments and to read single Appointment or Location
 * resources, and turns a search Bundle into simple summaries. Each request method validates its
 * inputs, builds a URL under /api/FHIR/R4 and sends one blocking GET with a bearer token, a FHIR
 * JSON Accept header and a 30-second timeout. On success it returns the raw JSON body. On missing
 * input, a non-success status or an exception it returns a readable message instead, so callers
 * must tell the two apart by content. ParseAppointmentSummariesFromBundle takes the JSON from
 * SearchAppointments and keeps only Appointment resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;

namespace SecondOpinion.bStrap2.epic
{
    public static class EpicFhirAppointments
    {
        /// <summary>
        /// Search appointments via Epic's FHIR API:
        /// GET {fhirBaseUrl}/api/FHIR/R4/Appointment?patient={pid}&date=ge{start}&date=lt{end}&_count=50
        /// </summary>
        public static string SearchAppointments(
            string accessToken,
            string fhirBaseUrl,
            string patientFhirId,
            DateTimeOffset rangeStartUtc,
            DateTimeOffset rangeEndUtc,
            string statusCsv = null, // e.g. "booked,pending"
            int count = 50,
            bool sortByDate = true,
            bool includeParticipants = false,
            bool patientParamAsReference = false)
        {
            // Missing arguments return a message rather than throwing, matching how HTTP failures
            // are reported below.
            if (string.IsNullOrWhiteSpace(accessToken))
                return "SearchAppointments: accessToken is required.";
            if (string.IsNullOrWhiteSpace(fhirBaseUrl))
                return "SearchAppointments: fhirBaseUrl is required.";
            if (string.IsNullOrWhiteSpace(patientFhirId))
                return "SearchAppointments: patientFhirId is required.";

            // Trailing slashes are removed so a base URL ending in '/' does not produce '//api' in
            // the path.
            string baseUrl = fhirBaseUrl.TrimEnd('/');

            // ✅ Epic uses /api/FHIR/R4 prefix (NOT /r4)
            string endpoint = baseUrl + "/api/FHIR/R4/Appointment";

            // Build date filter: date=ge... & date=lt...
            string startUtc = rangeStartUtc.ToUniversalTime().ToString("o"); // e.g. 2026-02-15T06:59:47.8602900+00:00
            // ToUniversalTime on a DateTimeOffset sets the offset to zero, so both round-trip
            // strings end in '+00:00'.
            string endUtc = rangeEndUtc.ToUniversalTime().ToString("o");   // e.g. 2026-02-22T06:59:47.8602900+00:00

            string patientParam = patientFhirId;
            // With the flag set, an ID 'abc' becomes 'Patient/abc'. An ID 'patient/abc' is kept as
            // given because the prefix check ignores case. The slash is later escaped to %2F.
            if (patientParamAsReference)
            {
                // Epic may insist patient=Patient/xxx
                if (!patientParam.StartsWith("Patient/", StringComparison.OrdinalIgnoreCase))
                    patientParam = "Patient/" + patientParam;
            }

            // Parameters are collected here and joined with '&'; each value is escaped with
            // Uri.EscapeDataString, so ':' and '+' inside values become %3A and %2B.
            var qs = new List<string>();

            // Required-ish: patient (Epic RFA search)
            qs.Add("patient=" + Uri.EscapeDataString(patientParam));

            // Date range
            qs.Add("date=" + Uri.EscapeDataString("ge" + startUtc));
            // The two date parameters form a half-open range, start inclusive with 'ge' and end
            // exclusive with 'lt'. Escaping matters here because an unescaped '+' in '+00:00'
            // would be read as a space.
            qs.Add("date=" + Uri.EscapeDataString("lt" + endUtc));

            // status filter
            if (!string.IsNullOrWhiteSpace(statusCsv))
                qs.Add("status=" + Uri.EscapeDataString(statusCsv));

            // paging / sorting
            if (count > 0)
                qs.Add("_count=" + Uri.EscapeDataString(count.ToString()));

            // _count is left out when count is zero or negative, so the server chooses the page
            // size; _sort=date requests ascending date order.
            if (sortByDate)
                qs.Add("_sort=" + Uri.EscapeDataString("date"));

            // includes
            if (includeParticipants)
            {
                // These ask the server to add the referenced patient and actor resources to the
                // Bundle; ParseAppointmentSummariesFromBundle skips those extra entries by
                // resourceType.
                qs.Add("_include=" + Uri.EscapeDataString("Appointment:patient"));
                qs.Add("_include=" + Uri.EscapeDataString("Appointment:actor"));
            }

            // Example: patient 'abc', count 50, sorting on and no status or includes give
            // ?patient=abc&date=ge...&date=lt...&_count=50&_sort=date.
            string searchUrl = endpoint + "?" + string.Join("&", qs.ToArray());

            try
            {
                // A new client is created and disposed on each call, so headers set here do not
                // carry over between requests.
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/fhir+json"));
                    client.Timeout = TimeSpan.FromSeconds(30);

                    // .Result blocks the calling thread; network errors and the 30-second timeout
                    // come out as exceptions, which the catch below turns into a message.
                    var resp = client.GetAsync(searchUrl).Result;
                    string raw = resp.Content.ReadAsStringAsync().Result;

                    if (resp.IsSuccessStatusCode)
                        return raw;

                    // The failure message includes the full URL and the response body, showing
                    // both what was sent and what the server replied.
                    return "Failed Appointment.Search. Status: " + resp.StatusCode
                        + ", URL: " + searchUrl
                        + ", Response: " + raw;
                }
            }
            catch (Exception ex)
            {
                // Concatenating the exception uses its ToString, which includes the type, message
                // and stack trace.
                return "Error in SearchAppointments: " + ex;
            }
        }

        public static string ReadLocation(string accessToken, string fhirBaseUrl, string locationId)
        {
            if (string.IsNullOrWhiteSpace(accessToken))
                return "ReadLocation: accessToken is required.";
            if (string.IsNullOrWhiteSpace(fhirBaseUrl))
                return "ReadLocation: fhirBaseUrl is required.";
            if (string.IsNullOrWhiteSpace(locationId))
                return "ReadLocation: locationId is required.";

            string baseUrl = fhirBaseUrl.TrimEnd('/');

            // ✅ Epic uses /api/FHIR/R4 prefix
            string endpoint = baseUrl + "/api/FHIR/R4/Location/" + Uri.EscapeDataString(locationId);

            try
            {
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/fhir+json"));
                    client.Timeout = TimeSpan.FromSeconds(30);

                    // This follows the same request pattern as SearchAppointments, but against a
                    // single resource path with no query string.
                    var resp = client.GetAsync(endpoint).Result;
                    string raw = resp.Content.ReadAsStringAsync().Result;

                    if (resp.IsSuccessStatusCode)
                        return raw;

                    return "Failed Location.Read. Status: " + resp.StatusCode
                        + ", Endpoint: " + endpoint
                        + ", Response: " + raw;
                }
            }
            catch (Exception ex)
            {
                return "Error in ReadLocation: " + ex;
            }
        }
        /// <summary>
        /// Works like ReadLocation, but reads one Appointment resource by its ID.
        /// </summary>
        public static string ReadAppointment(string accessToken, string fhirBaseUrl, string appointmentId)
        {
            if (string.IsNullOrWhiteSpace(accessToken))
                return "ReadAppointment: accessToken is required.";
            if (string.IsNullOrWhiteSpace(fhirBaseUrl))
                return "ReadAppointment: fhirBaseUrl is required.";
            if (string.IsNullOrWhiteSpace(appointmentId))
                return "ReadAppointment: appointmentId is required.";

            string baseUrl = fhirBaseUrl.TrimEnd('/');

            // ✅ Epic uses /api/FHIR/R4 prefix
            string endpoint = baseUrl + "/api/FHIR/R4/Appointment/" + Uri.EscapeDataString(appointmentId);

            try
            {
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/fhir+json"));
                    client.Timeout = TimeSpan.FromSeconds(30);

                    var resp = client.GetAsync(endpoint).Result;
                    string raw = resp.Content.ReadAsStringAsync().Result;

                    if (resp.IsSuccessStatusCode)
                        return raw;

                    return "Failed Appointment.Read. Status: " + resp.StatusCode
                        + ", Endpoint: " + endpoint
                        + ", Response: " + raw;
                }
            }
            catch (Exception ex)
            {
                return "Error in ReadAppointment: " + ex;
            }
        }

        /// <summary>
        /// Helper: parse a FHIR Bundle JSON and extract Appointment summaries (id, status, start, end, description).
        /// </summary>
        public static List<AppointmentSummary> ParseAppointmentSummariesFromBundle(string bundleJson)
        {
            if (string.IsNullOrWhiteSpace(bundleJson))
                return new List<AppointmentSummary>();

            // MaxJsonLength is raised so large Bundles pass the serializer's length limit.
            // DeserializeObject returns JSON objects as Dictionary<string, object> and arrays as
            // object[], and the casts below rely on that.
            var ser = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            var root = ser.DeserializeObject(bundleJson) as Dictionary<string, object>;
            // An unexpected shape at any level returns an empty list or skips the entry; JSON text
            // that cannot be parsed still throws from DeserializeObject.
            if (root == null) return new List<AppointmentSummary>();

            object entryObj;
            if (!root.TryGetValue("entry", out entryObj))
                return new List<AppointmentSummary>();

            var entries = entryObj as object[];
            if (entries == null) return new List<AppointmentSummary>();

            var results = new List<AppointmentSummary>();

            foreach (var e in entries)
            {
                var entryDict = e as Dictionary<string, object>;
                if (entryDict == null) continue;

                object resourceObj;
                if (!entryDict.TryGetValue("resource", out resourceObj)) continue;

                var res = resourceObj as Dictionary<string, object>;
                if (res == null) continue;

                object rtObj;
                if (!res.TryGetValue("resourceType", out rtObj)) continue;

                // rtObj as string yields null for a non-string value, which never equals
                // 'Appointment', so such entries are skipped.
                if (!string.Equals(rtObj as string, "Appointment", StringComparison.OrdinalIgnoreCase))
                    continue;

                // Fields are kept as the raw JSON strings; start and end are not parsed into
                // dates.
                results.Add(new AppointmentSummary
                {
                    Id = GetString(res, "id"),
                    Status = GetString(res, "status"),
                    Start = GetString(res, "start"),
                    End = GetString(res, "end"),
                    Description = GetString(res, "description")
                });
            }

            // Stable chronological output by start time.
            return results.OrderBy(a => a.Start ?? "").ToList();
        }

        /// <summary>
        /// Returns null for a null dictionary, a missing key or a JSON null; other values, such as
        /// numbers, are converted with ToString.
        /// </summary>
        private static string GetString(Dictionary<string, object> dict, string key)
        {
            object v;
            if (dict != null && dict.TryGetValue(key, out v) && v != null)
                return v.ToString();
            return null;
        }

        /// <summary>
        /// Each property holds the string taken from the resource, or null when the field is
        /// absent.
        /// </summary>
        public class AppointmentSummary
        {
            public string Id { get; set; }
            public string Status { get; set; }
            public string Start { get; set; }
            public string End { get; set; }
            public string Description { get; set; }
        }
    }
}
