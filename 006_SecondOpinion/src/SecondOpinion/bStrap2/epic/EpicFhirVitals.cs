/*
 * Builds FHIR R4 vital-sign Observation JSON for Epic and posts it. Each Build method calls
 * NewVitalObservationSkeleton to get the shared status, category, code, subject, encounter and
 * time nodes. It then adds a valueQuantity and serializes the result with JavaScriptSerializer.
 * CreateVitalObservation POSTs that string to the Observation endpoint. The builders throw
 * ArgumentException for a missing patient or encounter id before any request.
 * CreateVitalObservation never throws and reports every outcome as a returned string.
 */
using LanraZo;
using SecondOpinion.Dal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Script.Serialization;

namespace SecondOpinion.bStrap2.epic
{
    public static class EpicFhirVitals
    {
        /// <summary>
        /// Coding system under which Epic flowsheet row ids are sent.
        /// </summary>
        private const string EPIC_FLOWSHEET_ROW_SYSTEM = "urn:oid:1.2.840.114350.1.13.0.1.7.2.707679";
        private const string OBS_CATEGORY_SYSTEM = "http://terminology.hl7.org/CodeSystem/observation-category";
        private const string UCUM_SYSTEM = "http://unitsofmeasure.org";
        private const string LOINC_SYSTEM = "http://loinc.org";

        /// <summary>
        /// Returns the response body on a 2xx status. Otherwise it returns text starting with
        /// "Failed to create vital Observation" or "Error in CreateVitalObservation". Callers can
        /// only tell success from failure by inspecting the string.
        /// </summary>
        public static string CreateVitalObservation(string accessToken, string fhirBaseUrl, string observationJson)
        {
            // Trimming avoids a double slash: a base of "base/" or "base" both give
            // "base/api/FHIR/R4/Observation".
            string baseUrl = fhirBaseUrl.TrimEnd('/');
            string requestUrl = baseUrl + "/api/FHIR/R4/Observation";

            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    httpClient.DefaultRequestHeaders.Accept.Clear();
                    // Only FHIR JSON is accepted; the same media type is used for the request body
                    // below.
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/fhir+json"));

                    // This makes Epic return the persisted resource including the new id.
                    httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Prefer", "return=representation");

                    // After 30 seconds the request is cancelled. The resulting exception is caught
                    // below and returned as an error string.
                    httpClient.Timeout = TimeSpan.FromSeconds(30);

                    var content = new StringContent(observationJson, System.Text.Encoding.UTF8, "application/fhir+json");

                    // .Result blocks the calling thread until the POST and the body read finish.
                    var response = httpClient.PostAsync(requestUrl, content).Result;
                    string body = response.Content.ReadAsStringAsync().Result;

                    if (response.IsSuccessStatusCode)
                    {
                        return body;
                    }

                    // The status code and the server's body are kept in the message so a rejection
                    // can be diagnosed.
                    return "Failed to create vital Observation. Status: " + response.StatusCode + ", Response: " + body;
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace in the returned text.
                return "Error in CreateVitalObservation: " + ex.ToString();
            }
        }

        // --- Builders (one code, one value node, one flowsheet-row coding) ---

        public static string BuildHeartRateObservationJson(string patientFhirId, string encounterFhirId, int bpm, DateTimeOffset effectiveDateTimeUtc, string flowsheetRowId, string flowsheetDisplay = "Pulse")
        {
            // LOINC code for heart rate. The value goes out as an integer with UCUM "/min" as both
            // unit and code.
            string code = "8867-4";
            string display = "Heart rate";

            var obj = NewVitalObservationSkeleton(patientFhirId, encounterFhirId, effectiveDateTimeUtc, flowsheetRowId, flowsheetDisplay, code, display);
            obj["valueQuantity"] = new Dictionary<string, object>
            {
                { "value", bpm },
                { "unit", "/min" },
                { "system", UCUM_SYSTEM },
                { "code", "/min" }
            };
            return SerializeToJson(obj);
        }

