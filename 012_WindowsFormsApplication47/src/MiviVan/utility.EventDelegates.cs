// The rest of the generated proxy that the truncated copy lacks: its URL check, the delegate
// types of its events and the two data types its classes name (shapes as the main app's
// services send them).
namespace WindowsFormsApplication47.MiviVan
{
    public partial class utility
    {
        private bool IsLocalFileSystemWebService(string url)
        {
            // A null or empty URL gives false before any parsing; any other string that is not an
            // absolute URI makes the Uri constructor throw.
            if (((url == null) || (url == string.Empty)))
            {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Each handler receives only AsyncCompletedEventArgs, so a subscriber can read Error,
    /// Cancelled and UserState but gets no result value from these calls.
    /// </summary>
    public delegate void UnassignPublicFromReferralCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnMarkReferralReadyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void AddNewSpecialtyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void TogglePatientLockCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ToggleReferralLockCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ToggleReferralReadyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ForceReferralCompleteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ToggleReferralCompleteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ToggleConsultationCompleteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ToggleShareActiveCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void testingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteShareCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Serialized by XmlSerializer under the given namespace; its three public properties are read
    /// and written as child elements carrying the property names.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    public class releventGlucoseVitals
    {
        public double Value { get; set; }
        public string TimeStamp { get; set; }
        public string Color { get; set; }
    }

    /// <summary>
    /// XmlSerializer writes and reads these members by name, so renaming one changes the text
    /// exchanged, while reordering them does not.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://secondopinion.net/")]
    public enum PublicPrivateViewStatus
    {
        Full,
        Half,
        None,
    }
}
