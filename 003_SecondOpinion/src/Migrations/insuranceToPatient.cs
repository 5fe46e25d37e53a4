/*
 * Adds seven required text columns to the patient table for insurance carrier, phone, group, BIN,
 * member ID, PCN and a personal relationship code, and removes them on rollback.
 */
namespace SecondOpinion.Migrations
{
    using MySql.Data.Entity;
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class insuranceToPatient : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Resource lookups use the manifest named after this class's full type name.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(insuranceToPatient));

        string IMigrationMetadata.Id
        {
            get { return "201603221738569_insuranceToPatient"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // Returns the serialized model stored as the Target resource; a missing entry yields
            // null.
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // Each column is NOT NULL and gets no default value from these calls.
            AddColumn("patient", "InsuranceCarrier", c => c.String(nullable: false));
            AddColumn("patient", "InsurancePhone", c => c.String(nullable: false));
            AddColumn("patient", "InsuranceGroup", c => c.String(nullable: false));
            AddColumn("patient", "InsuranceBin", c => c.String(nullable: false));
            AddColumn("patient", "InsuranceMemberID", c => c.String(nullable: false));
            AddColumn("patient", "InsurancePCN", c => c.String(nullable: false));
            AddColumn("patient", "PersonalRelationshipCode", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of the order Up added them, and any insurance
            // data stored in them is lost.
            DropColumn("patient", "PersonalRelationshipCode");
            DropColumn("patient", "InsurancePCN");
            DropColumn("patient", "InsuranceMemberID");
            DropColumn("patient", "InsuranceBin");
            DropColumn("patient", "InsuranceGroup");
            DropColumn("patient", "InsurancePhone");
            DropColumn("patient", "InsuranceCarrier");
        }
    }
}
