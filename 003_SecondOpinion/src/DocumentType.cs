/*
 * Entity for rows of the documenttype table, with each property mapped to a column, DocumentTypeID
 * as the key and PAssembly linking a related record; Serializable allows instances to pass through
 * binary serialization.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace SecondOpinion
{
    [Serializable, Table("documenttype")]
    public class DocumentType
    {
        /// <summary>
        /// A public parameterless constructor lets mapping or serialization code create an instance
        /// before it sets the properties.
        /// </summary>
        public DocumentType() { }

        [Key]
        public int DocumentTypeID { get; set; }
        public string Name { get; set; }
        public string ViewPageName { get; set; }
        public string ViewControlName { get; set; }
        public string LargeIcon { get; set; }
        public string SmallIcon { get; set; }
        public string ParentIDType { get; set; }
        public bool isPlugin { get; set; }
        public string GUID { get; set; }
        public string FormClass { get; set; }
        public bool ShowInNewDocList { get; set; }
        public bool isDraftable { get; set; }
        public int Code { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }

        /// <summary>
        /// Declared virtual so that a derived proxy class can override this navigation property.
        /// </summary>
        public virtual PAssembly PAssembly { get; set; }
    }
}