        public static string BuildTemperatureObservationJson(string patientFhirId, string encounterFhirId, decimal value, string ucumCode, DateTimeOffset effectiveDateTimeUtc, string flowsheetRowId, string flowsheetDisplay = "Temperature")
        {
            string code = "8310-5";
            string display = "Body temperature";

            var obj = NewVitalObservationSkeleton(patientFhirId, encounterFhirId, effectiveDateTimeUtc, flowsheetRowId, flowsheetDisplay, code, display);
            // No unit text is set here. ucumCode is passed through as given, so the caller decides
            // between codes such as Cel or [degF].
            obj["valueQuantity"] = new Dictionary<string, object>
            {
                { "value", value },
                { "system", UCUM_SYSTEM },
                { "code", ucumCode }
            };
            return SerializeToJson(obj);
        }

        public static string BuildSpO2ObservationJson(string patientFhirId, string encounterFhirId, int spo2Percent, DateTimeOffset effectiveDateTimeUtc, string flowsheetRowId, string flowsheetDisplay = "SpO2")
        {
            string code = "59408-5";
            string display = "Oxygen saturation in Arterial blood by Pulse oximetry";

            var obj = NewVitalObservationSkeleton(patientFhirId, encounterFhirId, effectiveDateTimeUtc, flowsheetRowId, flowsheetDisplay, code, display);
            // The percent sign serves as both the UCUM code and the unit text.
            obj["valueQuantity"] = new Dictionary<string, object>
            {
                { "value", spo2Percent },
                { "unit", "%" },
                { "system", UCUM_SYSTEM },
                { "code", "%" }
            };
            return SerializeToJson(obj);
        }

        public static string BuildWeightObservationJson(string patientFhirId, string encounterFhirId, decimal weightValue, string ucumCode, DateTimeOffset effectiveDateTimeUtc, string flowsheetRowId, string flowsheetDisplay = "Weight")
        {
            // Unit text is "kg" only for an exact "kg". Any other code becomes "lb" while the code
            // itself is sent as passed. For example, "[lb_av]" gives unit "lb" with code
            // "[lb_av]", and "g" would also show "lb".
            string unitText = (ucumCode == "kg") ? "kg" : "lb";
            string code = "29463-7";
            string display = "Body weight";

            var obj = NewVitalObservationSkeleton(patientFhirId, encounterFhirId, effectiveDateTimeUtc, flowsheetRowId, flowsheetDisplay, code, display);
            obj["valueQuantity"] = new Dictionary<string, object>
            {
                { "value", weightValue },
                { "unit", unitText },
                { "system", UCUM_SYSTEM },
                { "code", ucumCode }
            };
            return SerializeToJson(obj);
        }

        public static string BuildSystolicBPObservationJson(string patientFhirId, string encounterFhirId, int systolic, DateTimeOffset effectiveDateTimeUtc, string flowsheetRowId, string flowsheetDisplay = "BP Systolic")
        {
            string code = "8480-6";
            string display = "Systolic blood pressure";

            var obj = NewVitalObservationSkeleton(patientFhirId, encounterFhirId, effectiveDateTimeUtc, flowsheetRowId, flowsheetDisplay, code, display);
            // Blood pressure is sent as two separate Observations, this one and the diastolic one.
            // Each carries code mm[Hg] and no unit text.
            obj["valueQuantity"] = new Dictionary<string, object>
            {
                { "value", systolic },
                { "system", UCUM_SYSTEM },
                { "code", "mm[Hg]" }
            };
            return SerializeToJson(obj);
        }

