/*
 * Entity Framework maps each Address to a row of the address table, with AddressID as the primary
 * key. The class is serializable because AddressesControl keeps lists of addresses in ViewState.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("address")]
    public class Address
    {
        [Key]
        public int AddressID { get; set; }
        public string AddressType { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
    }
}
