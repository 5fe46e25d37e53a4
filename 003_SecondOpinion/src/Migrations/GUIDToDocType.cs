/*
 * Adds a required GUID text column to the DocumentType table, then fills it with a fixed GUID for
 * each known document type name, so each type carries a stable identifier beside its numeric key.
 * Entity Framework runs Up to apply the step and Down to undo it, and reads the explicit
 * IMigrationMetadata members to identify the step and its model.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class GUIDToDocType : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Loads this class's embedded resources, which is where Target reads the serialized model
        /// snapshot from.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(GUIDToDocType));

        string IMigrationMetadata.Id
        {
            // Entity Framework stores this Id in its migration history to know the step has been
            // applied, so changing it makes the step look new.
            get { return "201412222143143_GUIDToDocType"; }
        }

        string IMigrationMetadata.Source
        {
            // Null means no source model snapshot is supplied with this step.
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // The column is added before the updates run, since they write into it.
            AddColumn("DocumentType", "GUID", c => c.String(nullable: false));
            // Each statement matches rows by exact name in the secondopinionnet schema, which is
            // named outright rather than taken from the connection. The documenttypeid >= '0'
            // condition lets every non-negative id through, so the name alone picks the row, and
            // duplicate names all get the same GUID. A row whose name matches none of these keeps
            // whatever value the new column started with.
            Sql("update `secondopinionnet`.`documenttype` set `GUID`='8796565b-dc2f-47ea-a1b9-3db50ea4af6a' where `name`='Image' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='9fd8fd0c-44f8-4788-ac35-0d4eb673780c' where `name`='Consultation' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='5a4415f8-2019-4902-b9ca-c03f0097c6a4' where `name`='Referral' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='e79ebfe1-080e-4c94-b9e1-de242919cc82' where `name`='Upload File to Referral' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='bccb038e-8dd2-431a-aaad-99e125e352dc' where `name`='Upload File to Patient' and `documenttypeid` >='0';"

              + "update `secondopinionnet`.`documenttype` set `GUID`='1d15391a-fc62-474e-ab37-7efbda42f29f' where `name`='SO Referral' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='e0d18525-c36e-4117-a128-bb8b52fd1d8f' where `name`='SO Consultation' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='003716b3-6ca5-4619-a86a-ce8eaef24fc1' where `name`='DICOM' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='f307ca42-f411-4bdc-97f1-5af9f5403d1c' where `name`='OEMR Referral File' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='2a26f878-0fe0-4653-83f0-a125f2df4607' where `name`='General Note' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='cea4d8c1-d294-424b-9cb1-a4bab2146b8e' where `name`='Cervical Cancer Form' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='3853ec05-557d-4d69-9609-d6e1f5db4a03' where `name`='Oral Health Form' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='f234a8c5-2cb1-4ea2-ba59-45a982a1f319' where `name`='Dermatology Form' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='259dd4e2-d508-4b84-87b5-c201c20c0094' where `name`='XRay Form' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='12a1bf44-4366-4e1e-9636-d7720c94c6d2' where `name`='Patient' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='81806969-34bf-428b-9dbb-f2ad6be634d6' where `name`='StrokeProtocol' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='05b479b3-1e94-40a5-ad19-d6586f41763b' where `name`='Affiliate Patient Form' and `documenttypeid` >='0';"
              + "update `secondopinionnet`.`documenttype` set `GUID`='2e8f4efc-1246-4d18-957e-fa49f500802a' where `name`='Medical History Form' and `documenttypeid` >='0';"
                );
        }
        
        public override void Down()
        {
            // Dropping the column loses the assigned GUIDs, but applying Up again writes the same
            // fixed values.
            DropColumn("DocumentType", "GUID");
        }
    }
}
