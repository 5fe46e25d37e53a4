/*
 * Entity mapped to the reviewofsystem table, one row keyed by ReviewOfSystemID and linked to a
 * document by DocumentID. For each body system it holds a string value and a matching Desc string,
 * and it inherits further columns from BaseQAProperties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DalneTra
{
	[Serializable]
	[Table("reviewofsystem")]
	public class ReviewOfSystem : BaseQAProperties
	{
		/// <summary>
		/// Primary key of the reviewofsystem table.
		/// </summary>
		[Key]
		public int ReviewOfSystemID { get; set; }
		public int DocumentID { get; set; }
		/// <summary>
		/// Fields come in pairs, a system value followed by its Desc text.
		/// </summary>
		public string GenitoRev { get; set; }
		public string GenitoRevDesc { get; set; }
		public string GenRev { get; set; }
		public string GenRevDesc { get; set; }
		
		public string ENTRev { get; set; }
		public string ENTRevDesc { get; set; }

		public string RespRev { get; set; }
		public string RespRevDesc { get; set; }

		public string CardioRev { get; set; }
		public string CardioRevDesc { get; set; }

		public string GastroRev { get; set; }
		public string GastroRevDesc { get; set; }

		public string MuscuRev { get; set; }
		public string MuscuRevDesc { get; set; }

		public string SkinRev { get; set; }
		public string SkinRevDesc { get; set; }

		public string NeuroRev { get; set; }
		public string NeuroRevDesc { get; set; }

	}
}
