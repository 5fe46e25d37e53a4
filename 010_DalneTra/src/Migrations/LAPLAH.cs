/*
 * An Entity Framework 6 code-based migration that replaces fifteen string columns on the
 * dbo.socialhistory table with a single string column, and can reverse that change. Up adds the
 * new column and then drops the old ones; Down re-creates the old columns and then drops the new
 * one. The IMigrationMetadata members give the migrations runner this migration's identifier and
 * the stored model snapshot it compares against.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class LAPLAH : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Resource lookup bound to this type's companion resource file; only Target reads from it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(LAPLAH));
        
        public override void Up()
        {
            // With unicode set to false, the column maps to a non-Unicode string type such as
            // varchar on SQL Server.
            AddColumn("dbo.socialhistory", "LAPLAH", c => c.String(unicode: false));
            // Dropping these columns discards their data; Down re-creates the columns but not
            // their values.
            DropColumn("dbo.socialhistory", "Home1N1");
            DropColumn("dbo.socialhistory", "Home1A1");
            DropColumn("dbo.socialhistory", "Home1R1");
            DropColumn("dbo.socialhistory", "Home1N2");
            DropColumn("dbo.socialhistory", "Home1A2");
            DropColumn("dbo.socialhistory", "Home1R2");
            DropColumn("dbo.socialhistory", "Home1N3");
            DropColumn("dbo.socialhistory", "Home1A3");
            DropColumn("dbo.socialhistory", "Home1R3");
            DropColumn("dbo.socialhistory", "Home1N4");
            DropColumn("dbo.socialhistory", "Home1A4");
            DropColumn("dbo.socialhistory", "Home1R4");
            DropColumn("dbo.socialhistory", "Home1N5");
            DropColumn("dbo.socialhistory", "Home1A5");
            DropColumn("dbo.socialhistory", "Home1R5");
        }
        
        /// <summary>
        /// Undoes Up in reverse order: the old columns come back first, then LAPLAH is dropped.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.socialhistory", "Home1R5", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1A5", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1N5", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1R4", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1A4", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1N4", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1R3", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1A3", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1N3", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1R2", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1A2", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1N2", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1R1", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1A1", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "Home1N1", c => c.String(unicode: false));
            DropColumn("dbo.socialhistory", "LAPLAH");
        }
        
        string IMigrationMetadata.Id
        {
            // Must match this migration's row in the migrations history table; the runner orders
            // migrations by this identifier.
            get { return "201901162130527_LAPLAH"; }
        }
        
        string IMigrationMetadata.Source
        {
            // Null means no source model snapshot is supplied.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // Reads the serialized model snapshot stored under the resource key "Target", which
            // the runner compares with the current model to detect pending changes.
            get { return Resources.GetString("Target"); }
        }
    }
}
