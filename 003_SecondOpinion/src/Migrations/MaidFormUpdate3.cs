/*
 * Entity Framework migration that adds four required boolean columns to dbo.maidintakeform, one
 * for each of the two assessors acting as provider and as assessor, and removes them again on
 * rollback.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class MaidFormUpdate3 : DbMigration, IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MaidFormUpdate3));

        /// <summary>
        /// The timestamp prefix of this ID sets where the migration falls in the ordered migration
        /// history.
        /// </summary>
        string IMigrationMetadata.Id {
            get { return "202311291937572_MaidFormUpdate3"; }
        }

        string IMigrationMetadata.Source {
            get { return null; }
        }

        /// <summary>
        /// Reads the stored model snapshot from the embedded resource entry named Target that the
        /// ResourceManager finds for this type.
        /// </summary>
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }

        public override void Up() {
            AddColumn("dbo.maidintakeform", "FirstAssessorIsProvider", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "FirstAssessorIsAssessor", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "SecondAssessorIsProvider", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "SecondAssessorIsAssessor", c => c.Boolean(nullable: false));
        }
        
        /// <summary>
        /// Drops the columns in the reverse of the order Up adds them.
        /// </summary>
        public override void Down() {
            DropColumn("dbo.maidintakeform", "SecondAssessorIsAssessor");
            DropColumn("dbo.maidintakeform", "SecondAssessorIsProvider");
            DropColumn("dbo.maidintakeform", "FirstAssessorIsAssessor");
            DropColumn("dbo.maidintakeform", "FirstAssessorIsProvider");
        }
    }
}
