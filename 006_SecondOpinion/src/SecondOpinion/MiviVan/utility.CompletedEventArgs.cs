/*
 * Declares the proxy's per-operation completion events and their argument types, two blocking SOAP
 * calls, and the request and response types the operations exchange. GetPatientsAndUsersTree's
 * completion callback takes the InvokeCompletedEventArgs of a finished asynchronous Invoke, wraps
 * it in the operation's own args and raises the matching event on the same proxy instance.
 * AddVitals and schedulerReminder instead wait on Invoke and return the service's bool directly.
 * The event args get error, cancellation and caller state from AsyncCompletedEventArgs, and
 * handlers read those to tell a failed or cancelled call from a finished one.
 */
using System;
using System.ComponentModel;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

// The rest of the site's SOAP client proxy of its own ws/utility.asmx (Reference.cs holds its
// constructor and URL, utility.SessionDeviceCalls.cs its operations): the completion events those
// operations raise, the operations the site calls that the pieces lack (AddVitals,
// schedulerReminder), and the data types their signatures name.
namespace SecondOpinion.MiviVan
{
    public partial class utility
    {
        /// <summary>
        /// There is one event per operation. A caller subscribes before starting the asynchronous
        /// call, because the completion callback raises the event only if a handler is attached at
        /// that moment.
        /// </summary>
        public event EventHandler<setTokenCompletedEventArgs> setTokenCompleted;
        public event EventHandler<getTokenOwnerCompletedEventArgs> getTokenOwnerCompleted;
        public event EventHandler<resetSessionCompletedEventArgs> resetSessionCompleted;
        public event EventHandler<GetVitalDeviceModelCompletedEventArgs> GetVitalDeviceModelCompleted;
        public event EventHandler<isVitalDeviceInUseCompletedEventArgs> isVitalDeviceInUseCompleted;
        public event EventHandler<GetLanguagesCompletedEventArgs> GetLanguagesCompleted;
        public event EventHandler<GetReligionsCompletedEventArgs> GetReligionsCompleted;
        public event EventHandler<GetSpecialitiesCompletedEventArgs> GetSpecialitiesCompleted;
        /// <summary>
        /// updateUserViewStyle here and setAuth below use the base AsyncCompletedEventArgs, so
        /// their handlers receive only the error, the cancellation flag and the user state.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> updateUserViewStyleCompleted;
        public event EventHandler<GetPixelSpacingCompletedEventArgs> GetPixelSpacingCompleted;
        public event EventHandler<SetPixelSpacingCompletedEventArgs> SetPixelSpacingCompleted;
        public event EventHandler<SyncPatientsDownCompletedEventArgs> SyncPatientsDownCompleted;
        public event EventHandler<updateSOMobileAppCompletedEventArgs> updateSOMobileAppCompleted;
        public event EventHandler<AndroidAuthCompletedEventArgs> AndroidAuthCompleted;
        public event EventHandler<AsyncCompletedEventArgs> setAuthCompleted;
        public event EventHandler<GetPatientTreeCompletedEventArgs> GetPatientTreeCompleted;
        public event EventHandler<GetSpecialtyTreeCompletedEventArgs> GetSpecialtyTreeCompleted;
        public event EventHandler<GetSpecialistTreeCompletedEventArgs> GetSpecialistTreeCompleted;
        public event EventHandler<GetUsersTreeByCurrentUserCompletedEventArgs> GetUsersTreeByCurrentUserCompleted;
        public event EventHandler<GetUsersTreeCompletedEventArgs> GetUsersTreeCompleted;
        public event EventHandler<GetAllCommunityFilesCompletedEventArgs> GetAllCommunityFilesCompleted;
        public event EventHandler<GetPatientsAndUsersTreeCompletedEventArgs> GetPatientsAndUsersTreeCompleted;

