/*
 * Extends the dbo.nbsaneform table with twelve text columns as an Entity Framework 6 code-based
 * migration, and removes them again on rollback. The migrator calls Up when moving forward past
 * this migration and Down when reverting it. It finds both through this partial class, whose
 * generated half supplies the migration Id and the stored target model. Up and Down name the same
 * twelve columns, so a rollback fully undoes the schema change.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NBSANEForm4 : DbMigration
    {
        /// <summary>
        /// Each column is added as a non-Unicode string. No nullable or maxLength argument is
        /// passed, so the provider's defaults decide the column type and whether it accepts null.
        /// </summary>
        public override void Up()
        {
            AddColumn("dbo.nbsaneform", "HistOrSystMarginGroup", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ClientSelfIdentifyAs", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PrimaryLanguage", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "InterpreterUsed", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "HistoryOf", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "HumanTraffickingDisclosed", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "HumanTraffickingSusBySANE", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "HumanTraffickingActionTaken", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "StrangulationSymptoms", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "StrangulationSigns", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "StrangluationAssessment", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "WhyNotStrangulationAssessmentDone", c => c.String(unicode: false));
        }

        /// <summary>
        /// Drops the same twelve columns in reverse order of Up. Any data written to them after the
        /// upgrade is lost on rollback.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.nbsaneform", "WhyNotStrangulationAssessmentDone");
            DropColumn("dbo.nbsaneform", "StrangluationAssessment");
            DropColumn("dbo.nbsaneform", "StrangulationSigns");
            DropColumn("dbo.nbsaneform", "StrangulationSymptoms");
            DropColumn("dbo.nbsaneform", "HumanTraffickingActionTaken");
            DropColumn("dbo.nbsaneform", "HumanTraffickingSusBySANE");
            DropColumn("dbo.nbsaneform", "HumanTraffickingDisclosed");
            DropColumn("dbo.nbsaneform", "HistoryOf");
            DropColumn("dbo.nbsaneform", "InterpreterUsed");
            DropColumn("dbo.nbsaneform", "PrimaryLanguage");
            DropColumn("dbo.nbsaneform", "ClientSelfIdentifyAs");
            DropColumn("dbo.nbsaneform", "HistOrSystMarginGroup");
        }
    }
}
