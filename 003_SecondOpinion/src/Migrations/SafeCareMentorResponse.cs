/*
 * Adds seven MR-prefixed columns to safecareform: five text fields, an author user ID and an
 * author timestamp. Rollback drops each of them.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SafeCareMentorResponse : DbMigration
    {
        public override void Up()
        {
            // Passing unicode: false makes these text columns use the provider's non-Unicode
            // string type.
            AddColumn("dbo.safecareform", "MRPhysicalAbuseConclusion", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "MRPhysicalAbuseAgreement", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "MRSexualAbuseConclusion", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "MRSexualAbuseAgreement", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "MRComments", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "MRAuthorUserID", c => c.Int(nullable: false));
            // Saves the session sql_mode so it can be put back after the datetime column is added.
            Sql("SET @OLD_SQL_MODE = @@SESSION.sql_mode;");
            // Adding a non-null DATETIME column with no default gives existing rows a zero date,
            // which the NO_ZERO_DATE and NO_ZERO_IN_DATE modes reject. For example,
            // 'STRICT_TRANS_TABLES,NO_ZERO_DATE' becomes 'STRICT_TRANS_TABLES,'.
            Sql("SET SESSION sql_mode = (SELECT REPLACE(REPLACE(@@SESSION.sql_mode,'NO_ZERO_DATE',''),'NO_ZERO_IN_DATE',''));");
            AddColumn("dbo.safecareform", "MRAuthorDateTime", c => c.DateTime(nullable: false));
            // Restores the saved mode, so later statements on this connection run under the
            // original checks.
            Sql("SET SESSION sql_mode = @OLD_SQL_MODE;");
        }
        
        public override void Down()
        {
            // Drops all seven columns that Up added. The session sql_mode is not changed here.
            DropColumn("dbo.safecareform", "MRAuthorUserID");
            DropColumn("dbo.safecareform", "MRAuthorDateTime");
            DropColumn("dbo.safecareform", "MRComments");
            DropColumn("dbo.safecareform", "MRSexualAbuseAgreement");
            DropColumn("dbo.safecareform", "MRSexualAbuseConclusion");
            DropColumn("dbo.safecareform", "MRPhysicalAbuseAgreement");
            DropColumn("dbo.safecareform", "MRPhysicalAbuseConclusion");
        }
    }
}
