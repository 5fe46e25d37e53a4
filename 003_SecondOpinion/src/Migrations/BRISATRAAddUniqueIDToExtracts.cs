/*
 * Reshapes columns of the BRISATRAIntakes and BRISATRAMasters tables that BRISATRAIntake1 created;
 * that migration's earlier Id timestamp runs it first. Up makes two columns non-Unicode strings
 * and restates four others; Down touches the same six columns in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRAAddUniqueIDToExtracts : DbMigration
    {
        public override void Up()
        {
            // Restated without the 255 length and the non-null flag it was created with.
            AlterColumn("dbo.BRISATRAIntakes", "UsaIntChkSum", c => c.String(unicode: false));
            // Created as a non-null integer; this turns it into a string column.
            AlterColumn("dbo.BRISATRAMasters", "ImportID", c => c.String(unicode: false));
            // Identical to its creation definition, so the column shape doesn't change.
            AlterColumn("dbo.BRISATRAMasters", "BRISATRAIntakeID", c => c.Int(nullable: false));
            AlterColumn("dbo.BRISATRAMasters", "isSignificantChange", c => c.Boolean(nullable: false));
            AlterColumn("dbo.BRISATRAMasters", "isNPV", c => c.Boolean(nullable: false));
            AlterColumn("dbo.BRISATRAMasters", "createdTimestamp", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.BRISATRAMasters", "createdTimestamp", c => c.DateTime(nullable: false));
            AlterColumn("dbo.BRISATRAMasters", "isNPV", c => c.Boolean(nullable: false));
            AlterColumn("dbo.BRISATRAMasters", "isSignificantChange", c => c.Boolean(nullable: false));
            AlterColumn("dbo.BRISATRAMasters", "BRISATRAIntakeID", c => c.Int(nullable: false));
            // Goes back to a Unicode string, not to its original integer type.
            AlterColumn("dbo.BRISATRAMasters", "ImportID", c => c.String());
            AlterColumn("dbo.BRISATRAIntakes", "UsaIntChkSum", c => c.String());
        }
    }
}
