/*
 * Defines the shapes of replies from an external service: an OAuth token (alone or wrapped under a
 * response property), a contact record with its addresses, and a follow-up record. Most classes
 * only hold values through plain get/set properties, with no checks or conversion. ContactResponse
 * adds read-only SOE properties that derive normalized values from its raw fields each time they
 * are read. These give a gender label from reference codes, a month/day/year with month and day
 * padded to two digits from the date string, and the first non-empty email and phone found among
 * the addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MiteRen.integrations.WHOGoData
{
    /// <summary>
    /// Holds the response shapes as nested types and stores no data itself.
    /// </summary>
    public class WHOGDResponses
    {
        public WHOGDResponses() { }

        /// <summary>
        /// Token payload; its three values are stored exactly as assigned.
        /// </summary>
        public class OAuthTokenResponse
        {
            private string _token_type;
            /// <summary>
            /// Zero until assigned, the default for int.
            /// </summary>
            private int _expires_in;
            private string _access_token;

            public OAuthTokenResponse()
            {
            }

            public string token_type
            {
                get
                {
                    return _token_type;
                }
                set
                {
                    _token_type = value;
                }
            }
            public int expires_in
            {
                get
                {
                    return _expires_in;
                }
                set
                {
                    _expires_in = value;
                }
            }
            public string access_token
            {
                get
                {
                    return _access_token;
                }
                set
                {
                    _access_token = value;
                }
            }
        }


        /// <summary>
        /// Holds an OAuthTokenResponse one level down, under response; it is null until assigned.
        /// </summary>
        public class OAuthTokenResponse2
        {
            private OAuthTokenResponse _response;
            public OAuthTokenResponse response
            {
                get
                {
                    return _response;
                }
                set
                {
                    _response = value;
                }
            }
        }

        /// <summary>
        /// Raw contact fields plus derived SOE views; the SOE properties compute their results on
        /// every read and never write back to the raw fields.
        /// </summary>
        public class ContactResponse
        {

            private string _visualId;
            private string _firstName;
            private string _lastName;
            private string _middleName;
            private string _gender;
            /// <summary>
            /// Kept as the raw string; SOEDOB parses it.
            /// </summary>
            private string _dob;
            private string _id;
            /// <summary>
            /// May be null; SOEAddress checks for that before reading it.
            /// </summary>
            private List<Address> _addresses;

            public string visualId
            {
                get
                {
                    return _visualId;
                }
                set
                {
                    _visualId = value;
                }
            }

            public string firstName
            {
                get
                {
                    return _firstName;
                }
                set
                {
                    _firstName = value;
                }
            }
            public string lastName
            {
                get
                {
                    return _lastName;
                }
                set
                {
                    _lastName = value;
                }
            }
            public string middleName
            {
                get
                {
                    return _middleName;
                }
                set
                {
                    _middleName = value;
                }
            }
            public string gender
            {
                get
                {
                    return _gender;
                }
                set
                {
                    _gender = value;
                }
            }
            public string dob
            {
                get
                {
                    return _dob;
                }
                set
                {
                    _dob = value;
                }
            }
            public string id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public List<Address> addresses
            {
                get
                {
                    return _addresses;
                }
                set
                {
                    _addresses = value;
                }
            }

            //// Normalized Properties for SOE
            public string SOEGender
            {
                // Maps the two gender reference codes to "Male" or "Female" using exact,
                // case-sensitive matching; any other value, including null or empty, gives an
                // empty string, never null.
                get 
                {
                    var sgender = "";

                    if (!String.IsNullOrEmpty(gender))
                    {
                        switch(gender)
                        {
                            case "LNG_REFERENCE_DATA_CATEGORY_GENDER_MALE":
                                sgender = "Male";
                                break;
                            case "LNG_REFERENCE_DATA_CATEGORY_GENDER_FEMALE":
                                sgender = "Female";
                                break;
                        }
                    }
                    return sgender;
                }
            }

            public DateObj SOEDOB
            {
                get
                {
                    // Starts at 1 January of year 1, the same value TryParse leaves on failure, so
                    // an empty or unparseable dob yields Month "01", Day "01", Year "1".
                    var dobt = new DateTime(1, 1, 1);
                    if (!String.IsNullOrEmpty(dob))
                    {
                        // The bool result is ignored; parsing uses the current culture, so a
                        // string like "05/07/1990" can mean May or July depending on the machine.
                        DateTime.TryParse(dob, out dobt);
                    }
                    // A string carrying Z or an offset parses as Local time and is turned back
                    // into UTC so the written day survives; "1990-05-07T00:00:00Z" gives 05, 07,
                    // 1990 in any time zone. Strings without zone information stay Unspecified and
                    // pass through unchanged.
                    return new DateObj(dobt.Kind == DateTimeKind.Local ? dobt.ToUniversalTime() : dobt);
                }
            }

            public Address SOEAddress
            {
                // Builds a new Address on each read from the first non-empty email and the first
                // non-empty phone, which may come from different entries. If addresses is null, or
                // no entry has a value, both fields stay null.
                get
                {
                    var saddress = new Address();
                    if (addresses != null)
                    {
                        saddress.emailAddress = addresses.Where(x => !String.IsNullOrEmpty(x.emailAddress)).Select(x => x.emailAddress).FirstOrDefault();
                        saddress.phoneNumber = addresses.Where(x => !String.IsNullOrEmpty(x.phoneNumber)).Select(x => x.phoneNumber).FirstOrDefault();
                    }
                    return saddress;
                }
            }

            /// <summary>
            /// One address entry with an optional email and phone; SOEAddress reuses this type for
            /// its combined result.
            /// </summary>
            public class Address
            {
                private string _emailAddess;
                private string _phoneNumber;

                public string emailAddress
                {
                    get
                    {
                        return _emailAddess;
                    }
                    set
                    {
                        _emailAddess = value;
                    }
                }
                public string phoneNumber
                {
                    get
                    {
                        return _phoneNumber;
                    }
                    set
                    {
                        _phoneNumber = value;
                    }
                }
            }

            public class DateObj
            {
                private string _month;
                private string _day;
                private string _year;

                /// <summary>
                /// Leaves Month, Day and Year null.
                /// </summary>
                public DateObj()
                {
                }

                /// <summary>
                /// Pads month and day to two digits, so 5 March gives "03" and "05"; Year is not
                /// padded, so year 1 gives "1" and 2021 gives "2021".
                /// </summary>
                public DateObj(DateTime dt)
                {
                    this.Month = dt.Month.ToString().Length == 1 ? "0"+dt.Month.ToString() : dt.Month.ToString();
                    this.Day = dt.Day.ToString().Length == 1 ? "0" + dt.Day.ToString() : dt.Day.ToString();
                    this.Year = dt.Year.ToString();
                }

                public string Month
                {
                    get
                    {
                        return _month;
                    }
                    set
                    {
                        _month = value;
                    }
                }
                public string Day
                {
                    get
                    {
                        return _day;
                    }
                    set
                    {
                        _day = value;
                    }
                }
                public string Year
                {
                    get
                    {
                        return _year;
                    }
                    set
                    {
                        _year = value;
                    }
                }
            }
        }

        /// <summary>
        /// Follow-up record whose answers use the request-side
        /// WHOGDRequests.FollowUpRequest.QuestionnaireAnswers type, so a reply's answers have the
        /// same shape as those sent.
        /// </summary>
        public class FollowUpResponse
        {
            /// <summary>
            /// Kept as the raw string; unlike ContactResponse, this class has no parsed date form.
            /// </summary>
            private string _date;
            private string _id;
            private string _personId;
            private WHOGDRequests.FollowUpRequest.QuestionnaireAnswers _questionnaireAnswers;

            public string date
            {
                get
                {
                    return _date;
                }
                set
                {
                    _date = value;
                }
            }

            public string id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }
            public string personId
            {
                get
                {
                    return _personId;
                }
                set
                {
                    _personId = value;
                }
            }
            public WHOGDRequests.FollowUpRequest.QuestionnaireAnswers questionnaireAnswers
            {
                get
                {
                    return _questionnaireAnswers;
                }
                set
                {
                    _questionnaireAnswers = value;
                }
            }
        }
    }
}
