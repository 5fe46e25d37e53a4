/*
 * Entity Framework code-first model: an initializer that creates the database only when it is
 * missing, and three entity classes mapped by attribute to named tables, two of which carry a
 * DocumentID and inherit BaseQAProperties.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace DalneTra { 
    /// <summary>
    /// Runs through Entity Framework's database initialization; an existing database is left
    /// untouched, so Seed runs only right after the database is created.
    /// </summary>
    public class DalneTraDbContextInitializer : CreateDatabaseIfNotExists<fpDalneTraDbContext>
    {
        protected override void Seed(fpDalneTraDbContext context)
        {
            // Nothing is added before saving, so a new database starts with empty tables.
            context.SaveChanges();
        }
    }

    [Serializable()]
    [Table("DalneTra")]
    public class DalneTra
    {
        public DalneTra() { }

        /// <summary>
        /// By Entity Framework convention an int key gets store-generated identity values, so new
        /// rows can be saved with this left at zero.
        /// </summary>
        [Key]
        public int DalneTraID { get; set; }
    }


    [Serializable()]
    [Table("medicalhistory")]
    public class MedicalHistory : BaseQAProperties
    {
        public MedicalHistory() { }

        [Key]
        public int MedicalHistoryID { get; set; }

        /// <summary>
        /// A plain int with no navigation property, so this class declares no relationship through
        /// it.
        /// </summary>
        public int DocumentID { get; set; }
        public string PCP { get; set; }
        public string PCPPhone { get; set; }
        public string PCPAddrL1 { get; set; }
        public string PCPAddrL2 { get; set; }
        public string PCPCity { get; set; }
        public string PCPState { get; set; }
        public string PCPZip { get; set; }
        public string PCPLVst { get; set; }

        public string MedOther { get; set; }
        public string ImmDesc { get; set; }
        public string HPVVac { get; set; }
        public string PMedProb { get; set; }
        public string PHospED { get; set; }
        public string PSurg { get; set; }
        public string PInjury { get; set; }
        public string RInjDesc { get; set; }
        public string HSADesc { get; set; }
        public string MenOnset { get; set; }
        /// <summary>
        /// A non-nullable bool maps to a required column and is saved as false when unset, while
        /// MensCurr below is nullable and can store no answer at all.
        /// </summary>
        public bool MOnsetNA { get; set; }
        public bool? MensCurr { get; set; }
        public string LMP { get; set; }
        public string MenLMPDesc { get; set; }
        public string Allergies { get; set; }
        public string CurrMeds { get; set; }
    }

    [Serializable()]
    [Table("developmentalhistory")]

    public class DevelopmentalHistory : BaseQAProperties
    {
        public DevelopmentalHistory() { }

        [Key]
        public int DevelopmentalHistoryID { get; set; }
        public int DocumentID { get; set; }
        /// <summary>
        /// Maps to a non-nullable column, so an unset value is saved as false.
        /// </summary>
        public bool DevAppr { get; set; }
        public string DOthDesc { get; set; }
        public string AttndSch { get; set; }
        public string Grade { get; set; }
        public string AttndSpSch { get; set; }
        public string SchPerform { get; set; }
        public string CDBreast { get; set; }
        public string CDVagina { get; set; }
        public string CDPenis { get; set; }
        public string CDRectum { get; set; }
        public string DevAddInfo { get; set; }
    }

}
