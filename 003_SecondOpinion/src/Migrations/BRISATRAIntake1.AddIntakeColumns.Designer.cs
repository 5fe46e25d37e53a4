namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class BRISATRAIntake1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BRISATRAIntake1));
        
        public BRISATRAIntake1()
        {
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn1(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn2(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn3(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn4(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn5(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn6(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn7(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn8(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn9(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn1(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn10(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn11(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn2(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn12(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn13(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn14(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn15(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn16(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn17(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn18(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn19(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn20(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn21(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn22(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn3(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn4(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn5(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn6(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn7(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn8(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn9(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn10(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn23(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn24(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn25(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn11(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn12(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn26(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn13(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn27(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn14(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn15(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn16(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn17(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn18(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn19(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn20(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn21(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn22(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn23(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn24(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn25(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn26(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn27(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn28(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn29(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn30(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn31(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn32(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel NonUnicodeStringColumn33(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn28(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static System.Data.Entity.Migrations.Model.ColumnModel RequiredBooleanColumn29(
                        System.Data.Entity.Migrations.Builders.ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
    }
}
