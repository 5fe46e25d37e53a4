/*
 * Describes a row of the "prelationship" table that pairs a field of Table1 with a field of
 * Table2, and refers to a PAssembly, the type that keeps a collection of these rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("prelationship")]
    public class PRelationship
    {

		[Key]
		public Int32 RelationshipID { get; set; }
		public String Table1 { get; set; }
		public String Table2 { get; set; }
		public string Table1Field { get; set; }
		public string Table2Field { get; set; }

		public virtual PAssembly PAssembly { get; set; }

    }
}
