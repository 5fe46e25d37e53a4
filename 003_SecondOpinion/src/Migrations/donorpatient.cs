/*
 * Up creates a donorpatient table keyed by an identity integer, then links the existing patient
 * table to it through a nullable foreign key column with an index. Down undoes these steps in
 * reverse order. The other partial part of this class supplies the migration Id that Entity
 * Framework records once the migration has been applied.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class donorpatient : DbMigration
    {
        /// <summary>
        /// The table is created first because the foreign key added below must reference an
        /// existing primary key.
        /// </summary>
        public override void Up()
        {
            // String columns given no nullable argument are nullable, and every date here is
            // stored as plain text. Each boolean column is non-nullable, so an insert must supply
            // all of them.
            CreateTable(
                "donorpatient",
                c => new
                    {
                        DonorPatientID = c.Int(nullable: false, identity: true),
                        IsWaitlisted = c.Boolean(nullable: false),
                        IsSystemUser = c.Boolean(nullable: false),
                        FirstName = c.String(unicode: false),
                        MiddleName = c.String(unicode: false),
                        LastName = c.String(unicode: false),
                        FormerName = c.String(unicode: false),
                        DateOfBirth = c.String(unicode: false),
                        Sex = c.String(unicode: false),
                        Race = c.String(unicode: false),
                        IsInMatchingPost = c.Boolean(nullable: false),
                        IsTransplanted = c.Boolean(nullable: false),
                        SSN = c.String(unicode: false),
                        IsActive = c.Boolean(nullable: false),
                        IsWarmIschemiaTolerant = c.Boolean(nullable: false),
                        RegistrationDate = c.String(unicode: false),
                        BloodGroup = c.String(unicode: false),
                        IsDeceased = c.Boolean(nullable: false),
                        IsHighlySensitized = c.Boolean(nullable: false),
                        DonorSource = c.String(unicode: false),
                        DonorType = c.String(unicode: false),
                        IsPaired = c.Boolean(nullable: false),
                        IsCompatible = c.Boolean(nullable: false),
                        Relationship = c.String(unicode: false),
                        IsConsentGiven = c.Boolean(nullable: false),
                        IsEvaluationComplete = c.Boolean(nullable: false),
                        CreatedBy = c.String(unicode: false),
                        CreateDate = c.String(unicode: false),
                        IsActiveInSystem = c.Boolean(nullable: false),
                        IsUpdatedFromLocal = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        IsSynced = c.Boolean(nullable: false),
                        ModifiedBy = c.String(unicode: false),
                        ModifiedDate = c.String(unicode: false),
                        PatientCode = c.String(unicode: false),
                        NodeID = c.String(unicode: false),
                        OrganCode = c.String(unicode: false),
                        GeneratedFrom = c.String(unicode: false),
                        UNOS_ID = c.String(unicode: false),
                        CenterID = c.String(unicode: false),
                        RecipientCenterID = c.String(unicode: false),
                        C2P_ID = c.String(unicode: false),
                        MPN_ID = c.String(unicode: false),
                        CandidateID = c.String(unicode: false),
                        ABORh = c.String(unicode: false),
                        Comments = c.String(unicode: false),
                    })
                .PrimaryKey(t => t.DonorPatientID);
            
            // c.Int() without a nullable argument makes a nullable column, so existing patient
            // rows stay valid with null. Each patient can point to at most one donorpatient row.
            AddColumn("patient", "DonorPatient_DonorPatientID", c => c.Int());
            // The constraint targets DonorPatientID, the primary key declared above, so the column
            // can only hold an existing donorpatient key or null.
            AddForeignKey("patient", "DonorPatient_DonorPatientID", "donorpatient", "DonorPatientID");
            CreateIndex("patient", "DonorPatient_DonorPatientID");
        }
        
        public override void Down()
        {
            // The index and foreign key are dropped before the column they cover, and the table is
            // dropped last, once nothing in patient still references it.
            DropIndex("patient", new[] { "DonorPatient_DonorPatientID" });
            DropForeignKey("patient", "DonorPatient_DonorPatientID", "donorpatient");
            DropColumn("patient", "DonorPatient_DonorPatientID");
            // Dropping the table discards every stored donorpatient row, so running Down loses
            // that data.
            DropTable("donorpatient");
        }
    }
}
