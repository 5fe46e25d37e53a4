using System;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.Resources;
 
namespace SecondOpinion.Migrations
{
    public sealed partial class BRISATRA : DbMigration, IMigrationMetadata
    {
        private static ColumnModel BuildColumn3946(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3947(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3948(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3949(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3950(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3951(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3952(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3953(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3954(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3955(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3956(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3957(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3958(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3959(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3960(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3961(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3962(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3963(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3964(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3965(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3966(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3967(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3968(ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static ColumnModel BuildColumn3969(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3970(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3971(ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static ColumnModel BuildColumn3972(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3973(ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static ColumnModel BuildColumn3974(ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static ColumnModel BuildColumn3975(ColumnBuilder c)
        {
            return c.String(unicode: false);
        }
        
        private static ColumnModel BuildColumn3976(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3977(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3978(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3979(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3980(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3981(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3982(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3983(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3984(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3985(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3986(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3987(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3988(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3989(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3990(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3991(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3992(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3993(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3994(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3995(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3996(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3997(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3998(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn3999(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4000(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4001(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4002(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4003(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4004(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4005(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4006(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4007(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4008(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4009(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4010(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4011(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4012(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
        
        private static ColumnModel BuildColumn4013(ColumnBuilder c)
        {
            return c.Boolean(nullable: false);
        }
    }
}
