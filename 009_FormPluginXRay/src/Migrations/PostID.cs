/*
 * Schema migration that adds a required PostID string column to the XRay table in Up and removes
 * it again in Down. Its metadata reports a fixed migration Id, no source model, and a target model
 * read from the class's resource file.
 */
using System;
using System.Data.Entity.Migrations;
using System.Resources;

namespace FormPlugin_XRay.Migrations {
    
    public sealed class PostID : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PostID));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id {
            get { return "201412052211369_PostID"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target {
            // Target is the serialized model snapshot Entity Framework compares against, read from
            // the resource entry named Target.
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up() {
            // nullable: false makes the new column NOT NULL.
            AddColumn("XRay", "PostID", c => c.String(nullable: false));
        }
        
        public override void Down() {
            DropColumn("XRay", "PostID");
        }
    }
}
