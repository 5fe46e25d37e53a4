/*
 * Entity Framework entity for the category table, where each Category can hold child Categories
 * alongside its name, value, result and metadata text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("category")]
    public class Category
    {
        [Key]
        public int CategoryID { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public string Result { get; set; }

        public string MetaData { get; set; }
        public Category()
        {
            // Starts empty so children can be added to a new Category without a null check.
            this.Categories = new HashSet<Category>();
        }
        public virtual ICollection<Category> Categories { get; set; }
    }
}
