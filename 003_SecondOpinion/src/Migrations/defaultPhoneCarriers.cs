/*
 * Seeds the category table with eight PhoneCarrier entries, each pairing a carrier display name in
 * Value with a mail domain in Result. It changes data only, not schema.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class defaultPhoneCarriers : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(defaultPhoneCarriers));

        string IMigrationMetadata.Id
        {
            // Entity Framework keeps this Id in its history table, so the inserts run once per
            // database unless the step is rolled back.
            get { return "201508061852136_defaultPhoneCarriers"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // All eight inserts go in one Sql call against the secondopinionnet schema, which is
            // named outright. The rows share Name 'PhoneCarrier' and differ only by Value.
            Sql("insert into `secondopinionnet`.`category` (Name, Value, Result) values ('PhoneCarrier' , 'Alltell', 'message.alltel.com');"
               + "insert into `secondopinionnet`.`category` (Name, Value, Result) values ('PhoneCarrier' , 'AT&T', 'txt.att.net ');"
               + "insert into `secondopinionnet`.`category` (Name, Value, Result) values ('PhoneCarrier' , 'Boost Mobile', 'myboostmobile.com');"
               + "insert into `secondopinionnet`.`category` (Name, Value, Result) values ('PhoneCarrier' , 'Metro PCS', 'mymetropcs.com');"
               + "insert into `secondopinionnet`.`category` (Name, Value, Result) values ('PhoneCarrier' , 'Sprint', 'messaging.sprintpcs.com');"
               + "insert into `secondopinionnet`.`category` (Name, Value, Result) values ('PhoneCarrier' , 'T-Mobile', 'tmomail.net');"
               + "insert into `secondopinionnet`.`category` (Name, Value, Result) values ('PhoneCarrier' , 'Verizon', 'vtext.com');"
               + "insert into `secondopinionnet`.`category` (Name, Value, Result) values ('PhoneCarrier' , 'Virgin Mobile', 'vmobl.com');");
        }
        
        /// <summary>
        /// Empty, so rolling back leaves the seeded rows in place, and applying Up again inserts
        /// another eight unless the table rejects duplicates.
        /// </summary>
        public override void Down()
        {
        }
    }
}
