namespace SecondOpinion.Migrations {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.ModelConfiguration;
    
    public sealed partial class a1c1 : DbMigration {
        public override void Up() {
            AddColumn("vital", "A1C1", c => c.Double(nullable: false));
            AddColumn("vital", "A1C1Units", c => c.String(unicode: false));
            Sql("UPDATE `vital` SET `A1C1`=-1 WHERE `A1C1`=0 AND `VitalID`>0;");
            Sql("UPDATE `vital` SET `A1C1Units`='%' WHERE `A1C1Units` is null AND `VitalID`>0;");
        }
        
        public override void Down() {
            DropColumn("vital", "A1C1Units");
            DropColumn("vital", "A1C1");
        }
    }
}