        /// <summary>
        /// Expects the InvokeCompletedEventArgs of a finished asynchronous Invoke. The cast throws
        /// InvalidCastException for any other argument type.
        /// </summary>
        private void OnGetPatientsAndUsersTreeOperationCompleted(object arg)
        {
            // With no subscriber the outcome, including any error, is dropped without being
            // raised.
            if (GetPatientsAndUsersTreeCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // Error and Cancelled come from the call. UserState is the object the caller
                // passed when starting it, which lets one handler tell concurrent calls apart.
                GetPatientsAndUsersTreeCompleted(this, new GetPatientsAndUsersTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Document/literal, wrapped: the request is one element named after the operation in the
        /// given namespace, with VitalData as its child. The first argument is sent as the SOAP
        /// action.
        /// </summary>
        [SoapDocumentMethod("http://medreview.example/AddVitals", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AddVitals(AddVitalsRequest VitalData)
        {
            // Invoke blocks until the response arrives. A SOAP fault is thrown as SoapException
            // rather than returned as false.
            object[] results = Invoke("AddVitals", new object[] { VitalData });
            // results[0] is the operation's return value. The cast throws if the response carries
            // anything but a bool.
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://medreview.example/schedulerReminder", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool schedulerReminder(SchedulerReminderRequest request)
        {
            // This follows the same blocking pattern as AddVitals. ScheduleAppointmentID is the
            // only field the request type carries.
            object[] results = Invoke("schedulerReminder", new object[] { request });
            return (bool)results[0];
        }

        /// <summary>
        /// True for an address on this machine at a port of 1024 or more (the generated check).
        /// </summary>
        private bool IsLocalFileSystemWebService(string url)
        {
            // Null or empty counts as not local rather than throwing. Any other string must be an
            // absolute URI, or the Uri constructor throws UriFormatException.
            if (string.IsNullOrEmpty(url))
                return false;
            Uri wsUri = new Uri(url);
            return wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0;
        }
    }

    /// <summary>
    /// These are handler shapes for four operations whose completion carries only the error, the
    /// cancellation flag and the user state.
    /// </summary>
    public delegate void schedulerReminderCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void schedulerCreateAppointmentCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void SendSignalRForDashboardWVMReadyToggleCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void schedulerCUAvailabalSitesCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    /// <summary>
    /// Each args type takes the four InvokeCompletedEventArgs fields in the order the completion
    /// callback passes them. The error, the cancellation flag and the user state go to the base
    /// class.
    /// </summary>
    public class setTokenCompletedEventArgs : AsyncCompletedEventArgs { public setTokenCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class getTokenOwnerCompletedEventArgs : AsyncCompletedEventArgs { public getTokenOwnerCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class resetSessionCompletedEventArgs : AsyncCompletedEventArgs { public resetSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetVitalDeviceModelCompletedEventArgs : AsyncCompletedEventArgs { public GetVitalDeviceModelCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class isVitalDeviceInUseCompletedEventArgs : AsyncCompletedEventArgs { public isVitalDeviceInUseCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetLanguagesCompletedEventArgs : AsyncCompletedEventArgs { public GetLanguagesCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetReligionsCompletedEventArgs : AsyncCompletedEventArgs { public GetReligionsCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetSpecialitiesCompletedEventArgs : AsyncCompletedEventArgs { public GetSpecialitiesCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetPixelSpacingCompletedEventArgs : AsyncCompletedEventArgs { public GetPixelSpacingCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class SetPixelSpacingCompletedEventArgs : AsyncCompletedEventArgs { public SetPixelSpacingCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class SyncPatientsDownCompletedEventArgs : AsyncCompletedEventArgs { public SyncPatientsDownCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class updateSOMobileAppCompletedEventArgs : AsyncCompletedEventArgs { public updateSOMobileAppCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class AndroidAuthCompletedEventArgs : AsyncCompletedEventArgs { public AndroidAuthCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetPatientTreeCompletedEventArgs : AsyncCompletedEventArgs { public GetPatientTreeCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetSpecialtyTreeCompletedEventArgs : AsyncCompletedEventArgs { public GetSpecialtyTreeCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetSpecialistTreeCompletedEventArgs : AsyncCompletedEventArgs { public GetSpecialistTreeCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetUsersTreeByCurrentUserCompletedEventArgs : AsyncCompletedEventArgs { public GetUsersTreeByCurrentUserCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetUsersTreeCompletedEventArgs : AsyncCompletedEventArgs { public GetUsersTreeCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetAllCommunityFilesCompletedEventArgs : AsyncCompletedEventArgs { public GetAllCommunityFilesCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetPatientsAndUsersTreeCompletedEventArgs : AsyncCompletedEventArgs { public GetPatientsAndUsersTreeCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }

    /// <summary>
    /// Authenticated is its one member, so it is all the XML serializer fills in. Other elements in
    /// a response are ignored.
    /// </summary>
    public class AndroidAuthClassResponse
    {
        public bool Authenticated { get; set; }
    }

    /// <summary>
    /// With the wrapped style, ScheduleAppointmentID appears as a child of this request's element.
    /// </summary>
    public class SchedulerReminderRequest
    {
        public int ScheduleAppointmentID { get; set; }
    }

    /// <summary>
    /// These types have no members. They are written as empty elements, and the serializer skips
    /// the child elements of a matching response when reading.
    /// </summary>
    public class getTokenOwnerClassResponse { }
    public class IsVitalDeviceInUseRequestClass { }
    public class IsVitalDeviceInUseResponseClass { }
    public class GetSpecialtiesResponse { }
    public class GetPixelSpacingRequestClass { }
    public class SetPixelSpacingRequestClass { }
    public class SyncPatientsDownClassResponse { }
    public class HttpContextInfo { }
    public class JSTreeClassResponse { }
    public class GetPatientTreeRequest { }
    public class GetSpecialtyTreeClassResponse { }
    public class GetUsersClassResponse { }
    public class GetAllClassRequest { }
    public class GetAllClassResponse { }
    public class SleepWakeQFH { }
}
