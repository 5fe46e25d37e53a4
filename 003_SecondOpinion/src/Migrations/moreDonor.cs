/*
 * Entity Framework migration that adds twenty-four non-nullable columns to the donorpatient table
 * on Up and drops the same columns on Down. One is an integer, six are booleans and the other
 * seventeen are strings. Up and Down must stay mirrored. A column added in Up without a matching
 * DropColumn would stay behind on rollback and leave the table out of step with earlier
 * migrations.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class moreDonor : DbMigration
    {
        /// <summary>
        /// Runs when migrating forward and declares every column nullable: false, so each new field
        /// becomes a required column of donorpatient.
        /// </summary>
        public override void Up()
        {
            // The only integer column in this migration.
            AddColumn("donorpatient", "txtAge", c => c.Int(nullable: false));
            AddColumn("donorpatient", "txtDonorAddress", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtDonorCity", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtDonorProvince", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtDonorPC", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtMedNum", c => c.String(nullable: false));
            // The six rb columns are the only booleans; being non-nullable, each holds true or
            // false for every row.
            AddColumn("donorpatient", "rbA", c => c.Boolean(nullable: false));
            AddColumn("donorpatient", "rbB", c => c.Boolean(nullable: false));
            AddColumn("donorpatient", "rbAB", c => c.Boolean(nullable: false));
            AddColumn("donorpatient", "rbO", c => c.Boolean(nullable: false));
            AddColumn("donorpatient", "rbPos", c => c.Boolean(nullable: false));
            AddColumn("donorpatient", "rbNeg", c => c.Boolean(nullable: false));
            // The next-of-kin block repeats the donor's address breakdown into address, city,
            // province and PC, and adds relation and phone columns.
            AddColumn("donorpatient", "txtNextOfKin", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtKinRelation", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtKinPhone", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtKinAddress", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtKinCity", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtKinProvince", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtKinPC", c => c.String(nullable: false));
            // The last five columns are institution details, all required strings.
            AddColumn("donorpatient", "txtInstitution", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtUnit", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtProcSite", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtInstitutionCity", c => c.String(nullable: false));
            AddColumn("donorpatient", "txtInstitutionProvince", c => c.String(nullable: false));
        }
        
        /// <summary>
        /// Undoes Up by dropping the same twenty-four columns in the reverse of the order they were
        /// added; any data stored in them is lost.
        /// </summary>
        public override void Down()
        {
            // When a column is appended to the end of Up, its DropColumn belongs here at the top
            // to keep the two lists mirrored.
            DropColumn("donorpatient", "txtInstitutionProvince");
            DropColumn("donorpatient", "txtInstitutionCity");
            DropColumn("donorpatient", "txtProcSite");
            DropColumn("donorpatient", "txtUnit");
            DropColumn("donorpatient", "txtInstitution");
            DropColumn("donorpatient", "txtKinPC");
            DropColumn("donorpatient", "txtKinProvince");
            DropColumn("donorpatient", "txtKinCity");
            DropColumn("donorpatient", "txtKinAddress");
            DropColumn("donorpatient", "txtKinPhone");
            DropColumn("donorpatient", "txtKinRelation");
            DropColumn("donorpatient", "txtNextOfKin");
            DropColumn("donorpatient", "rbNeg");
            DropColumn("donorpatient", "rbPos");
            DropColumn("donorpatient", "rbO");
            DropColumn("donorpatient", "rbAB");
            DropColumn("donorpatient", "rbB");
            DropColumn("donorpatient", "rbA");
            DropColumn("donorpatient", "txtMedNum");
            DropColumn("donorpatient", "txtDonorPC");
            DropColumn("donorpatient", "txtDonorProvince");
            DropColumn("donorpatient", "txtDonorCity");
            DropColumn("donorpatient", "txtDonorAddress");
            DropColumn("donorpatient", "txtAge");
        }
    }
}
