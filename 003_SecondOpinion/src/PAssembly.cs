/*
 * Describes a row of the "passembly" table that names a DLL, a namespace, a DbContext class and a
 * form class, and holds a collection of relationship rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("passembly")]
    public class PAssembly
    {
		public PAssembly()
		{
			// Starts with an empty set so relationships can be added to a new row without a null
			// check.
			Relationships = new HashSet<PRelationship>();
		}

		[Key]
		public Int32 PAssemblyID { get; set; }

		public String DLL { get; set; }

		public string Namespece { get; set; }

		public string DbContextClass { get; set; }

		public string FormClass { get; set; }

		public virtual ICollection<PRelationship> Relationships { get; set; }
	}
}
