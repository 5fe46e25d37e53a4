/*
 * Serves device lookup and assignment for client devices over HTTP. Each action opens its own
 * UnitOfWorkScope and answers with a DeviceResponse that starts as Unauthorized and is replaced
 * only after a token resolves. Get accepts either a user or a system token and returns the active
 * device for a serial number. Post, with a user token, either binds a serial number to a patient
 * or releases it. Throughout, a device counts as active while its RemovedDt year is before 1800,
 * so expiring one means stamping RemovedDt with the current time.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using SecondOpinion;
using SecondOpinion.RESTApi.v10;
using SecondOpinion.RESTApi.v10.CRACRequest;
using SecondOpinion.RESTApi.v10.CRACResponse;
using log4net;

namespace SecondOpinion.RESTApi.Controllers.v10
{
    public class DeviceController : ApiController
    {
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;
        /// <summary>
        /// Shared logger taken from the bus singleton; the Debug calls in Post trace which branch
        /// ran.
        /// </summary>
        private ILog _Log = SecondOpinionBus.Instance.Log;
        // GET /api/v10/device/?SerialNumber=T30T681801000688&UserJWTToken=abc
        //             OR
        // GET /api/v10/device/?SerialNumber=T30T681801000688&SystemJWTToken=abc
        //
        // ServiceAdmin/SiteAdmin/SuperSiteAdmin/Employee/Nurse
        // Provided to support the Client Devices

        public HttpResponseMessage Get(string SerialNumber, string UserJWTToken, string SystemJWTToken)
        {
            // Create the initial response
            DeviceResponse response = new DeviceResponse(HttpStatusCode.Unauthorized, null);

            //Retrieve the JWT Token info
            using (UnitOfWorkScope ctx = new UnitOfWorkScope())
            {
                // Stays false unless the chosen token resolves, which leaves the initial
                // Unauthorized response in place.
                bool isAuth = false;
                // Verify JWT UseJWTToken/SystemJWTToken
                if (string.IsNullOrEmpty(UserJWTToken))
                {
                    // A null or empty user token falls back to the system token, so a request
                    // carrying both is checked only against the user token.
                    CRAM.SystemJWTTokenInfo jwtTokenInfo = CRAM.GetSystemJWTTokenInfo(SystemJWTToken, ctx);
                    if (jwtTokenInfo != null)
                    {
                        isAuth = true;
                    }
                }
                else
                {
                    CRAM.UserJWTTokenInfo jwtTokenInfo = CRAM.GetUserJWTTokenInfo(UserJWTToken, ctx);
                    if (jwtTokenInfo != null)
                    {
                        isAuth = true;
                    }
                }
                
                // Look up the active device
                if (isAuth)
                {
                    // An authorized lookup answers OK even when no active device matches, in which
                    // case the response carries a null device.
                    var device = ctx.DbContext.VitalDevices.Where(x => x.SerialNumber == SerialNumber && x.RemovedDt.Year < 1800).FirstOrDefault();
                    response = new DeviceResponse(HttpStatusCode.OK, device);
                }
            } 
            return Request.CreateResponse(response.ReturnStatus, response);
        }

        // POST /api/v10/device
        //
        // ServiceAdmin/SiteAdmin/SuperSite Admin
        //

        public HttpResponseMessage Post(AssignDeviceRequest request)
        {
            _Log.Debug("DeviceController: In POST");

            // Create the initial response
            DeviceResponse response = new DeviceResponse(HttpStatusCode.Unauthorized, null);

            //Retrieve the JWT Token info
            using (UnitOfWorkScope ctx = new UnitOfWorkScope())
            {
                CRAM.UserJWTTokenInfo jwtTokenInfo = CRAM.GetUserJWTTokenInfo(request.UserJWTToken, ctx);
                // Without a resolvable user token the response stays Unauthorized; a PatientId
                // above zero then selects assignment, and zero or below selects release.
                if (jwtTokenInfo != null)
                {
                    // Check to see if device already exists and assign it
                    if (request.PatientId > 0)
                    {
                        _Log.Debug("DeviceController: PatientId Exists");
                        // Check to see if device already exists and Update it
                        var device = ctx.DbContext.VitalDevices.Where(x => x.SerialNumber == request.SerialNumber && x.RemovedDt.Year < 1800).FirstOrDefault();
                        if (device != null)
                        {
                            _Log.Debug("DeviceController: Device found");
                            // A device already bound to the requested patient is kept. One bound
                            // to another patient, or to none, is expired and committed right away,
                            // so a later "Patient not found" answer does not undo that expiry.
                            if (device.Patient != null && device.Patient.PatientID == request.PatientId)
                            {
                                _Log.Debug("DeviceController: Device matches Patient so reuse it.");
                            }
                            else
                            {
                                _Log.Debug("DeviceController: Device does not match Patient so expire it.");
                                device.RemovedDt = DateTime.Now;
                                ctx.DbContext.SaveChanges();
                                device = null;
                            }
                        }
                        // Retrieve the patient
                        var patient = ctx.DbContext.Patients.Where(x => x.PatientID == request.PatientId).FirstOrDefault();
                        // Preset failure that stands unless the patient exists, in which case the
                        // response is replaced below.
                        response.SetStatus(HttpStatusCode.BadRequest, "Patient not found");
                        response.IsSuccess = false;

                        if (patient != null)
                        {
                            _Log.Debug("DeviceController: Patient found");
                            bool isNewDevice = false;
                            if (device == null)
                            {
                                _Log.Debug("DeviceController: Device is null so creating new.");
                                isNewDevice = true;
                                // A fresh row is built whenever no reusable device remains,
                                // including right after an expiry above.
                                device = new VitalDevice();
                            }
                            // Reused devices get these fields overwritten too: CreatedDt is reset
                            // to now, Model copies the serial number, and each R-day value is
                            // zeroed.
                            device.SerialNumber = request.SerialNumber;
                            device.CreatedDt = DateTime.Now;
                            device.Model = device.SerialNumber;
                            device.RMonday = 0;
                            device.RTuesday = 0;
                            device.RWednesday = 0;
                            device.RThursday = 0;
                            device.RFriday = 0;
                            device.RSaturday = 0;
                            device.RSunday = 0;


                            if (isNewDevice)
                            {
                                // Only a new device is attached to the patient's collection, since
                                // a reused one is already linked; the save below persists both
                                // cases.
                                patient.VitalDevices.Add(device);
                                _Log.Debug("DeviceController: Device added to Patient.");
                            }



                            ctx.DbContext.SaveChanges();

                            response = new DeviceResponse(HttpStatusCode.OK, device);
                        }
                    }
                    // Otherwise release the device
                    else
                    {
                        // Check to see if device already exists and expire it
                        var device = ctx.DbContext.VitalDevices.Where(x => x.SerialNumber == request.SerialNumber && x.RemovedDt.Year < 1800).FirstOrDefault();
                        // Release branch: the preset BadRequest holds when no active device has
                        // this serial; otherwise its RemovedDt is stamped, saved, and the device
                        // is returned with OK.
                        response.SetStatus(HttpStatusCode.BadRequest, "Device does not exist");
                        response.IsSuccess = false;
                        if (device != null)
                        {
                            device.RemovedDt = DateTime.Now;
                            ctx.DbContext.SaveChanges();
                            response = new DeviceResponse(HttpStatusCode.OK, device);
                        }
                    }
                }
            }
            return Request.CreateResponse(response.ReturnStatus, response);

        }
    }
}
