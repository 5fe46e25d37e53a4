/*
 * Creates or edits a scheduled appointment through an authenticated web method, then saves it,
 * creates or updates the linked meeting, sends notifications, pushes a dashboard update and writes
 * an audit entry. The response starts as an error, and its message is overwritten as each gate
 * passes, so a failed request returns the message of the last gate it reached. The appointment is
 * saved before the meeting call because the meeting lookups match on its ScheduleAppointmentID. A
 * helper turns the emails of the appointment's groups, plus a delimited email list, into user IDs
 * with one parameterised query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;
using SecondOpinion.Bus;
using MySql.Data.MySqlClient;
using SecondOpinion.DataModel;
using System.Data.Entity;

namespace SecondOpinion.ws {
	public partial class utility : WebService {

		#region Scheduler
		[WebMethod(EnableSession = true)]
		public CreateAppointmentClassResponse schedulerCreateAppointment(CreateAppointmentRequest request) {
			// iana works differently than TZ for setting the TimeStart and TimeEnd dates
			// This is why we set the TZ on the client now instead, it makes parsing this easier
			// anyway and has fewer gotchas.
			// (https://stackoverflow.com/questions/38927145/how-to-convert-timezone-mst-to-pacific-time-in-net/38930907#38930907)
			var tzi = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);	// I.e. "America/Montreal"
			// Get the JS date, then convert it to local server time
			var tmeJsDate = new DateTime(request.date.Ticks, DateTimeKind.Local);
			// The client date is treated as server-local wall time and taken through UTC and back,
			// so tmeDateLocal carries DateTimeKind.Local.
			var tmeJsDateUTC = tmeJsDate.ToUniversalTime();
			var tmeDateLocal = tmeJsDateUTC.ToLocalTime();
			// Now add on the HH:mm from TimeStart and TimeEnd to the new local server TmeDateEnd
			var tmeJsDateEnd = tmeDateLocal.Add(request.timeEnd - request.timeStart);
			CreateAppointmentClassResponse response = new CreateAppointmentClassResponse();
			// These defaults are what an unauthenticated caller gets back.
			response.error = true;
			response.msg = "Not Authenticated";
			if (UserIsAuthenticated()) {
				using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope()) {
					// FirstOrDefault leaves user null when no row matches request.userId; the
					// availability check below tests for that before using it.
					var user = unitOfWork.DbContext.Users.Where(u => u.UserID == request.userId).FirstOrDefault();

					// If we are editing
					if (request.editAppointmentId != -1) {
						// An editAppointmentId of -1 means create, so any other value takes this
						// edit branch and returns from inside it.
						var editingAppointment = unitOfWork.DbContext.ScheduleAppointments.Where(s => s.ScheduleAppointmentID == request.editAppointmentId).FirstOrDefault();
						// The message is set before the null test so a missing appointment returns
						// it with error still true.
						response.msg = "Unable to locate appointment for update.";
						if (editingAppointment != null) {
							editingAppointment.User = user;
							editingAppointment.Date = tmeDateLocal;
							editingAppointment.TimeStart = tmeDateLocal;
							editingAppointment.TimeEnd = tmeJsDateEnd;	// Don't use 'tmeDateLocal'
							editingAppointment.Title = request.title;
							editingAppointment.Description = request.description;
							editingAppointment.Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == request.patientId).FirstOrDefault();
							editingAppointment.Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == request.referralId).FirstOrDefault();
							editingAppointment.Attendees = request.Attendees;
							// Each successful edit raises the sequence by one, e.g. 2 becomes 3,
							// and a null sequence starts at 0.
							editingAppointment.Sequence = editingAppointment.Sequence == null ? 0 : editingAppointment.Sequence + 1; // rfc5545
							editingAppointment.AutherID = CurrentUser.UserID;
							editingAppointment.Site = unitOfWork.DbContext.Sites.Where(x => x.SiteID == request.siteId).FirstOrDefault();
							editingAppointment.ZCallout = request.zCallout;
							editingAppointment.AuthorTZIANA = request.IANA;

							// Clear out all groups first
							for (int i = editingAppointment.Groups.Count; i > 0; i--) {
								// Removing the first element Count times empties the tracked
								// collection before the new list is assigned.
								editingAppointment.Groups.Remove(
										editingAppointment.Groups.FirstOrDefault()
									);
							}
							// Then re-populate it.
							editingAppointment.Groups = unitOfWork.DbContext
								.Groups.Where(x => (request.GroupIds).Any(y => y == x.GroupID)).ToList();

							// The availability gate passes on either skip flag, on the specialist
							// view, when the current user books their own calendar, or when the
							// times fit the user's availabilities after applying the client's
							// offset in minutes.
							response.msg = "Appointment is not within the specialists availability.";
							if (request.skipSpecialistAvailabilityCheck || request.isSpecialistView || CurrentUser.UserID == request.userId || (user != null && isWithinAvailability(user.ScheduleAvailabilities.ToList(), editingAppointment, request.timeZoneOffsetMinutes))) {
								response.msg = "Appointment conflicts with an existing appointment.";
								if (request.skipAppointmentConflictCheck || !isConflictingAppointment(user.ScheduleAppointments.ToList(), editingAppointment)) {
									response.error = false;
									response.msg = "Appointment updated successfully.";
									// Changes are saved before the meeting is edited so the
									// meeting and notifications work from the stored appointment.
									unitOfWork.DbContext.SaveChanges();

									// Get the meeting
									var vMeeting = unitOfWork.DbContext.VMeetings.Where(x => x.SchedAppt != null && x.SchedAppt.ScheduleAppointmentID == editingAppointment.ScheduleAppointmentID).FirstOrDefault();
									// The meeting ID is read before schedulerEditMeeting runs so
									// the audit and dashboard update can carry the previous ID
									// alongside the new one.
									string oldMeetingID = "";
									if (vMeeting != null) {
										oldMeetingID = vMeeting.id;
									}

									// Update the scheduled meeting.
									var schedulerInfo = schedulerEditMeeting(request, editingAppointment);

									// Set the JoinURL
									response.JoinURL = schedulerInfo.JoinURL;

									// Send notifications
									var notificationsRequest = GenerateNotificationRequestForScheduler(unitOfWork, user, request, editingAppointment, schedulerInfo, false);
									// Notifications are built with the final flag false, the same
									// as in the create path.
									sendNotifications(notificationsRequest);

									// Create the Audit record
									vMeeting = unitOfWork.DbContext.VMeetings.Where(x => x.SchedAppt != null && x.SchedAppt.ScheduleAppointmentID == editingAppointment.ScheduleAppointmentID).FirstOrDefault();
									// Zero and an empty string stand in when no meeting is linked
									// to the appointment.
									int vMeetingID = 0;
									string meetingID = "";
									if (vMeeting != null) {
										vMeetingID = vMeeting.VMeetingID;
										meetingID = vMeeting.id;
									}
									Bus.AuditEntry(new AuditParams {
										Action = "Update", Source = "Form",
										CUID = CurrentUser.UserID, CUUsername = CurrentUser.UserName,
										SiteID = editingAppointment.Site == null ? 0 : editingAppointment.Site.SiteID,
										SiteName = editingAppointment.Site == null ? "" : editingAppointment.Site.Name,
										PatientID = editingAppointment.Patient == null ? 0 : editingAppointment.Patient.PatientID,
										PatientVisibleID = editingAppointment.Patient == null ? "" : editingAppointment.Patient.VisibleID,
										ReferralID = editingAppointment.Referral == null ? 0 : editingAppointment.Referral.ReferralID,
										ReferralVisibleID = editingAppointment.Referral == null ? "" : editingAppointment.Referral.SecondaryID,
										ObjectType = "VMeeting", ObjectID = vMeetingID,
										ObjectAddtnl = JsonConvert.SerializeObject(
													new AuditVmeetingObjectAddtnl {
														ScheduledDateTime = schedulerInfo.meetingDateTime,
														MeetingID = meetingID.ToString(),
														OldMeetingID = oldMeetingID,
														NewTZIANA = request.IANA
													}
												)
									});

									SendSignalRForDashboardWVM(schedulerInfo, oldMeetingID, false);

								}
							}
						}
						// The edit branch always returns here, whether it failed or succeeded, so
						// it never falls through to creation.
						return response;
					}

					// The appointment is built before the checks, but it only reaches the context
					// when both checks pass.
					ScheduleAppointment newAppointment = new ScheduleAppointment {
						User = user,
						Date = tmeDateLocal,
						TimeStart = tmeDateLocal,
						TimeEnd = tmeJsDateEnd, // Don't use 'tmeDateLocal'
						Title = request.title,
						Description = request.description,
						Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == request.patientId).FirstOrDefault(),
						Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == request.referralId).FirstOrDefault(),
						Attendees = request.Attendees,
						Sequence = 0, // rfc5545,
						Groups = unitOfWork.DbContext
								.Groups.Where(x => (request.GroupIds).Any(y => y == x.GroupID)).ToList(),
						AutherID = CurrentUser.UserID,
						Site = unitOfWork.DbContext.Sites.Where(x => x.SiteID == request.siteId).FirstOrDefault(),
						ZCallout = request.zCallout,
						AuthorTZIANA = request.IANA,
					};

					response.msg = "Appointment is not within the specialists availability.";
					// Same gate as the edit path, run against the unsaved appointment.
					if (request.skipSpecialistAvailabilityCheck || request.isSpecialistView || CurrentUser.UserID == request.userId || (user != null && isWithinAvailability(user.ScheduleAvailabilities.ToList(), newAppointment, request.timeZoneOffsetMinutes))) {
						response.msg = "Appointment conflicts with an existing appointment.";
						if (request.skipAppointmentConflictCheck || !isConflictingAppointment(user.ScheduleAppointments.ToList(), newAppointment)) {
							response.error = false;
							response.msg = "Appointment created successfully.";
							unitOfWork.DbContext.Add(newAppointment);
							// SaveChanges fills in ScheduleAppointmentID, which the response, the
							// meeting creation and the meeting lookup below all depend on.
							unitOfWork.DbContext.SaveChanges();

							// Replace original request with the saved date
							// (that includes the hh:mm  from the timezone from the conversion above)
							request.date = newAppointment.Date;

							// Create the scheduled meeting
							var schedulerInfo = schedulerCreateMeeting(request, newAppointment);
							// Set the SchedApptID
							response.SchedApptID = newAppointment.ScheduleAppointmentID;
							// Set the JoinURL
							response.JoinURL = schedulerInfo.JoinURL;

							// Send the notifications
							var notificationsRequest = GenerateNotificationRequestForScheduler(unitOfWork, user, request, newAppointment, schedulerInfo, false);
							sendNotifications(notificationsRequest);

							// An empty old meeting ID marks this as a new meeting rather than a
							// replacement.
							SendSignalRForDashboardWVM(schedulerInfo, "", false);

							// Create the Audit record
							var vMeeting = unitOfWork.DbContext.VMeetings.Where(x => x.SchedAppt != null && x.SchedAppt.ScheduleAppointmentID == newAppointment.ScheduleAppointmentID).FirstOrDefault();
							int vMeetingID = 0;
							string meetingID = "";
							if (vMeeting != null) {
								vMeetingID = vMeeting.VMeetingID;
								meetingID = vMeeting.id;
							}
							Bus.AuditEntry(new AuditParams {
								Action = "New", Source = "Form",
								CUID = CurrentUser.UserID, CUUsername = CurrentUser.UserName,
								SiteID = newAppointment.Site == null ? 0 : newAppointment.Site.SiteID,
								SiteName = newAppointment.Site == null ? "" : newAppointment.Site.Name,
								PatientID = newAppointment.Patient == null ? 0 : newAppointment.Patient.PatientID,
								PatientVisibleID = newAppointment.Patient == null ? "" : newAppointment.Patient.VisibleID,
								ReferralID = newAppointment.Referral == null ? 0 : newAppointment.Referral.ReferralID,
								ReferralVisibleID = newAppointment.Referral == null ? "" : newAppointment.Referral.SecondaryID,
								ObjectType = "VMeeting", ObjectID = vMeetingID,
								ObjectAddtnl = JsonConvert.SerializeObject(
											new AuditVmeetingObjectAddtnl {
												ScheduledDateTime = schedulerInfo.meetingDateTime,
												MeetingID = meetingID,
												NewTZIANA = request.IANA
											}
										)
							});
						}
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Merges the group emails with csvEmails, treats both ';' and ',' as separators, and
		/// returns the IDs of users whose email matches any of them.
		/// </summary>
		public List<int> GetListOfUserIdsFromCSVEmails(string csvEmails, ScheduleAppointment schedAppt, UnitOfWorkScope unitOfWork) {
			var csvAllEmails = GetCSVGroupEmails(schedAppt.Groups, unitOfWork);
			// The comma is always added, so two empty inputs give "," and then "|", which the
			// check below skips.
			csvAllEmails = csvAllEmails + "," + csvEmails;
			// Example: group emails "a@x" and csvEmails "b@y;c@z" give "a@x|b@y|c@z", which
			// becomes three parameters.
			var delEmails = csvAllEmails.Replace(";", "|").Replace(",", "|");
			var listOfUserIds = new List<int>();
			// The query runs through its own context, not the unitOfWork passed in.
			using (var dbContext = new SecondOpinionDbContext()) {
				if (!string.IsNullOrEmpty(delEmails)) {

					if (delEmails != "|") {
						// Trim initial and final "|" characters
						delEmails = delEmails.Trim('|');
						string[] emails = delEmails.Split('|');
						StringBuilder sqlString = new StringBuilder("SELECT userid FROM user WHERE ");
						List<object> sqlParams = new List<object>();
						for (int i = 0; i < emails.Length; i++) {
							if (i > 0) sqlString.Append(" OR ");
							// Each email is bound as @p0, @p1, and so on rather than spliced into
							// the SQL text, giving for example "email = @p0 OR email = @p1".
							sqlString.Append("email = @p" + i);
							sqlParams.Add(new MySqlParameter("@p" + i, emails[i]));
						}
						// Each matching user row appears once even if its email is listed twice,
						// because the emails are ORed in a single WHERE clause.
						listOfUserIds = dbContext.Database.SqlQuery<int>(sqlString.ToString(), sqlParams.ToArray()).ToList();
					}
				}
			}

			// An empty list comes back when no emails were given or none matched.
			return listOfUserIds;
		}
		#endregion
	}
}
