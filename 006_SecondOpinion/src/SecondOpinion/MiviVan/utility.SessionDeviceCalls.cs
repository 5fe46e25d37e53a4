/*
 * Wraps the remote operations for session tokens, device lookups, lookup lists, view style, pixel
 * spacing, device sync and the user, patient and specialty trees. Most operations have a blocking
 * method and an event-based asynchronous pair. A blocking method passes the operation name and an
 * argument array to the inherited Invoke, which sends a wrapped literal SOAP request, waits for
 * the reply and returns the results with the return value at index zero. An asynchronous call
 * creates its per-operation SendOrPostCallback on first use and hands it to InvokeAsync. When the
 * call ends, a private On...Completed handler copies the results, error, cancellation flag and
 * user state into event args and raises the public Completed event, but only if something has
 * subscribed to it.
 */
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace SecondOpinion.MiviVan
{
    public partial class utility : SoapHttpClientProtocol
    {
        #region SessionManagement

        /// <summary>
        /// Starts the parameterless setToken operation without blocking the caller. userState comes
        /// back unchanged in the completion args, so the caller can match a completion to its
        /// request or pass the same object to CancelAsync to stop this call.
        /// </summary>
        public void setTokenAsync(object userState)
        {
            // The delegate is created only on the first asynchronous call and then kept in the
            // field, so later calls reuse the same instance instead of allocating a new one for
            // each request.
            if (setTokenOperationCompleted == null)
            {
                setTokenOperationCompleted = new SendOrPostCallback(OnsetTokenOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or a failure arrives, the callback is
            // posted through the synchronization context that was current at this call, or runs on
            // a thread-pool thread if there was none.
            InvokeAsync("setToken", new object[0], setTokenOperationCompleted, userState);
        }

        /// <summary>
        /// Receives the untyped completion from the protocol base class and turns it into the typed
        /// setTokenCompleted event.
        /// </summary>
        private void OnsetTokenOperationCompleted(object arg)
        {
            // With no subscriber the completion is dropped, so any result, error or cancellation
            // from this call goes unobserved.
            if (setTokenCompleted != null)
            {
                // Callbacks registered through InvokeAsync receive InvokeCompletedEventArgs from
                // the base class, which is why a plain cast is enough here.
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // Results, Error, Cancelled and UserState are handed over unchanged. When Error is
                // set or Cancelled is true, Results holds no usable answer, so subscribers should
                // check those two before reading the result.
                setTokenCompleted(this, new setTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Asks the service who is the owner of the received token
        /// </summary>
        /// <param name="token">The token to find owner of</param>
        /// <returns>Data structure with the token, its owner and whether the token is valid or expired</returns>
        [SoapDocumentMethod("http://medreview.example/getTokenOwner", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public getTokenOwnerClassResponse getTokenOwner(string token)
        {
            // Blocks until the service replies. The string passed to Invoke must equal this
            // method's name, because the base class looks up the SOAP action and namespaces from
            // the attribute on the method with that name. A SOAP fault surfaces as a
            // SoapException, not as a return value.
            object[] results = Invoke("getTokenOwner", new object[] { token });
            // Index 0 of the results array holds the deserialized return value. Later entries
            // would hold out parameters, and this operation has none.
            return (getTokenOwnerClassResponse)results[0];
        }

        /// <summary>
        /// Passes a null userState, so every completion started through this overload carries the
        /// same null state and cannot be told apart from the others.
        /// </summary>
        public void getTokenOwnerAsync(string token)
        {
            // Forwarding keeps the callback setup and the InvokeAsync call in one place, so
            // changing the two-argument overload covers both entry points.
            getTokenOwnerAsync(token, null);
        }

        public void getTokenOwnerAsync(string token, object userState)
        {
            if (getTokenOwnerOperationCompleted == null)
            {
                getTokenOwnerOperationCompleted = new SendOrPostCallback(OngetTokenOwnerOperationCompleted);
            }
            // The token goes into a one-element array. The serializer maps array positions to the
            // method's parameters in order, so the array must follow the parameter list.
            InvokeAsync("getTokenOwner", new object[] { token }, getTokenOwnerOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the context captured when getTokenOwnerAsync was called and converts the
        /// base-class args into getTokenOwnerCompletedEventArgs.
        /// </summary>
        private void OngetTokenOwnerOperationCompleted(object arg)
        {
            // Completions that arrive while nobody is subscribed are discarded rather than queued.
            if (getTokenOwnerCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // The typed args receive the raw results array, not the cast owner object; the
                // conversion happens when a subscriber reads it.
                getTokenOwnerCompleted(this, new getTokenOwnerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Clears the current user session
        /// </summary>
        /// <returns>The service's answer</returns>
        [SoapDocumentMethod("http://medreview.example/resetSession", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool resetSession()
        {
            // The empty array matches the empty parameter list, so the request wrapper element
            // carries no children.
            object[] results = Invoke("resetSession", new object[0]);
            // The reply value is unboxed directly into bool. If results[0] held anything other
            // than a boxed bool, this line would throw InvalidCastException.
            return (bool)results[0];
        }

        /// <summary>
        /// Shortcut overload that uses a null userState for callers that run only one reset at a
        /// time.
        /// </summary>
        public void resetSessionAsync()
        {
            resetSessionAsync(null);
        }

        public void resetSessionAsync(object userState)
        {
            // The same lazy setup as the other operations: one delegate per operation, created
            // once and then reused.
            if (resetSessionOperationCompleted == null)
            {
                resetSessionOperationCompleted = new SendOrPostCallback(OnresetSessionOperationCompleted);
            }
            // The call returns immediately, so the session is not cleared yet when this method
            // returns. Code that depends on the reset must wait for resetSessionCompleted.
            InvokeAsync("resetSession", new object[0], resetSessionOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base-class completion into resetSessionCompletedEventArgs for subscribers.
        /// </summary>
        private void OnresetSessionOperationCompleted(object arg)
        {
            if (resetSessionCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // Error and Cancelled are passed through so subscribers can tell a false reply
                // from a call that never completed.
                resetSessionCompleted(this, new resetSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region VitalDevice
        /// <summary>
        /// Searches the device model information for the device serial number
        /// </summary>
        /// <param name="serialNumber">Device serial number.</param>
        /// <returns>Device model information.</returns>
        [SoapDocumentMethod("http://medreview.example/GetVitalDeviceModel", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetVitalDeviceModel(string serialNumber)
        {
            // Sends the serial number as the only argument.
            object[] results = Invoke("GetVitalDeviceModel", new object[] { serialNumber });
            // The returned string may be null when the reply carries no value for it, so callers
            // should not take a non-null string for granted.
            return (string)results[0];
        }

        public void GetVitalDeviceModelAsync(string serialNumber)
        {
            // For example, GetVitalDeviceModelAsync("X1") becomes GetVitalDeviceModelAsync("X1",
            // null), which builds the callback on first use and sends the array { "X1" }.
            GetVitalDeviceModelAsync(serialNumber, null);
        }

        public void GetVitalDeviceModelAsync(string serialNumber, object userState)
        {
            // The field stays null until the first asynchronous request for this operation.
            if (GetVitalDeviceModelOperationCompleted == null)
            {
                GetVitalDeviceModelOperationCompleted = new SendOrPostCallback(OnGetVitalDeviceModelOperationCompleted);
            }
            // The serial number and the operation name travel together; the name must match the
            // blocking method's name so the base class can find its SOAP metadata.
            InvokeAsync("GetVitalDeviceModel", new object[] { serialNumber }, GetVitalDeviceModelOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the completion in GetVitalDeviceModelCompletedEventArgs and raises the event.
        /// </summary>
        private void OnGetVitalDeviceModelOperationCompleted(object arg)
        {
            // Nothing is raised when there are no subscribers, and any error from the call is then
            // lost.
            if (GetVitalDeviceModelCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetVitalDeviceModelCompleted(this, new GetVitalDeviceModelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Determines whether a device with a particular serial number exists.
        /// </summary>
        /// <param name="request">Device serial number.</param>
        /// <returns>Information about the device source.</returns>
        [SoapDocumentMethod("http://medreview.example/isVitalDeviceInUse", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IsVitalDeviceInUseResponseClass isVitalDeviceInUse(IsVitalDeviceInUseRequestClass request)
        {
            // The whole request object is serialized as one child of the wrapped request element,
            // so its public members determine what the service receives.
            object[] results = Invoke("isVitalDeviceInUse", new object[] { request });
            // The reply is deserialized into IsVitalDeviceInUseResponseClass before the cast, and
            // a SOAP fault throws before this line is reached.
            return (IsVitalDeviceInUseResponseClass)results[0];
        }

        public void isVitalDeviceInUseAsync(IsVitalDeviceInUseRequestClass request)
        {
            // Uses a null userState, so concurrent checks started through this overload share the
            // same state value in their completions.
            isVitalDeviceInUseAsync(request, null);
        }

        public void isVitalDeviceInUseAsync(IsVitalDeviceInUseRequestClass request, object userState)
        {
            // Creates the completion delegate once and reuses it on every later asynchronous
            // check.
            if (isVitalDeviceInUseOperationCompleted == null)
            {
                isVitalDeviceInUseOperationCompleted = new SendOrPostCallback(OnisVitalDeviceInUseOperationCompleted);
            }
            // The request object is captured in the argument array when the call starts. Changing
            // its members afterwards, before it is sent, could alter what goes out.
            InvokeAsync("isVitalDeviceInUse", new object[] { request }, isVitalDeviceInUseOperationCompleted, userState);
        }

        /// <summary>
        /// Turns the base-class completion into isVitalDeviceInUseCompletedEventArgs.
        /// </summary>
        private void OnisVitalDeviceInUseOperationCompleted(object arg)
        {
            if (isVitalDeviceInUseCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // The results array, error, cancellation flag and caller state are copied as they
                // are into the typed args.
                isVitalDeviceInUseCompleted(this, new isVitalDeviceInUseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region JSonService
        /// <summary>
        /// Gets the languages list that matches the prefix string received as parameter
        /// </summary>
        /// <param name="prefixText">The prefix string to match.</param>
        /// <returns>The languages list.</returns>
        [SoapDocumentMethod("http://medreview.example/GetLanguages", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetLanguages(string prefixText)
        {
            // Sends the prefix as given, with no trimming or empty-string check here. The service
            // alone decides which entries match.
            object[] results = Invoke("GetLanguages", new object[] { prefixText });
            // The reply array may be null or empty when nothing matches, so callers should handle
            // both cases before iterating.
            return (string[])results[0];
        }

        public void GetLanguagesAsync(string prefixText)
        {
            // Forwards with a null userState.
            GetLanguagesAsync(prefixText, null);
        }

        public void GetLanguagesAsync(string prefixText, object userState)
        {
            // The callback for language lookups is created on the first asynchronous lookup and
            // reused for all later ones.
            if (GetLanguagesOperationCompleted == null)
            {
                GetLanguagesOperationCompleted = new SendOrPostCallback(OnGetLanguagesOperationCompleted);
            }
            // Each call is a separate round trip. Rapid successive prefixes can complete out of
            // order, so userState is the way to match a reply to the prefix that caused it.
            InvokeAsync("GetLanguages", new object[] { prefixText }, GetLanguagesOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base completion into GetLanguagesCompletedEventArgs.
        /// </summary>
        private void OnGetLanguagesOperationCompleted(object arg)
        {
            // A lookup started without any subscriber is simply lost when it finishes.
            if (GetLanguagesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetLanguagesCompleted(this, new GetLanguagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Gets the religions list that matches the prefix string received as parameter
        /// </summary>
        /// <param name="prefixText">The prefix string to match.</param>
        /// <returns>The religions list.</returns>
        [SoapDocumentMethod("http://medreview.example/GetReligions", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetReligions(string prefixText)
        {
            // Mirrors GetLanguages exactly; only the operation name sent to the service differs.
            object[] results = Invoke("GetReligions", new object[] { prefixText });
            // As with languages, the result array may come back null, so it needs the same null
            // check before use.
            return (string[])results[0];
        }

        public void GetReligionsAsync(string prefixText)
        {
            // A null userState means completions from this overload cannot be matched to their
            // prefix.
            GetReligionsAsync(prefixText, null);
        }

        public void GetReligionsAsync(string prefixText, object userState)
        {
            // A separate delegate field per operation keeps religion and language completions from
            // reaching each other's events.
            if (GetReligionsOperationCompleted == null)
            {
                GetReligionsOperationCompleted = new SendOrPostCallback(OnGetReligionsOperationCompleted);
            }
            // Builds a one-element argument array holding the prefix.
            InvokeAsync("GetReligions", new object[] { prefixText }, GetReligionsOperationCompleted, userState);
        }

        private void OnGetReligionsOperationCompleted(object arg)
        {
            // Completions are dropped when GetReligionsCompleted has no handlers.
            if (GetReligionsCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // The typed args get the raw results, the error and the caller's state.
                GetReligionsCompleted(this, new GetReligionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Gets all the specialties under the parent specialty received as parameter
        /// </summary>
        /// <param name="parentSpecialityID">The parent specialty.</param>
        /// <returns>The specialties list.</returns>
        [SoapDocumentMethod("http://medreview.example/GetSpecialities", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public GetSpecialtiesResponse GetSpecialities(int parentSpecialityID)
        {
            // The int is boxed into the argument array and written as an integer element. The
            // operation is spelled Specialities while the response type is spelled
            // GetSpecialtiesResponse, and the operation name must stay exactly as the service
            // defines it.
            object[] results = Invoke("GetSpecialities", new object[] { parentSpecialityID });
            // Casts the deserialized reply to GetSpecialtiesResponse.
            return (GetSpecialtiesResponse)results[0];
        }

        public void GetSpecialitiesAsync(int parentSpecialityID)
        {
            // Forwards the parent id with a null userState.
            GetSpecialitiesAsync(parentSpecialityID, null);
        }

        public void GetSpecialitiesAsync(int parentSpecialityID, object userState)
        {
            // The delegate is created on the first asynchronous call and reused afterwards.
            if (GetSpecialitiesOperationCompleted == null)
            {
                GetSpecialitiesOperationCompleted = new SendOrPostCallback(OnGetSpecialitiesOperationCompleted);
            }
            // For example, GetSpecialitiesAsync(5) sends the array { 5 } and later raises
            // GetSpecialitiesCompleted with a null UserState.
            InvokeAsync("GetSpecialities", new object[] { parentSpecialityID }, GetSpecialitiesOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the typed specialities event from the untyped base-class completion.
        /// </summary>
        private void OnGetSpecialitiesOperationCompleted(object arg)
        {
            if (GetSpecialitiesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // Results, Error, Cancelled and UserState are passed through unchanged.
                GetSpecialitiesCompleted(this, new GetSpecialitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region viewStyle
        /// <summary>
        /// Updates the user view style.
        /// </summary>
        /// <param name="isViewDetailsType"><c>true</c> if view style is details. Otherwise is <c>false</c>.</param>
        [SoapDocumentMethod("http://medreview.example/updateUserViewStyle", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void updateUserViewStyle(bool isViewDetailsType)
        {
            // The call still blocks until the service answers and still throws on a fault, even
            // though the returned array is ignored because the operation has no return value.
            Invoke("updateUserViewStyle", new object[] { isViewDetailsType });
        }

        public void updateUserViewStyleAsync(bool isViewDetailsType)
        {
            // Forwards the flag with a null userState.
            updateUserViewStyleAsync(isViewDetailsType, null);
        }

        public void updateUserViewStyleAsync(bool isViewDetailsType, object userState)
        {
            // The completion delegate is created on first use and kept in the field.
            if (updateUserViewStyleOperationCompleted == null)
            {
                updateUserViewStyleOperationCompleted = new SendOrPostCallback(OnupdateUserViewStyleOperationCompleted);
            }
            // The boolean is boxed into the argument array; false and true are both sent
            // explicitly.
            InvokeAsync("updateUserViewStyle", new object[] { isViewDetailsType }, updateUserViewStyleOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base completion for an operation that has no result.
        /// </summary>
        private void OnupdateUserViewStyleOperationCompleted(object arg)
        {
            if (updateUserViewStyleCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // With no return value there is nothing to type, so the plain
                // AsyncCompletedEventArgs carries only the error, cancellation flag and user
                // state.
                updateUserViewStyleCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region LocalPixelSpacing
        /// <summary>
        /// Gets the local pixel spacing
        /// </summary>
        /// <param name="request">The device ID or the patient</param>
        /// <returns>The pixel spacing in mm</returns>
        [SoapDocumentMethod("http://medreview.example/GetPixelSpacing", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public double GetPixelSpacing(GetPixelSpacingRequestClass request)
        {
            // The request object is sent as the single wrapped parameter.
            object[] results = Invoke("GetPixelSpacing", new object[] { request });
            // The value is unboxed directly to double; it is not rounded or converted here.
            return (double)results[0];
        }

        public void GetPixelSpacingAsync(GetPixelSpacingRequestClass request)
        {
            // Forwards the request with a null userState.
            GetPixelSpacingAsync(request, null);
        }

        public void GetPixelSpacingAsync(GetPixelSpacingRequestClass request, object userState)
        {
            // The delegate is created once, on the first asynchronous read of pixel spacing.
            if (GetPixelSpacingOperationCompleted == null)
            {
                GetPixelSpacingOperationCompleted = new SendOrPostCallback(OnGetPixelSpacingOperationCompleted);
            }
            // Starts the call and returns immediately. The spacing is only available in
            // GetPixelSpacingCompleted.
            InvokeAsync("GetPixelSpacing", new object[] { request }, GetPixelSpacingOperationCompleted, userState);
        }

        /// <summary>
        /// Turns the base-class completion into GetPixelSpacingCompletedEventArgs.
        /// </summary>
        private void OnGetPixelSpacingOperationCompleted(object arg)
        {
            // With no subscriber the spacing value and any error are discarded.
            if (GetPixelSpacingCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetPixelSpacingCompleted(this, new GetPixelSpacingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sets an image pixel spacing based on the device
        /// </summary>
        /// <param name="request">The pixel spacing, the device and the server</param>
        /// <returns>True if success, else false</returns>
        [SoapDocumentMethod("http://medreview.example/SetPixelSpacing", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SetPixelSpacing(SetPixelSpacingRequestClass request)
        {
            // Sends the whole request object as the single wrapped parameter.
            object[] results = Invoke("SetPixelSpacing", new object[] { request });
            // Unboxes the service's bool reply; a fault throws instead of returning false.
            return (bool)results[0];
        }

        public void SetPixelSpacingAsync(SetPixelSpacingRequestClass request)
        {
            // Forwards the request with a null userState.
            SetPixelSpacingAsync(request, null);
        }

        public void SetPixelSpacingAsync(SetPixelSpacingRequestClass request, object userState)
        {
            // The completion delegate for setting spacing is separate from the one used for
            // reading it.
            if (SetPixelSpacingOperationCompleted == null)
            {
                SetPixelSpacingOperationCompleted = new SendOrPostCallback(OnSetPixelSpacingOperationCompleted);
            }
            // The call returns before the service has stored anything. Code that reads the spacing
            // back should wait for SetPixelSpacingCompleted.
            InvokeAsync("SetPixelSpacing", new object[] { request }, SetPixelSpacingOperationCompleted, userState);
        }

        /// <summary>
        /// Raises the typed event for the set-spacing completion.
        /// </summary>
        private void OnSetPixelSpacingOperationCompleted(object arg)
        {
            if (SetPixelSpacingCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // Error and Cancelled pass through so subscribers can tell a false reply from a
                // failed call.
                SetPixelSpacingCompleted(this, new SetPixelSpacingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region SyncPatientsDown
        /// <summary>
        /// Gets the patients to sync down to the device.
        /// </summary>
        /// <param name="DeviceID">The device ID.</param>
        /// <returns>The patients to sync.</returns>
        [SoapDocumentMethod("http://medreview.example/SyncPatientsDown", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SyncPatientsDownClassResponse SyncPatientsDown(string DeviceID)
        {
            // DeviceID is sent as the only argument, with no null or empty check in this method.
            object[] results = Invoke("SyncPatientsDown", new object[] { DeviceID });
            // Casts the reply to SyncPatientsDownClassResponse.
            return (SyncPatientsDownClassResponse)results[0];
        }

        public void SyncPatientsDownAsync(string DeviceID)
        {
            // Forwards with a null userState.
            SyncPatientsDownAsync(DeviceID, null);
        }

        public void SyncPatientsDownAsync(string DeviceID, object userState)
        {
            // Creates the delegate on the first asynchronous sync request.
            if (SyncPatientsDownOperationCompleted == null)
            {
                SyncPatientsDownOperationCompleted = new SendOrPostCallback(OnSyncPatientsDownOperationCompleted);
            }
            // Sends the device id in a one-element argument array.
            InvokeAsync("SyncPatientsDown", new object[] { DeviceID }, SyncPatientsDownOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base completion into SyncPatientsDownCompletedEventArgs.
        /// </summary>
        private void OnSyncPatientsDownOperationCompleted(object arg)
        {
            if (SyncPatientsDownCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // The raw results array goes into the typed args unchanged.
                SyncPatientsDownCompleted(this, new SyncPatientsDownCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Gets the mobile application update for the device ID.
        /// </summary>
        /// <param name="DeviceID">The device ID.</param>
        /// <returns>The version to upgrade to.</returns>
        [SoapDocumentMethod("http://medreview.example/updateSOMobileApp", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AndroidAuthClassResponse updateSOMobileApp(string DeviceID)
        {
            // The reply uses AndroidAuthClassResponse, the same type AndroidAuth returns, so
            // changing that class affects both operations.
            object[] results = Invoke("updateSOMobileApp", new object[] { DeviceID });
            // Index 0 holds the deserialized response.
            return (AndroidAuthClassResponse)results[0];
        }

        public void updateSOMobileAppAsync(string DeviceID)
        {
            // Forwards with a null userState.
            updateSOMobileAppAsync(DeviceID, null);
        }

        public void updateSOMobileAppAsync(string DeviceID, object userState)
        {
            // The delegate is created on first use and reused afterwards.
            if (updateSOMobileAppOperationCompleted == null)
            {
                updateSOMobileAppOperationCompleted = new SendOrPostCallback(OnupdateSOMobileAppOperationCompleted);
            }
            // Starts the update query and returns at once.
            InvokeAsync("updateSOMobileApp", new object[] { DeviceID }, updateSOMobileAppOperationCompleted, userState);
        }

        /// <summary>
        /// Raises updateSOMobileAppCompleted with typed args built from the base completion.
        /// </summary>
        private void OnupdateSOMobileAppOperationCompleted(object arg)
        {
            if (updateSOMobileAppCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                updateSOMobileAppCompleted(this, new updateSOMobileAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region AndroidServices
        /// <summary>
        /// Authorizes an Android application access
        /// </summary>
        /// <param name="username">Username to logon</param>
        /// <param name="password">Password to logon</param>
        /// <returns>User info</returns>
        [SoapDocumentMethod("http://medreview.example/AndroidAuth", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AndroidAuthClassResponse AndroidAuth(string username, string password)
        {
            // The array order must match the parameter order, username first and then password,
            // because positions map to the parameters of the method with this name.
            object[] results = Invoke("AndroidAuth", new object[] { username, password });
            // Casts the deserialized reply to AndroidAuthClassResponse.
            return (AndroidAuthClassResponse)results[0];
        }

        public void AndroidAuthAsync(string username, string password)
        {
            // Forwards both credentials with a null userState.
            AndroidAuthAsync(username, password, null);
        }

        public void AndroidAuthAsync(string username, string password, object userState)
        {
            // The authorization callback is created only once.
            if (AndroidAuthOperationCompleted == null)
            {
                AndroidAuthOperationCompleted = new SendOrPostCallback(OnAndroidAuthOperationCompleted);
            }
            // The credentials are placed into the argument array now and sent when the
            // asynchronous request runs.
            InvokeAsync("AndroidAuth", new object[] { username, password }, AndroidAuthOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base completion into AndroidAuthCompletedEventArgs.
        /// </summary>
        private void OnAndroidAuthOperationCompleted(object arg)
        {
            if (AndroidAuthCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // Subscribers receive the raw results plus the error, cancellation flag and user
                // state.
                AndroidAuthCompleted(this, new AndroidAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends an HttpContextInfo object to the service and returns nothing. The object is
        /// serialized as the single wrapped parameter.
        /// </summary>
        [SoapDocumentMethod("http://medreview.example/setAuth", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void setAuth(HttpContextInfo ContextInfo)
        {
            // The results array is ignored; the call blocks until the service replies and throws
            // on a fault.
            Invoke("setAuth", new object[] { ContextInfo });
        }

        public void setAuthAsync(HttpContextInfo ContextInfo)
        {
            // Forwards the context with a null userState.
            setAuthAsync(ContextInfo, null);
        }

        public void setAuthAsync(HttpContextInfo ContextInfo, object userState)
        {
            // The delegate is created on the first asynchronous setAuth call.
            if (setAuthOperationCompleted == null)
            {
                setAuthOperationCompleted = new SendOrPostCallback(OnsetAuthOperationCompleted);
            }
            // Returns immediately. Completion is reported only through setAuthCompleted.
            InvokeAsync("setAuth", new object[] { ContextInfo }, setAuthOperationCompleted, userState);
        }

        private void OnsetAuthOperationCompleted(object arg)
        {
            if (setAuthCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // No result exists, so the plain AsyncCompletedEventArgs is enough.
                setAuthCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// It gets the patients tree of data for the current user
        /// </summary>
        /// <returns>the tree of patients</returns>
        [SoapDocumentMethod("http://medreview.example/GetPatientTree", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public JSTreeClassResponse GetPatientTree(GetPatientTreeRequest request)
        {
            // Sends the request object and blocks until the tree reply arrives.
            object[] results = Invoke("GetPatientTree", new object[] { request });
            // Casts the reply to JSTreeClassResponse.
            return (JSTreeClassResponse)results[0];
        }

        public void GetPatientTreeAsync(GetPatientTreeRequest request)
        {
            // Forwards the request with a null userState.
            GetPatientTreeAsync(request, null);
        }

        public void GetPatientTreeAsync(GetPatientTreeRequest request, object userState)
        {
            // Creates the patient-tree callback on first use.
            if (GetPatientTreeOperationCompleted == null)
            {
                GetPatientTreeOperationCompleted = new SendOrPostCallback(OnGetPatientTreeOperationCompleted);
            }
            // The request object goes into a one-element argument array.
            InvokeAsync("GetPatientTree", new object[] { request }, GetPatientTreeOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetPatientTreeCompleted with typed args.
        /// </summary>
        private void OnGetPatientTreeOperationCompleted(object arg)
        {
            if (GetPatientTreeCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                // All four completion values pass through unchanged.
                GetPatientTreeCompleted(this, new GetPatientTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Fetches a specialty tree; the Variation string is sent as is, with no check here.
        /// </summary>
        [SoapDocumentMethod("http://medreview.example/GetSpecialtyTree", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public GetSpecialtyTreeClassResponse GetSpecialtyTree(string Variation)
        {
            object[] results = Invoke("GetSpecialtyTree", new object[] { Variation });
            // Casts the reply to GetSpecialtyTreeClassResponse.
            return (GetSpecialtyTreeClassResponse)results[0];
        }

        public void GetSpecialtyTreeAsync(string Variation)
        {
            // Forwards Variation with a null userState.
            GetSpecialtyTreeAsync(Variation, null);
        }

        public void GetSpecialtyTreeAsync(string Variation, object userState)
        {
            // The delegate is created on the first asynchronous call.
            if (GetSpecialtyTreeOperationCompleted == null)
            {
                GetSpecialtyTreeOperationCompleted = new SendOrPostCallback(OnGetSpecialtyTreeOperationCompleted);
            }
            // Sends Variation as the only array element.
            InvokeAsync("GetSpecialtyTree", new object[] { Variation }, GetSpecialtyTreeOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base completion into GetSpecialtyTreeCompletedEventArgs.
        /// </summary>
        private void OnGetSpecialtyTreeOperationCompleted(object arg)
        {
            if (GetSpecialtyTreeCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetSpecialtyTreeCompleted(this, new GetSpecialtyTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Fetches the specialist tree for a patient id, sent as an integer element.
        /// </summary>
        [SoapDocumentMethod("http://medreview.example/GetSpecialistTree", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public GetUsersClassResponse GetSpecialistTree(int PatientID)
        {
            object[] results = Invoke("GetSpecialistTree", new object[] { PatientID });
            // Decodes into GetUsersClassResponse, the same type that both user-tree operations
            // below return.
            return (GetUsersClassResponse)results[0];
        }

        public void GetSpecialistTreeAsync(int PatientID)
        {
            // Forwards the patient id with a null userState.
            GetSpecialistTreeAsync(PatientID, null);
        }

        public void GetSpecialistTreeAsync(int PatientID, object userState)
        {
            // Creates the callback once and reuses it.
            if (GetSpecialistTreeOperationCompleted == null)
            {
                GetSpecialistTreeOperationCompleted = new SendOrPostCallback(OnGetSpecialistTreeOperationCompleted);
            }
            // The int is boxed into the argument array; for example, 12 goes out as { 12 }.
            InvokeAsync("GetSpecialistTree", new object[] { PatientID }, GetSpecialistTreeOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetSpecialistTreeCompleted from the untyped completion.
        /// </summary>
        private void OnGetSpecialistTreeOperationCompleted(object arg)
        {
            if (GetSpecialistTreeCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetSpecialistTreeCompleted(this, new GetSpecialistTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// A parameterless user-tree query. It differs from GetUsersTree only in the operation name
        /// sent, and both decode into GetUsersClassResponse.
        /// </summary>
        [SoapDocumentMethod("http://medreview.example/GetUsersTreeByCurrentUser", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public GetUsersClassResponse GetUsersTreeByCurrentUser()
        {
            // The empty array means the request wrapper has no child elements.
            object[] results = Invoke("GetUsersTreeByCurrentUser", new object[0]);
            return (GetUsersClassResponse)results[0];
        }

        public void GetUsersTreeByCurrentUserAsync()
        {
            // Forwards a null userState.
            GetUsersTreeByCurrentUserAsync(null);
        }

        public void GetUsersTreeByCurrentUserAsync(object userState)
        {
            // The delegate is created on the first asynchronous call.
            if (GetUsersTreeByCurrentUserOperationCompleted == null)
            {
                GetUsersTreeByCurrentUserOperationCompleted = new SendOrPostCallback(OnGetUsersTreeByCurrentUserOperationCompleted);
            }
            // Starts the call without arguments and returns immediately.
            InvokeAsync("GetUsersTreeByCurrentUser", new object[0], GetUsersTreeByCurrentUserOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the completion into GetUsersTreeByCurrentUserCompletedEventArgs.
        /// </summary>
        private void OnGetUsersTreeByCurrentUserOperationCompleted(object arg)
        {
            if (GetUsersTreeByCurrentUserCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetUsersTreeByCurrentUserCompleted(this, new GetUsersTreeByCurrentUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// A parameterless user-tree query that shares its response type with the two operations
        /// above.
        /// </summary>
        [SoapDocumentMethod("http://medreview.example/GetUsersTree", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public GetUsersClassResponse GetUsersTree()
        {
            // No arguments are sent.
            object[] results = Invoke("GetUsersTree", new object[0]);
            return (GetUsersClassResponse)results[0];
        }

        public void GetUsersTreeAsync()
        {
            // Forwards a null userState.
            GetUsersTreeAsync(null);
        }

        public void GetUsersTreeAsync(object userState)
        {
            // The delegate is created on first use and then kept.
            if (GetUsersTreeOperationCompleted == null)
            {
                GetUsersTreeOperationCompleted = new SendOrPostCallback(OnGetUsersTreeOperationCompleted);
            }
            // Starts the request and returns before the tree arrives.
            InvokeAsync("GetUsersTree", new object[0], GetUsersTreeOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetUsersTreeCompleted with typed args.
        /// </summary>
        private void OnGetUsersTreeOperationCompleted(object arg)
        {
            if (GetUsersTreeCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetUsersTreeCompleted(this, new GetUsersTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends a GetAllClassRequest and decodes into GetAllClassResponse, the same response type
        /// GetPatientsAndUsersTree uses.
        /// </summary>
        [SoapDocumentMethod("http://medreview.example/GetAllCommunityFiles", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public GetAllClassResponse GetAllCommunityFiles(GetAllClassRequest request)
        {
            // The request object is the single wrapped parameter.
            object[] results = Invoke("GetAllCommunityFiles", new object[] { request });
            return (GetAllClassResponse)results[0];
        }

        public void GetAllCommunityFilesAsync(GetAllClassRequest request)
        {
            // Forwards the request with a null userState.
            GetAllCommunityFilesAsync(request, null);
        }

        public void GetAllCommunityFilesAsync(GetAllClassRequest request, object userState)
        {
            // Creates the callback on the first asynchronous call.
            if (GetAllCommunityFilesOperationCompleted == null)
            {
                GetAllCommunityFilesOperationCompleted = new SendOrPostCallback(OnGetAllCommunityFilesOperationCompleted);
            }
            // Returns at once; the files arrive through GetAllCommunityFilesCompleted.
            InvokeAsync("GetAllCommunityFiles", new object[] { request }, GetAllCommunityFilesOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base completion into GetAllCommunityFilesCompletedEventArgs.
        /// </summary>
        private void OnGetAllCommunityFilesOperationCompleted(object arg)
        {
            if (GetAllCommunityFilesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetAllCommunityFilesCompleted(this, new GetAllCommunityFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// It gets the tree of data for the patients and specialties of the current user
        /// </summary>
        /// <returns>the trees of patients and specialties</returns>
        [SoapDocumentMethod("http://medreview.example/GetPatientsAndUsersTree", RequestNamespace = "http://medreview.example/", ResponseNamespace = "http://medreview.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public GetAllClassResponse GetPatientsAndUsersTree()
        {
            // Sends no arguments and blocks until the combined reply arrives.
            object[] results = Invoke("GetPatientsAndUsersTree", new object[0]);
            // Casts the reply to GetAllClassResponse.
            return (GetAllClassResponse)results[0];
        }

        public void GetPatientsAndUsersTreeAsync()
        {
            // Forwards a null userState.
            GetPatientsAndUsersTreeAsync(null);
        }

        public void GetPatientsAndUsersTreeAsync(object userState)
        {
            // The delegate is created on first use; the handler it wraps is the one named here.
            if (GetPatientsAndUsersTreeOperationCompleted == null)
            {
                GetPatientsAndUsersTreeOperationCompleted = new SendOrPostCallback(OnGetPatientsAndUsersTreeOperationCompleted);
            }
            // Starts the parameterless request and returns immediately, with the result delivered
            // through the callback created above.
            InvokeAsync("GetPatientsAndUsersTree", new object[0], GetPatientsAndUsersTreeOperationCompleted, userState);
        }
        #endregion
    }
}
