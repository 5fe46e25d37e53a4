/*
 * Moves the safecareform table from a free-text Reviewer column to a nullable Reviewer_UserID key
 * that references dbo.user by UserID. Up adds the key column with its foreign key and index, then
 * drops the text column; Down restores the text column and removes the key, index and column in
 * the reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class SAFECareForm4 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SAFECareForm4));
        
        string IMigrationMetadata.Id
        {
            // Entity Framework orders migrations by this Id, so the timestamp prefix decides where
            // this one runs relative to the others.
            get { return "202503311833541_SAFECareForm4"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // The model snapshot is read from the embedded resource that belongs to this class,
            // under the name "Target".
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.safecareform", "Reviewer_UserID", c => c.Int());
            AddForeignKey("dbo.safecareform", "Reviewer_UserID", "dbo.user", "UserID");
            CreateIndex("dbo.safecareform", "Reviewer_UserID");
            DropColumn("dbo.safecareform", "Reviewer");
        }
        
        public override void Down()
        {
            AddColumn("dbo.safecareform", "Reviewer", c => c.String(unicode: false));
            // The index and foreign key are dropped before Reviewer_UserID, because the column
            // cannot be removed while they still depend on it.
            DropIndex("dbo.safecareform", new[] { "Reviewer_UserID" });
            DropForeignKey("dbo.safecareform", "Reviewer_UserID", "dbo.user");
            DropColumn("dbo.safecareform", "Reviewer_UserID");
        }
    }
}
