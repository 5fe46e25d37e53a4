/*
 * Defines an Entity Framework 6 code-based migration that adds a batch of new columns to the
 * dbo.tbl_Module table and can undo that change. Up adds every column, mostly non-nullable
 * booleans plus a dozen non-nullable strings, six of them capped at 80 characters. Down drops the
 * same columns in exact reverse order. The explicit IMigrationMetadata members give the migrations
 * runner two things: the Id it uses to order and record this step, and a serialized model snapshot
 * read from an embedded resource. Up and Down only queue operations through the DbMigration
 * helpers, and the runner turns them into SQL when it applies or reverts this step.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class BRISATRAIntake1 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources by this class's full type name, so the embedded resource carrying the
        /// "Target" entry has to keep a matching name. GetObject returns null for a missing entry,
        /// and Convert.ToBase64String then throws ArgumentNullException inside the Target getter.
        /// </summary>
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(BRISATRAIntake1));
        
        /// <summary>
        /// Explicit interface implementation, so Id is reachable only through IMigrationMetadata.
        /// The runner orders migrations by this string and records it in the migrations history
        /// table once the step is applied. Changing it after a database has been migrated makes
        /// that database look as if this step never ran.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202605031623205_BRISATRAIntake1"; }
        }
        
        /// <summary>
        /// Returns null, so no source model snapshot is supplied for this step.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// Target model snapshot, stored as a binary resource and returned as a Base64 string. The
        /// runner compares it with the current model to decide whether further model changes are
        /// pending, so it must describe the model as it stands after this migration.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return global::System.Convert.ToBase64String(((byte[])(this.Resources.GetObject("Target")))); }
        }
        
        /// <summary>
        /// Queues one AddColumn per column, in the order listed. Every column is declared nullable:
        /// false, so the database rejects NULL for each of them. None of the calls passes a
        /// defaultValue or defaultValueSql argument.
        /// </summary>
        public override void Up()
        {
            // This is the first column added, and Down drops it last, keeping the two methods
            // mirror images.
            AddColumn("dbo.tbl_Module", "AB1_SURETY", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD1_BONDPROV_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "AB11_PAYMTSURE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "ADD_ANY_INS", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD2_BENEKIN_INCLUDE", c => c.Boolean(nullable: false));
            // This is a string column placed among the booleans. Like BD12_OTHERIN_AMT, BD16 to
            // BD18 and BD35_ENHAN_INCLIST, it sets no maxLength, so its width follows the
            // provider's default mapping for strings.
            AddColumn("dbo.tbl_Module", "BD8_RON_INCL", c => c.String(nullable: false));
            AddColumn("dbo.tbl_Module", "BD3_INCLUDE_INSURANCE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD4_INCLUDE_INS_AMT", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD5_LEVINDEMP_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "AB19IN_LAWNP", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD6_CRIMINA_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD9_PREVENTCOV_INCL", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "AB20HO_PRESLST", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD10_SEXABUN_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD11_OTHERINCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "AB2DLLR", c => c.Boolean(nullable: false));
            // The name of this column suggests an amount, but it is declared as a string rather
            // than a numeric type. Any arithmetic on it needs a parse step in the code that reads
            // it.
            AddColumn("dbo.tbl_Module", "BD12_OTHERIN_AMT", c => c.String(nullable: false));
            AddColumn("dbo.tbl_Module", "AB2ORGRD", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD13_PUBINCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD14_GENLINCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD15_EXCESSLIABINCL", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD16_HIER_TABSPAGE", c => c.String(nullable: false));
            AddColumn("dbo.tbl_Module", "BD17_OTHERHD", c => c.String(nullable: false));
            AddColumn("dbo.tbl_Module", "BD18_EXCEPTBAS", c => c.String(nullable: false));
            AddColumn("dbo.tbl_Module", "BD19_RIDERDIVEN_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD20_SATISFACT_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "AB2YAPP", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD21_PERTIVE_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD22_INSREGUL_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD23_COMPLBOD_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD24_EMULA_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD25_CLASSTYP_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD26_INCLUDDUTY_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD27_COMPINSURENWRIT", c => c.Boolean(nullable: false));
            // Declared Boolean like its neighbours, so it stores only a true or false flag even
            // though its name does not end in an include marker.
            AddColumn("dbo.tbl_Module", "BD28_NAICMENU_PBELCLASS", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD29_CIRCSECTIONS_INCLUDE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD30_RECEIVINSCODE_INC", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD31_PROVGUARIMAG_INCL", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD32_IDSAFE_MSG1", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD33_IDSAFE_MSG2", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD34_ENHAN_RATENOT", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD35_ENHAN_INCLIST", c => c.String(nullable: false));
            AddColumn("dbo.tbl_Module", "BD36_BUSIFASTROUTE", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD37_ESCROW_INCLKBAIL", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD38_CLMHIST_INCLSUBRO", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD39_ELIGIBLE_POLICY", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD40_ELIGIBLE_CLMS", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD41_ELIGIBLE_JURIS", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD42_ELIGIBLE_CLM_CIR", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD43_INELIGIBLE_CLMS", c => c.Boolean(nullable: false));
            AddColumn("dbo.tbl_Module", "BD44_INELIGIBLE_JURIS", c => c.Boolean(nullable: false));
            // From here to the end of Up, the string columns carry maxLength 80, so each can hold
            // at most 80 characters. Any code writing these columns has to keep values within that
            // limit.
            AddColumn("dbo.tbl_Module", "BD45_ELIGIBLE_ORG", c => c.String(nullable: false, maxLength: 80));
            AddColumn("dbo.tbl_Module", "BD46_ENJOIN_BOND_REQ_ORG", c => c.String(nullable: false, maxLength: 80));
            AddColumn("dbo.tbl_Module", "BD47_CODE_LIST", c => c.String(nullable: false, maxLength: 80));
            AddColumn("dbo.tbl_Module", "BD48_INELIGIBLE_WORDS", c => c.String(nullable: false, maxLength: 80));
            AddColumn("dbo.tbl_Module", "BD49_AGG_LIMIT_POSS", c => c.String(nullable: false, maxLength: 80));
            AddColumn("dbo.tbl_Module", "BD50_BASIC_INFO_ONLY", c => c.String(nullable: false, maxLength: 80));
        }
        
        /// <summary>
        /// Reverts Up by dropping each added column, which discards any data stored in those
        /// columns. The drops run in the exact reverse of Up's order, so the two lists can be
        /// checked against each other when a column is added or renamed.
        /// </summary>
        public override void Down()
        {
            // Drops the last column Up added first, undoing the additions from the newest back to
            // the oldest.
            DropColumn("dbo.tbl_Module", "BD50_BASIC_INFO_ONLY");
            DropColumn("dbo.tbl_Module", "BD49_AGG_LIMIT_POSS");
            DropColumn("dbo.tbl_Module", "BD48_INELIGIBLE_WORDS");
            DropColumn("dbo.tbl_Module", "BD47_CODE_LIST");
            DropColumn("dbo.tbl_Module", "BD46_ENJOIN_BOND_REQ_ORG");
            DropColumn("dbo.tbl_Module", "BD45_ELIGIBLE_ORG");
            DropColumn("dbo.tbl_Module", "BD44_INELIGIBLE_JURIS");
            DropColumn("dbo.tbl_Module", "BD43_INELIGIBLE_CLMS");
            DropColumn("dbo.tbl_Module", "BD42_ELIGIBLE_CLM_CIR");
            DropColumn("dbo.tbl_Module", "BD41_ELIGIBLE_JURIS");
            DropColumn("dbo.tbl_Module", "BD40_ELIGIBLE_CLMS");
            DropColumn("dbo.tbl_Module", "BD39_ELIGIBLE_POLICY");
            DropColumn("dbo.tbl_Module", "BD38_CLMHIST_INCLSUBRO");
            DropColumn("dbo.tbl_Module", "BD37_ESCROW_INCLKBAIL");
            DropColumn("dbo.tbl_Module", "BD36_BUSIFASTROUTE");
            DropColumn("dbo.tbl_Module", "BD35_ENHAN_INCLIST");
            DropColumn("dbo.tbl_Module", "BD34_ENHAN_RATENOT");
            DropColumn("dbo.tbl_Module", "BD33_IDSAFE_MSG2");
            DropColumn("dbo.tbl_Module", "BD32_IDSAFE_MSG1");
            DropColumn("dbo.tbl_Module", "BD31_PROVGUARIMAG_INCL");
            DropColumn("dbo.tbl_Module", "BD30_RECEIVINSCODE_INC");
            DropColumn("dbo.tbl_Module", "BD29_CIRCSECTIONS_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD28_NAICMENU_PBELCLASS");
            DropColumn("dbo.tbl_Module", "BD27_COMPINSURENWRIT");
            DropColumn("dbo.tbl_Module", "BD26_INCLUDDUTY_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD25_CLASSTYP_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD24_EMULA_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD23_COMPLBOD_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD22_INSREGUL_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD21_PERTIVE_INCLUDE");
            // This column sits between BD20 and BD21 in Up, so it is dropped between BD21 and BD20
            // here to keep the reverse order exact.
            DropColumn("dbo.tbl_Module", "AB2YAPP");
            DropColumn("dbo.tbl_Module", "BD20_SATISFACT_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD19_RIDERDIVEN_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD18_EXCEPTBAS");
            DropColumn("dbo.tbl_Module", "BD17_OTHERHD");
            DropColumn("dbo.tbl_Module", "BD16_HIER_TABSPAGE");
            DropColumn("dbo.tbl_Module", "BD15_EXCESSLIABINCL");
            DropColumn("dbo.tbl_Module", "BD14_GENLINCLUDE");
            DropColumn("dbo.tbl_Module", "BD13_PUBINCLUDE");
            DropColumn("dbo.tbl_Module", "AB2ORGRD");
            DropColumn("dbo.tbl_Module", "BD12_OTHERIN_AMT");
            DropColumn("dbo.tbl_Module", "AB2DLLR");
            DropColumn("dbo.tbl_Module", "BD11_OTHERINCLUDE");
            DropColumn("dbo.tbl_Module", "BD10_SEXABUN_INCLUDE");
            DropColumn("dbo.tbl_Module", "AB20HO_PRESLST");
            DropColumn("dbo.tbl_Module", "BD9_PREVENTCOV_INCL");
            DropColumn("dbo.tbl_Module", "BD6_CRIMINA_INCLUDE");
            DropColumn("dbo.tbl_Module", "AB19IN_LAWNP");
            DropColumn("dbo.tbl_Module", "BD5_LEVINDEMP_INCLUDE");
            DropColumn("dbo.tbl_Module", "BD4_INCLUDE_INS_AMT");
            DropColumn("dbo.tbl_Module", "BD3_INCLUDE_INSURANCE");
            // BD8_RON_INCL was added right after BD2_BENEKIN_INCLUDE in Up, ahead of BD3, so it is
            // dropped here right before BD2 rather than in numeric order.
            DropColumn("dbo.tbl_Module", "BD8_RON_INCL");
            DropColumn("dbo.tbl_Module", "BD2_BENEKIN_INCLUDE");
            DropColumn("dbo.tbl_Module", "ADD_ANY_INS");
            DropColumn("dbo.tbl_Module", "AB11_PAYMTSURE");
            DropColumn("dbo.tbl_Module", "BD1_BONDPROV_INCLUDE");
            // This final drop mirrors the first AddColumn in Up. A column added to Up without a
            // matching DropColumn here would survive a rollback. Re-applying the migration would
            // then fail, because AddColumn would meet a column that already exists.
            DropColumn("dbo.tbl_Module", "AB1_SURETY");
        }
    }
}
