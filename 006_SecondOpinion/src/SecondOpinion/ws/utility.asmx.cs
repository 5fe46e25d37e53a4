using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Cache;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Schema;
using System.Xml.Serialization;
using AjaxControlToolkit;
using ICSharpCode.SharpZipLib.GZip;
using log4net;
using Newtonsoft.Json;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using System.Xml;

namespace SecondOpinion.ws {
	[WebService(Namespace = "http://medreview.example/")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[System.ComponentModel.ToolboxItem(false)]
	[System.Web.Script.Services.ScriptService]
	public partial class utility : System.Web.Services.WebService
	{
		#region Private Variables 

		private ISecondOpinionBus _Bus;
		#endregion
		[WebMethod(EnableSession = true), ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
		public ComplianceFormsResponseClass BtGetComplianceForms()
		{
			using (ISecondOpinionBus bus = SecondOpinionBus.New())
				return new ComplianceFormsResponseClass
				{
					result = "ok",
					data = bus.GetDocumentTypes().Where(docType => docType.Code == (int)DocumentCode.PrisavexComplianceForm || docType.Code == (int)DocumentCode.PrisavexSanitationForm || docType.Code == (int)DocumentCode.PrisavexCleaningForm).Select(docType => new ComplianceFormsResponseClass.DataClass { DocType = docType.Code, Description = docType.Name.Trim() }).ToArray()
				};
		}

		#region Methods

		public class PatientImageGetInfo
		{
			internal PatientImageGetInfo(LanraZo.Classes.MediaFileClass mediaFile, List<string> uniqueFilenames)
			{
				this.ID = mediaFile.ID;
				this.temp_filename = TruncateUsingWhitespace(mediaFile.MediaFilename, 35);
				this.filename = Path.GetFileNameWithoutExtension(TruncateUsingWhitespace(mediaFile.MediaFilename, 35));
				this.file_size = mediaFile.FileBuffer.LongLength / 1024;
				this.media_type = mediaFile.MediaType;

				try
				{
					var ResImage = ImageTransform.generateResolutionImage(uniqueFilenames[0], uniqueFilenames[1], mediaFile.FileBuffer);
					this.url = ResImage.OriginalName;
					this.thumbnail_url = ResImage.SmallName;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			private string TruncateUsingWhitespace(string text, int length = 0)
			{
				if (text == string.Empty)
					return string.Empty;
				if (length <= 0)
					return text;
				var regex = new Regex(@"(.*?)(\s|$)", RegexOptions.Compiled | RegexOptions.Multiline);
				var words = from Match m in regex.Matches(text)
										let x = m.Groups[1].Value
										where x.Length > 0
										select x;
				string result = null;
				foreach (string word in words)
				{
					if (word.Length <= length)
					{
						result = result == null ? word : string.Format("{0}{1}", result, word);
						length -= word.Length;
					}
					else
						break;
				}
				return result;
			}

			public readonly decimal ID;
			public readonly string temp_filename;
			public readonly string filename;
			public readonly long file_size;
			public readonly string url;
			public readonly string thumbnail_url;
			public readonly string media_type;
		}

		private class SPVInfo
		{
			public SPVInfo(string md5, Tuple<decimal, string, string, string> data)
			{
				Verification_Hash = md5;

				type = data.Item2;
				date = data.Item3;
				time = data.Item4;
			}

			public string Verification_Hash;
			public string type;
			public string date;
			public string time;
		}

		private class WorklistRequestClass : RequestBase
		{
			public string Page;
			public string Query;
			public string SortColumn;
			public int SortDirection;
			public int PageSize;
			public int PageIndex;
			public string ListOption;
			public string Type;
			public string SearchFor;
		}

#if false // left out: MAIDRequestClass is built from utility.MAIDFormRequests (the shape its callers use)
		public class MAIDRequestClass
		{
			public MAIDRequestClass()
			{
				Review = false;
			}

			public class AnswersMAIDFormatService
			{
				public int MAIDFormId { get; set; }
				public int GroupId { get; set; }
			}

			[XmlRoot("AnswersMAIDFormat")]
			public class AnswersMAIDFormatClass
			{
				public UserInfoClass UserInfo { get; set; }
				public BiographicalInformationClass BiographicalInformation { get; set; }
				public SocialHistoryClass SocialHistory { get; set; }
				public MedicalHistoryClass MedicalHistory { get; set; }
				public DietClass Diet { get; set; }
				public PhysicalActivityClass PhysicalActivity { get; set; }
				public SleepClass Sleep { get; set; }
				public SymptomsClass Symptoms { get; set; }
				public SymptomsDiscomfortClass SymptomsDiscomfort { get; set; }
				public LabsClass Labs { get; set; }
				public VitalsClass Vitals { get; set; }
				public NonConventionalClass NonConventionalTherapies { get; set; }
			}

			public class UserInfoClass
			{
				public string PatientName { get; set; }

				public string EmailAddress_1 { get; set; }

				public string EmailAddress_2 { get; set; }

				public string CellPhone { get; set; }

				public string Phone { get; set; }

				public string Gender { get; set; }

				public string BirthDate { get; set; }
			}

			public class BiographicalInformationClass
			{
				public double Height { get; set; }

				public string HeightUnit { get; set; }

				public double Weight { get; set; }

				public string WeightUnit { get; set; }

				public double WaistSize { get; set; }

				public string WaistSizeUnit { get; set; }
			}

			public class SocialHistoryClass
			{
				public string IsSmoke { get; set; }

				public string IsDrink { get; set; }

				public int TimesPerWeek { get; set; }

				public string AlcoholStatus { get; set; }

				public int NumberOfPregnancies { get; set; }

				public int NumberOfMiscarriages { get; set; }

				public int NumberOfVaginalDeliveries { get; set; }

				public int NumberOfCsectionDeliveries { get; set; }
			}

			public class MedicalHistoryClass
			{
				public string Diabetes { get; set; }

				public string DiabetesStatus { get; set; }

				public string Metformin { get; set; }

				public string Hypertension { get; set; }

				public string HypertensionStatus { get; set; }

				public string HighCholesterol { get; set; }

				public string HighCholesterolStatus { get; set; }

				public string Medications { get; set; }

				public string Procedures { get; set; }
			}

			public class DietClass
			{
				public string DietLevel { get; set; }

				public string MeatEatPerWeek { get; set; }

				public string RedMeatEatPerWeek { get; set; }
			}

			public class PhysicalActivityClass
			{
				public bool IsYes { get; set; }
			}

			public class SleepClass
			{
				public string TypicalBedTime { get; set; }

				public string TypicalWakeTime { get; set; }
			}

			public class SymptomsClass
			{
				public string SymptomStatus1 { get; set; }

				public string SymptomStatus2 { get; set; }

				public string SymptomStatus3 { get; set; }

				public string SymptomStatus4 { get; set; }

				public string SymptomStatus5 { get; set; }

				public string SymptomStatus6 { get; set; }

				public string SymptomStatus7 { get; set; }

				public string SymptomStatus8 { get; set; }

				public string SymptomStatus9 { get; set; }

				public string SymptomStatus10 { get; set; }
			}

			public class SymptomsDiscomfortClass
			{
				public string SymptomDiscomfortStatus1 { get; set; }
				public string SymptomDiscomfortStatus2 { get; set; }
				public string SymptomDiscomfortStatus3 { get; set; }
			}

			public class LabsClass
			{
				public double Cholesterol { get; set; }
				public double Ldl { get; set; }
				public double Hdl { get; set; }
				public double Triclycerides { get; set; }
				public double AlpheHBA1C { get; set; }
				public double Glucose { get; set; }
			}

			public class VitalsClass
			{
				public int DiastolicBP1 { get; set; }
				public int SystolicBP1 { get; set; }

				public int DiastolicBP2 { get; set; }
				public int SystolicBP2 { get; set; }

				public int DiastolicBP3 { get; set; }
				public int SystolicBP3 { get; set; }

				public int RespirationRate { get; set; }

				public int restingHeartRate { get; set; }
			}

			public class NonConventionalClass
			{
				public string TestStatus { get; set; }
				public string TestResult { get; set; }
			}

			public class MAIDAnswers
			{
				public string Answer { get; set; }

				public string QuestionText { get; set; }

				public int QuestionType { get; set; }
			}

			public void VerifyHash()
			{
				var ServerValue = (char)(Convert.ToInt32(JobID % 10) + 80);
				if (Convert.ToChar(VerificationHash.Substring(2, 1), CultureInfo.InvariantCulture) != ServerValue)
				{
					throw new Exception("Report Authentication Error.\n" +
															"Please contact Sample Lab at info@samplelab.example or call us at 555.010.0100.");
				}
				string HourValue = DateTime.Now.ToString("%h", CultureInfo.InvariantCulture);

				if (Convert.ToChar(VerificationHash.Substring(4, 1), CultureInfo.InvariantCulture) != (char)(Convert.ToInt32(HourValue) + 85))
				{
					throw new Exception("Security Hash Expired!\n" +
															"Please contact Sample Lab at info@samplelab.example or call us at 555.010.0100.");
				}
			}

			public bool IsValid()
			{
				if (
					AnswersMAIDFormat.UserInfo.PatientName == string.Empty ||
					AnswersMAIDFormat.UserInfo.Gender == string.Empty ||
					AnswersMAIDFormat.UserInfo.Gender == string.Empty ||
					AnswersMAIDFormat.UserInfo.BirthDate == string.Empty
					)
				{
					return false;
				}

				if (AnswersMAIDFormat.BiographicalInformation.Height == 0)
				{
					return false;
				}

				if (AnswersMAIDFormat.BiographicalInformation.Weight == 0) return false;
				if (AnswersMAIDFormat.BiographicalInformation.WaistSize == 0) return false;

				return true;
			}

			public long JobID;
			public string VerificationHash;
			public bool Review;

			public decimal GroupId;
			public string CreatedBy;

			public string AnswersData;
			public AnswersMAIDFormatClass AnswersMAIDFormat
			{
				get
				{
					var serializer = new XmlSerializer(typeof(AnswersMAIDFormatClass));
					XmlReader reader = XmlReader.Create(new StringReader(AnswersData), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
					object obj = serializer.Deserialize(reader);
					var xmlData = (AnswersMAIDFormatClass)obj;
					reader.Close();

					return xmlData;
				}
			}
		}
#endif

		public class SANEFormDataRequestClass
		{
			public class SANEFormAnswers
			{
				public string Answer { get; set; }

				public string QuestionText { get; set; }

				public int QuestionType { get; set; }
			}

			public long JobID { get; set; }

			public string VerificationHash { get; set; }

			public int GroupId { get; set; }

			public string AnswersData;
		}

		public class BRISATRAFollowUpFormDataRequestClass : BRISATRAFollowUpFormDataRequestBaseClass
		{
			public class BRISATRAFollowUpFormAnswers
			{
				public string Answer { get; set; }

				public string QuestionText { get; set; }

				public int QuestionType { get; set; }

				public string DbFieldId { get; set; }
				public string Value { get; set; }
				public string SectionId { get; set; }
			}

			public List<BRISATRAFollowUpFormAnswers> Answers { get; set; }

			public long JobID { get; set; }

			public string VerificationHash { get; set; }

			public int GroupId { get; set; }

			public string AnswersData;
		}

		public class BRISATRAIntakeFormDataRequestClass : BRISATRAIntakeFormDataRequestBaseClass
		{
			public class BRISATRAIntakeFormAnswers
			{
				public string Answer { get; set; }

				public string QuestionText { get; set; }

				public int QuestionType { get; set; }

				public string DbFieldId { get; set; }
				public string Value { get; set; }
				public string SectionId { get; set; }
			}

			public List<BRISATRAIntakeFormAnswers> Answers { get; set; }

			public long JobID { get; set; }

			public string VerificationHash { get; set; }

			public int GroupId { get; set; }

			public string AnswersData;
		}

		public class FitbitSleepSummarySubSet
		{
			public string patient_firstname { get; set; }
			public string patient_lastname { get; set; }
			public string patient_email { get; set; }
			public string patient_mobilenumber { get; set; }


			public string firstname { get; set; }
			public string lastname { get; set; }
			public string email { get; set; }
			public string mobilenumber { get; set; }

			public string weekday { get; set; }

			public DateTime endtime { get; set; }

			public dynamic minutes_asleep_grid { get; set; }

			public FitbitSleepSummarySubSet() { }

			// A patient's night as GetFitbitSleepSummary lists it.
			public FitbitSleepSummarySubSet(FitbitSleepSummary x)
			{
				patient_firstname = x.Patient.FirstName;
				patient_lastname = x.Patient.LastName;
				patient_email = x.Patient.Email;
				weekday = x.DateOfSleep.DayOfWeek.ToString();
				endtime = x.EndTime;
				minutes_asleep_grid = x.TotalMinutesAsleep;
			}
		}

#if false // left out: FitbitActivitySummarySubSet is built from utility.FitbitOuraSummaries
		public class FitbitActivitySummarySubSet
		{
			public string patient_firstname { get; set; }
			public string patient_lastname { get; set; }
			public string patient_email { get; set; }
			public string patient_mobilenumber { get; set; }


			public string firstname { get; set; }
			public string lastname { get; set; }
			public string email { get; set; }
			public string mobilenumber { get; set; }

			public string weekday { get; set; }

			public DateTime date { get; set; }
			public dynamic steps { get; set; }
		}
#endif

#if false // left out: OuraringSleepSummarySubSet is built from utility.FitbitOuraSummaries
		public class OuraringSleepSummarySubSet
		{
			public string patient_firstname { get; set; }
			public string patient_lastname { get; set; }
			public string patient_email { get; set; }
			public string patient_mobilenumber { get; set; }


			public string firstname { get; set; }
			public string lastname { get; set; }
			public string email { get; set; }
			public string mobilenumber { get; set; }

			public string weekday { get; set; }

			public DateTime endtime { get; set; }

			public dynamic asleep_grid { get; set; }

		}
#endif

#if false // left out: OuraringActivitySummarySubSet is built from utility.FitbitOuraSummaries
		public class OuraringActivitySummarySubSet
		{
			public string patient_firstname { get; set; }
			public string patient_lastname { get; set; }
			public string patient_email { get; set; }
			public string patient_mobilenumber { get; set; }


			public string firstname { get; set; }
			public string lastname { get; set; }
			public string email { get; set; }
			public string mobilenumber { get; set; }

			public string weekday { get; set; }

			public DateTime date { get; set; }
			public dynamic steps { get; set; }
		}
#endif
		#endregion
	}
}
