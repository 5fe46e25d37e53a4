/*
 * Shapes for deserializing the service's token, contact and follow-up JSON. ContactResponse also
 * derives values from the raw fields: gender labels, a date split into zero-padded parts, and the
 * first non-empty email and phone across its address list. The nested Address and DateObj types
 * hold these derived values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SecondOpinion.integrations.WHOGoData
{
    public class WHOGDResponses
    {
        public class OAuthTokenResponse
        {
            public string token_type { get; set; }

            public int expires_in { get; set; }

            public string access_token { get; set; }

        }

        /// <summary>
        /// Used when the token arrives wrapped under a "response" property.
        /// </summary>
        public class OAuthTokenResponse2
        {

            public OAuthTokenResponse response { get; set; }
        }
        public class ContactResponse
        {
            public string visualId { get; set; }

            public string firstName { get; set; }

            public string lastName { get; set; }

            public string middleName { get; set; }

            public string gender { get; set; }

            public string dob { get; set; }

            public string id { get; set; }

            public List<Address> addresses { get; set; }

            /// <summary>
            /// Only the two reference codes map to a label; null, empty or any other code gives "".
            /// </summary>
            public string SOEGender
            {
                get
                {
                    string sGender = "";
                    if (!string.IsNullOrEmpty(gender))
                    {
                        switch (gender)
                        {
                            case "LNG_REFERENCE_DATA_CATEGORY_GENDER_FEMALE":
                                sGender = "Female";
                                break;
                            case "LNG_REFERENCE_DATA_CATEGORY_GENDER_MALE":
                                sGender = "Male";
                                break;
                        }
                    }

                    return sGender;
                }
            }

            public DateObj SOEDOB
            {
                get
                {
                    // TryParse sets the value to 0001-01-01 on failure too, so an empty or
                    // unparseable dob gives Month "01", Day "01", Year "1".
                    DateTime dob1 = new DateTime(1,1,1);
                    if (!string.IsNullOrEmpty(dob))
                    {
                        DateTime.TryParse(dob, out dob1);
                    }
                    // A string with a zone, such as "1990-05-04T00:00:00Z", parses as Local time;
                    // converting back to UTC keeps the day at 04 on any server. Unspecified and
                    // Utc values are used as they are.
                    return new DateObj(dob1.Kind == DateTimeKind.Local ? dob1.ToUniversalTime() : dob1);
                }
            }

            public Address SOEAddress
            {
                get
                {
                    Address oAdd = new Address();
                    if (addresses != null)
                    {
                        // Email and phone are picked on their own, so they may come from different
                        // address entries; each is null when none has a value.
                        oAdd.emailAddress = addresses.Where(x => !string.IsNullOrEmpty(x.emailAddress)).Select(x => x.emailAddress).FirstOrDefault();
                        oAdd.phoneNumber = addresses.Where(x => !string.IsNullOrEmpty(x.phoneNumber)).Select(x => x.phoneNumber).FirstOrDefault();
                    }

                    return oAdd;
                }
            }

            public class Address
            {
                public string emailAddress { get; set; }

                public string phoneNumber { get; set; }
            }

            public class DateObj
            {
                public string Month { get; set; }

                public string Day { get; set; }

                public string Year { get; set; }

                public DateObj()
                {

                }

                public DateObj(DateTime dt)
                {
                    // Pads single digits, so month 3 becomes "03" while 11 stays "11"; the year is
                    // not padded.
                    Month = (dt.Month.ToString().Length == 1) ? "0" + dt.Month.ToString() : dt.Month.ToString();
                    Day = (dt.Day.ToString().Length == 1) ? "0" + dt.Day.ToString() : dt.Day.ToString();
                    Year = dt.Year.ToString();
                }
            }
        }
        
        public class FollowUpResponse
        {
            public string date { get; set; }

            public string id { get; set; }

            public string personId { get; set; }

            /// <summary>
            /// Answers reuse the request's questionnaire type, so both directions share one shape.
            /// </summary>
            public WHOGDRequests.FollowUpRequest.QuestionnaireAnswers questionnaireAnswers { get; set; }
        }
    }
}
