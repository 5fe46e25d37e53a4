/*
 * Serializable entity mapped to the phonenumber table, holding a number, its type, a domain and
 * creation and update times.
 */
namespace SecondOpinion
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using S3DSEncDec;

	[Serializable]
	[Table("phonenumber")]
	public class PhoneNumber
	{
		[Key]
		public int PhoneNumberID { get; set; }
		public string Number { get; set; }
		public string PhoneNumberType { get; set; }
		public string Domain { get; set; }
		public System.DateTime CreatedDt { get; set; }
		public System.DateTime UpdatedDt { get; set; }
	}
}
