/*
 * Adds a boolean column named MergedWithIbIsaec to ten patient-related tables, and removes it
 * again on rollback. Every added column is declared non-nullable, so each existing row in those
 * tables must end up holding a value for it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed class BRISATRA : DbMigration
    {
        /// <summary>
        /// Applies the schema change by issuing one AddColumn call per table. Each call uses the
        /// same column name and the same non-nullable boolean definition, so the new flag has an
        /// identical shape on all ten tables.
        /// </summary>
        public override void Up()
        {
            AddColumn("dbo.profilecompletionrequests", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.patientallergies", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.genetichealths", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.nutritions", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.patienthabits", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.membershipplan", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.healthevents", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.careofothers", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.patientimmunizationrecords", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
            AddColumn("dbo.patientphysicalassessment", "MergedWithIbIsaec", c => c.Boolean(nullable: false));
        }
        
        /// <summary>
        /// Undoes Up by dropping the same ten columns in exactly the reverse order. Keeping this
        /// list in step with Up matters: any table added there but left out here would keep its
        /// column after a rollback.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.patientphysicalassessment", "MergedWithIbIsaec");
            DropColumn("dbo.patientimmunizationrecords", "MergedWithIbIsaec");
            DropColumn("dbo.careofothers", "MergedWithIbIsaec");
            DropColumn("dbo.healthevents", "MergedWithIbIsaec");
            DropColumn("dbo.membershipplan", "MergedWithIbIsaec");
            DropColumn("dbo.patienthabits", "MergedWithIbIsaec");
            DropColumn("dbo.nutritions", "MergedWithIbIsaec");
            DropColumn("dbo.genetichealths", "MergedWithIbIsaec");
            DropColumn("dbo.patientallergies", "MergedWithIbIsaec");
            DropColumn("dbo.profilecompletionrequests", "MergedWithIbIsaec");
        }
    }
}
