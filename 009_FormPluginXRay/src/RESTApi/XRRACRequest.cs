/*
 * Carries one X-Ray form request as a plain data holder nested inside XRRACRequest. It holds
 * patient identity fields, referral details, the X-Ray form answers, a PostID and a timestamp.
 * Each public property only reads or writes its private backing field, with no validation or
 * conversion. Any value is accepted, including null strings and unset dates.
 */
using System;
using System.Web;
using Newtonsoft.Json;

namespace FormPlugin_XRay.RESTApi {
	public class XRRACRequest {
		/// <summary>
		/// There is no constructor logic, so every field starts at its type default until a caller
		/// sets it. Strings start as null, Referral_Urgency as 0, and both dates as
		/// DateTime.MinValue.
		/// </summary>
		public class XRayFormRequest {
			#region Attributes
			private string postID;
			private string patient_VisibleID;
			private string patient_SecondaryID;
			private DateTime patient_DOB;
			private string patient_FirstName;
			private string patient_LastName;
			private string patient_Gender;
			private string referral_Summary;
			/// <summary>
			/// Urgency is a bare int with no range check, so any integer, including negative
			/// values, is stored as given.
			/// </summary>
			private int referral_Urgency;
			private string referral_Body;
			private string referral_ClinicLocation;
			private string referral_SecondaryID;
			/// <summary>
			/// From FormType through HistOfMineWorkOther, these fields have the same names and
			/// string type as the XRay entity's properties, and PostID matches too. Values can
			/// therefore be copied across one to one.
			/// </summary>
			private string formType;
			private string lNMP;
			private string healthFacility;
			private string wardOp;
			private string mOInCharge;
			private string prevXRays;
			private string xRayRequested;
			private string history;
			private string histOfMineWork;
			private string histOfMineWorkOther;
			/// <summary>
			/// This timestamp is separate from Patient_DOB and is exposed through a property that
			/// is itself named DateTime.
			/// </summary>
			private DateTime dateTime;
			#endregion

			#region Properties
			public string PostID { get => postID; set => postID = value; }
			public string Patient_VisibleID { get => patient_VisibleID; set => patient_VisibleID = value; }
			public string Patient_SecondaryID { get => patient_SecondaryID; set => patient_SecondaryID = value; }
			public DateTime Patient_DOB { get => patient_DOB; set => patient_DOB = value; }
			public string Patient_FirstName { get => patient_FirstName; set => patient_FirstName = value; }
			public string Patient_LastName { get => patient_LastName; set => patient_LastName = value; }
			public string Patient_Gender { get => patient_Gender; set => patient_Gender = value; }

			public string Referral_Summary { get => referral_Summary; set => referral_Summary = value; }
			public int Referral_Urgency { get => referral_Urgency; set => referral_Urgency = value; }
			public string Referral_Body { get => referral_Body; set => referral_Body = value; }
			public string Referral_ClinicLocation { get => referral_ClinicLocation; set => referral_ClinicLocation = value; }
			public string Referral_SecondaryID { get => referral_SecondaryID; set => referral_SecondaryID = value; }

			public string FormType { get => formType; set => formType = value; }
			public string LNMP { get => lNMP; set => lNMP = value; }
			public string HealthFacility { get => healthFacility; set => healthFacility = value; }
			public string WardOp { get => wardOp; set => wardOp = value; }
			public string MOInCharge { get => mOInCharge; set => mOInCharge = value; }
			public string PrevXRays { get => prevXRays; set => prevXRays = value; }
			public string XRayRequested { get => xRayRequested; set => xRayRequested = value; }
			public string History { get => history; set => history = value; }
			public string HistOfMineWork { get => histOfMineWork; set => histOfMineWork = value; }
			public string HistOfMineWorkOther { get => histOfMineWorkOther; set => histOfMineWorkOther = value; }
			public DateTime DateTime { get => dateTime; set => dateTime = value; }
			#endregion
		}
	}
}
