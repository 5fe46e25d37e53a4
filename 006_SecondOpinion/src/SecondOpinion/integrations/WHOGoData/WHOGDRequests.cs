/*
 * Request payload classes, each implementing iWHOGDRequests. OAuthTokenRequest holds a username
 * and password. FollowUpRequest holds a date, a targeted flag, a status id and a set of symptom
 * questionnaire answers. The nested Status class offers a fixed set of reference-data strings
 * through static getters. QAnswere stores every answer as one string, whether it was built from a
 * bool, a string or an int.
 */
using System.Collections.Generic;
using System.Web;

namespace SecondOpinion.integrations.WHOGoData
{
    public partial class WHOGDRequests
    {

        public class OAuthTokenRequest : iWHOGDRequests
        {
            public string username { get; set; }
            public string password { get; set; }
        }


        public class FollowUpRequest : iWHOGDRequests
        {
            /// <summary>
            /// The constructor is private, so the only Status instances are the four that the
            /// static getters create. Each getter builds a new object on every call, so two Status
            /// values should be compared by Value, not by reference.
            /// </summary>
            public sealed class Status
            {
                private Status(string value)
                {
                    Value = value;
                }

                /// <summary>
                /// Value holds the reference-data string passed in by the static getter that
                /// created this instance.
                /// </summary>
                public string Value { get; set; }


                public static Status Not_Performed
                {
                    get { return new Status("LNG_REFERENCE_DATA_CONTACT_DAILY_FOLLOW_UP_STATUS_TYPE_NOT_PERFORMED"); }
                }

                public static Status Seen_Ok
                {
                    get { return new Status("LNG_REFERENCE_DATA_CONTACT_DAILY_FOLLOW_UP_STATUS_TYPE_SEEN_OK"); }
                }

                public static Status Seen_Not_Ok
                {
                    get { return new Status("LNG_REFERENCE_DATA_CONTACT_DAILY_FOLLOW_UP_STATUS_TYPE_SEEN_NOT_OK"); }
                }

                public static Status Missed
                {
                    get { return new Status("LNG_REFERENCE_DATA_CONTACT_DAILY_FOLLOW_UP_STATUS_TYPE_MISSED"); }
                }
            }

            public string date { get; set; }
            public bool targeted { get; set; }
            public string statusId { get; set; }

            //questionnaireAnswers
            public QuestionnaireAnswers questionnaireAnswers { get; set; }
          
            //Symptoms answers
            public class QuestionnaireAnswers
            {
                /// <summary>
                /// Each symptom is a list of QAnswere rather than a single answer. A property left
                /// unset stays null.
                /// </summary>
                public List<QAnswere> CNF_symptomatic_asymptomatic { get; set; } //Symptom status
                public List<QAnswere> CNF_cough { get; set; } //Cough

                public List<QAnswere> CNF_fever { get; set; } //Fever

                public List<QAnswere> CNF_chills { get; set; } //Chills

                public List<QAnswere> CNF_runny_nose { get; set; } //Runny nose

                public List<QAnswere> CNF_sore_throat { get; set; } //Sore Throat

                public List<QAnswere> CNF_short_breath { get; set; } //Short Breath

                public List<QAnswere> CNF_muscle_pain { get; set; } //Muscle pain

                public List<QAnswere> CNF_fatigue { get; set; } //Fatigue

                public List<QAnswere> CNF_headache { get; set; } //Headache

                public List<QAnswere> CNF_nausea_vomitting { get; set; } //Nausea / vomitting

                public List<QAnswere> CNF_diarrhea { get; set; } //Diarrhea

                public List<QAnswere> CNF_irritability_confusion { get; set; } //Irritability confusion

                public List<QAnswere> CNF_fever_reducing_medication { get; set; } //Fever reducing medication

                public List<QAnswere> CNF_loss_of_tase_or_smell { get; set; } //Loss of taste or smell

                public List<QAnswere> CNF_symptoms_other { get; set; } //Symptoms other

                public class QAnswere
                {
                    /// <summary>
                    /// The parameterless constructor leaves value null until it is set through the
                    /// property.
                    /// </summary>
                    public QAnswere()
                    {
                    }

                    /// <summary>
                    /// A bool becomes a lowercase word: true gives "yes" and false gives "no".
                    /// </summary>
                    public QAnswere(bool val)
                    {
                        value = val ? "yes" : "no";
                    }

                    public QAnswere(string val)
                    {
                        value = val;
                    }

                    /// <summary>
                    /// An int is stored through ToString, so 3 becomes "3".
                    /// </summary>
                    public QAnswere(int val)
                    {
                        value = val.ToString();
                    }

                    public string value { get; set; }
                }
            }

        }


        
    }
}