        public static string BuildDiastolicBPObservationJson(string patientFhirId, string encounterFhirId, int diastolic, DateTimeOffset effectiveDateTimeUtc, string flowsheetRowId, string flowsheetDisplay = "BP Diastolic")
        {
            string code = "8462-4";
            string display = "Diastolic blood pressure";

            var obj = NewVitalObservationSkeleton(patientFhirId, encounterFhirId, effectiveDateTimeUtc, flowsheetRowId, flowsheetDisplay, code, display);
            // Same shape as the systolic builder, differing only in LOINC code, display and value.
            obj["valueQuantity"] = new Dictionary<string, object>
            {
                { "value", diastolic },
                { "system", UCUM_SYSTEM },
                { "code", "mm[Hg]" }
            };
            return SerializeToJson(obj);
        }

        // --- Skeleton ---

        private static Dictionary<string, object> NewVitalObservationSkeleton(string patientFhirId, string encounterFhirId, DateTimeOffset effectiveDateTimeUtc, string flowsheetRowId, string flowsheetDisplay, string loincCode, string loincDisplay)
        {
            // Hard rule: Epic vitals must be anchored to an Encounter
            if (string.IsNullOrWhiteSpace(patientFhirId))
                throw new ArgumentException("patientFhirId is required");
            // Both id checks run before anything is built, so a blank id raises ArgumentException
            // rather than producing a request Epic would reject.
            if (string.IsNullOrWhiteSpace(encounterFhirId))
                throw new ArgumentException("encounterFhirId is required (your Epic tenant returns 59108 if missing)");

            // One code with both coding nodes
            var codingList = new List<object>();

            // The flowsheet coding is added only for a non-blank row id, and its display only when
            // that is non-blank too. It is placed before the LOINC coding. If both codes are
            // blank, the coding array is empty.
            if (!string.IsNullOrWhiteSpace(flowsheetRowId))
            {
                var epic = new Dictionary<string, object>
        {
            { "system", EPIC_FLOWSHEET_ROW_SYSTEM },
            { "code", flowsheetRowId }
        };
                if (!string.IsNullOrWhiteSpace(flowsheetDisplay))
                    epic["display"] = flowsheetDisplay;
                codingList.Add(epic);
            }

            if (!string.IsNullOrWhiteSpace(loincCode))
            {
                var loinc = new Dictionary<string, object>
        {
            { "system", LOINC_SYSTEM },
            { "code", loincCode }
        };
                if (!string.IsNullOrWhiteSpace(loincDisplay))
                    loinc["display"] = loincDisplay;
                codingList.Add(loinc);
            }

            // The category is always vital-signs. The effective time is converted to UTC and
            // written in round-trip "o" format, so a value at offset +02:00 is shifted two hours
            // back and ends in "+00:00".
            var obj = new Dictionary<string, object>
    {
        { "resourceType", "Observation" },
        { "status", "final" },
        { "category", new object[] {
            new Dictionary<string, object>
            {
                { "coding", new object[] {
                    new Dictionary<string, object> {
                        { "system", OBS_CATEGORY_SYSTEM },
                        { "code", "vital-signs" },
                        { "display", "Vital Signs" }
                    }
                }},
                { "text", "Vital Signs" }
            }
        }},
        { "code", new Dictionary<string, object>
            {
                { "coding", codingList.ToArray() },

                // Show the flowsheet display first.
                { "text", (string.IsNullOrWhiteSpace(flowsheetDisplay) ? loincDisplay : flowsheetDisplay) }
            }
        },
        { "subject", new Dictionary<string, object> {
            { "reference", "Patient/" + patientFhirId }
        }},
        { "encounter", new Dictionary<string, object> {
            { "reference", "Encounter/" + encounterFhirId }
        }},
        { "effectiveDateTime", effectiveDateTimeUtc.ToUniversalTime().ToString("o") }
    };

            return obj;
        }

        private static string SerializeToJson(Dictionary<string, object> obj)
        {
            // Raising MaxJsonLength to int.MaxValue removes the serializer's default length limit.
            // Decimal and int values become JSON numbers.
            var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Serialize(obj);
        }
    }
}
