/*
 * Creates the first database layout for the app: 21 tables, three in the test schema and eighteen
 * in soldetec. Each table gets a single auto-increment integer primary key, and no foreign keys or
 * extra indexes. Up adds the tables and Down drops the same 21 in exactly the reverse order. The
 * designer half of this partial class supplies the migration id and the stored target model
 * through IMigrationMetadata. Entity Framework compares these against its history table to decide
 * whether Up still has to run. Editing this class after it has been applied changes nothing in
 * existing databases, so schema changes belong in a new migration.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRA : DbMigration
    {
        /// <summary>
        /// Every table is created on its own. No table declares a reference to another, so the
        /// order of these calls is not forced by constraints. Columns named like another table's
        /// key, such as UserId, RoleId, MenuId or OrgId, are plain integers. The database does not
        /// stop them from pointing at rows that do not exist. Application code has to keep those
        /// links consistent.
        /// </summary>
        public override void Up()
        {
            // The first argument is "schema.table". Under the MySQL provider the schema part names
            // the database, so the "test" tables live in a separate database from the "soldetec"
            // ones. Both databases must exist, or the connecting user must be allowed to create
            // them, before this step runs.
            CreateTable(
                "test.UserRoleMapping",
                c => new
                    {
                        UserRoleId = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.UserRoleId);
            
            // Every column except the key is declared non-nullable, so an insert must supply all
            // sixteen values, including LastSuccessfulLogin before any login has happened.
            // DateTime columns with precision 0 keep whole seconds only, so 10:15:30.750 is stored
            // without its fraction. String lengths are hard limits: MobileNo holds at most 11
            // characters, so a 12-character number does not fit.
            CreateTable(
                "test.Users",
                c => new
                    {
                        UserId = c.Int(nullable: false, identity: true),
                        UserName = c.String(nullable: false, maxLength: 50),
                        Password = c.String(nullable: false, maxLength: 50),
                        FirstName = c.String(nullable: false, maxLength: 50),
                        LastName = c.String(nullable: false, maxLength: 50),
                        MobileNo = c.String(nullable: false, maxLength: 11),
                        EmailId = c.String(nullable: false, maxLength: 50),
                        ActivationDate = c.DateTime(nullable: false, precision: 0),
                        ActivationCode = c.String(nullable: false, maxLength: 50),
                        DateOfBirth = c.DateTime(nullable: false, precision: 0),
                        Address = c.String(nullable: false, maxLength: 200),
                        DomainId = c.Int(nullable: false),
                        LastSuccessfulLogin = c.DateTime(nullable: false, precision: 0),
                        UnsuccessfulLogin = c.Int(nullable: false),
                        IsEmailVerified = c.Boolean(nullable: false),
                        AccountLocked = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.UserId);
            
            // This has the same shape as soldetec.Role. RoleName has no length limit, so it maps
            // to an unbounded text column rather than a sized one.
            CreateTable(
                "test.Role",
                c => new
                    {
                        RoleId = c.Int(nullable: false, identity: true),
                        RoleName = c.String(),
                        MenuId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.RoleId);
            
            // Only the key and the three numeric columns (AbnormalitiesDetection,
            // AbnormalitiesNumber and StatusCode) are required. Every string here is nullable
            // because no nullable flag is given. ImageExt allows just four characters, which fits
            // an extension such as "jpeg" but not a longer one. ModelResult has no maximum length.
            CreateTable(
                "soldetec.Result",
                c => new
                    {
                        ResultId = c.Int(nullable: false, identity: true),
                        ClientId = c.Int(nullable: false),
                        FileName = c.String(maxLength: 50),
                        ModelResult = c.String(),
                        ImageExt = c.String(maxLength: 4),
                        AbnormalitiesDetection = c.Double(nullable: false),
                        AbnormalitiesNumber = c.Int(nullable: false),
                        ResultPath = c.String(maxLength: 20),
                        StatusDescription = c.String(maxLength: 50),
                        StatusCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ResultId);
            
            // FileImage is a nullable binary column with no length limit, so the uploaded image
            // can be stored in the row itself. ResultId is non-nullable, so each request must
            // carry some integer there even before a Result row exists. Nothing in the schema ties
            // it to soldetec.Result. VoxelVolume uses precision 18 and scale 2, which allows up to
            // 16 digits before the point and two after, for example 1234567.89.
            CreateTable(
                "soldetec.Request",
                c => new
                    {
                        RequestId = c.Int(nullable: false, identity: true),
                        FileImage = c.Binary(unicode: false),
                        OrgId = c.Int(nullable: false),
                        ImageType = c.Int(nullable: false),
                        IsResult = c.Boolean(nullable: false),
                        ReqStatusId = c.Int(nullable: false),
                        RequestDateTime = c.DateTime(nullable: false, precision: 0),
                        ResultId = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                        FileName = c.String(maxLength: 50),
                        MinSensitivity = c.Single(nullable: false),
                        Sensitivity = c.Single(nullable: false),
                        MinXSize = c.Int(nullable: false),
                        MaxXSize = c.Int(nullable: false),
                        MinYSize = c.Int(nullable: false),
                        MaxYSize = c.Int(nullable: false),
                        MinZSize = c.Int(nullable: false),
                        MaxZSize = c.Int(nullable: false),
                        VoxelVolume = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Threshold = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.RequestId);
            
            // CreatedDate is the one nullable date in this table because it has no nullable
            // argument. RequestDateTime and ImageLimitEndDate must always be set. ImageLimit and
            // ImageLimitCount are 64-bit integers, while UserLimit is 32-bit. Several fixed limits
            // are tight: PhoneNo and POBoxNo take 10 characters, PinCode takes 6 and Password
            // takes 20.
            CreateTable(
                "soldetec.Organization",
                c => new
                    {
                        OrgId = c.Int(nullable: false, identity: true),
                        OrgName = c.String(),
                        OrgAddress = c.String(),
                        OrgContact = c.String(),
                        UserLimit = c.Int(nullable: false),
                        ProductKey = c.String(nullable: false, maxLength: 50),
                        CreatedDate = c.DateTime(precision: 0),
                        IsActive = c.Boolean(nullable: false),
                        RequestDateTime = c.DateTime(nullable: false, precision: 0),
                        UserName = c.String(maxLength: 50),
                        Password = c.String(maxLength: 20),
                        ContactPerson = c.String(),
                        ContactNo = c.String(),
                        PhoneNo = c.String(maxLength: 10),
                        OrgEmail = c.String(),
                        POBoxNo = c.String(maxLength: 10),
                        City = c.String(maxLength: 50),
                        State = c.String(maxLength: 50),
                        PinCode = c.String(maxLength: 6),
                        ImageLimit = c.Long(nullable: false),
                        ImageLimitCount = c.Long(nullable: false),
                        ImageLimitEndDate = c.DateTime(nullable: false, precision: 0),
                    })
                .PrimaryKey(t => t.OrgId);
            
            // MenuName and MenuURL are required and capped at 30 characters, while MenuDisplayName
            // is optional and allows 50. The three IsFrom flags are separate non-null booleans, so
            // a menu row can set any combination of them.
            CreateTable(
                "soldetec.Menu",
                c => new
                    {
                        MenuId = c.Int(nullable: false, identity: true),
                        MenuName = c.String(nullable: false, maxLength: 30),
                        MenuDisplayName = c.String(maxLength: 50),
                        MenuURL = c.String(nullable: false, maxLength: 30),
                        IsActive = c.Boolean(nullable: false),
                        IsFromApplication = c.Boolean(nullable: false),
                        IsFromScan = c.Boolean(nullable: false),
                        IsFromSettings = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.MenuId);
            
            // This table holds only a key and a required binary blob. Nothing in it links an image
            // to a Menu row.
            CreateTable(
                "soldetec.MenuImage",
                c => new
                    {
                        MenuImageId = c.Int(nullable: false, identity: true),
                        MenuImage = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.MenuImageId);
            
            // This is a small id-to-name table. Because the key is auto-increment, the ids depend
            // on insert order. Code that relies on particular RequestStatusId values needs rows
            // inserted in a fixed sequence.
            CreateTable(
                "soldetec.RequestStatus",
                c => new
                    {
                        RequestStatusId = c.Int(nullable: false, identity: true),
                        RequestStatusName = c.String(nullable: false, maxLength: 30),
                    })
                .PrimaryKey(t => t.RequestStatusId);
            
            // Most clinical fields are stored as non-null integers, including the Is flags, which
            // are integers rather than booleans. A caller must write 0 when a value is absent. Sex
            // and PhysicianName are the only nullable text columns, capped at 6 and 50 characters.
            CreateTable(
                "soldetec.ImageInfo",
                c => new
                    {
                        ImageInfoId = c.Int(nullable: false, identity: true),
                        EventDateTime = c.DateTime(nullable: false, precision: 0),
                        IsFixedVolt = c.Int(nullable: false),
                        Voltage = c.Int(nullable: false),
                        Indication = c.Int(nullable: false),
                        IsContrast = c.Int(nullable: false),
                        InfusionRate = c.Int(nullable: false),
                        SocratesVolume = c.Int(nullable: false),
                        ContourVolume = c.Int(nullable: false),
                        Etiology = c.Int(nullable: false),
                        Sex = c.String(maxLength: 6),
                        Age = c.Int(nullable: false),
                        ImageSide = c.Int(nullable: false),
                        BodyPart = c.Int(nullable: false),
                        PhysicianName = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.ImageInfoId);
            
            // Threshold here is a string of up to 15 characters, while Request and LevelLog store
            // Threshold as a double. Moving values between these tables needs a conversion.
            CreateTable(
                "soldetec.ImageLog",
                c => new
                    {
                        ImageLogId = c.Int(nullable: false, identity: true),
                        ImageLog = c.Binary(nullable: false),
                        Threshold = c.String(maxLength: 15),
                    })
                .PrimaryKey(t => t.ImageLogId);
            
            // ImageType has precision 1 and scale 0, so it holds a single digit from -9 to 9. A
            // value of 10 does not fit. VoxelVolume and ECV have scale 0 and keep whole numbers
            // only. By contrast, Request.VoxelVolume keeps two decimals. The key column is named
            // Log_ID, and entity mappings must use that exact name.
            CreateTable(
                "soldetec.LevelLog",
                c => new
                    {
                        Log_ID = c.Int(nullable: false, identity: true),
                        ImageType = c.Decimal(nullable: false, precision: 1, scale: 0),
                        FileImage = c.Binary(unicode: false),
                        VoxelVolume = c.Decimal(nullable: false, precision: 18, scale: 0),
                        ECV = c.Decimal(nullable: false, precision: 18, scale: 0),
                        Threshold = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.Log_ID);
            
            // This uses the same definition as test.Role, but in the soldetec schema. The two
            // tables share no ids.
            CreateTable(
                "soldetec.Role",
                c => new
                    {
                        RoleId = c.Int(nullable: false, identity: true),
                        RoleName = c.String(),
                        MenuId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.RoleId);
            
            // The key column is spelled RoleMenuMapignId. The entity property must use the same
            // spelling or be mapped to it explicitly. A role can link to several menus here,
            // alongside the single MenuId column in Role.
            CreateTable(
                "soldetec.RoleMenuMapping",
                c => new
                    {
                        RoleMenuMapignId = c.Int(nullable: false, identity: true),
                        RoleId = c.Int(nullable: false),
                        MenuId = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.RoleMenuMapignId);
            
            // This has the same columns as test.UserRoleMapping. Each schema has its own
            // auto-increment sequence, so the same UserRoleId can name different rows in the two
            // tables.
            CreateTable(
                "soldetec.UserRoleMapping",
                c => new
                    {
                        UserRoleId = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.UserRoleId);
            
            // The column list matches test.Users one for one. Any change to one copy needs the
            // same change to the other if both are expected to hold the same kind of row. DomainId
            // is a plain integer; nothing links it to soldetec.Domain.
            CreateTable(
                "soldetec.Users",
                c => new
                    {
                        UserId = c.Int(nullable: false, identity: true),
                        UserName = c.String(nullable: false, maxLength: 50),
                        Password = c.String(nullable: false, maxLength: 50),
                        FirstName = c.String(nullable: false, maxLength: 50),
                        LastName = c.String(nullable: false, maxLength: 50),
                        MobileNo = c.String(nullable: false, maxLength: 11),
                        EmailId = c.String(nullable: false, maxLength: 50),
                        ActivationDate = c.DateTime(nullable: false, precision: 0),
                        ActivationCode = c.String(nullable: false, maxLength: 50),
                        DateOfBirth = c.DateTime(nullable: false, precision: 0),
                        Address = c.String(nullable: false, maxLength: 200),
                        DomainId = c.Int(nullable: false),
                        LastSuccessfulLogin = c.DateTime(nullable: false, precision: 0),
                        UnsuccessfulLogin = c.Int(nullable: false),
                        IsEmailVerified = c.Boolean(nullable: false),
                        AccountLocked = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.UserId);
            
            // This shares every column with ImageInfo except the key name. The same rules apply:
            // integer flags, 0 for absent values, and whole-second timestamps.
            CreateTable(
                "soldetec.VolumeInfo",
                c => new
                    {
                        VolumeInfoId = c.Int(nullable: false, identity: true),
                        EventDateTime = c.DateTime(nullable: false, precision: 0),
                        IsFixedVolt = c.Int(nullable: false),
                        Voltage = c.Int(nullable: false),
                        Indication = c.Int(nullable: false),
                        IsContrast = c.Int(nullable: false),
                        InfusionRate = c.Int(nullable: false),
                        SocratesVolume = c.Int(nullable: false),
                        ContourVolume = c.Int(nullable: false),
                        Etiology = c.Int(nullable: false),
                        Sex = c.String(maxLength: 6),
                        Age = c.Int(nullable: false),
                        ImageSide = c.Int(nullable: false),
                        BodyPart = c.Int(nullable: false),
                        PhysicianName = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.VolumeInfoId);
            
            // All five columns are required, so each domain row must include a logo blob.
            // DomainName allows 20 characters and DomainURL allows 30.
            CreateTable(
                "soldetec.Domain",
                c => new
                    {
                        DomainId = c.Int(nullable: false, identity: true),
                        DomainName = c.String(nullable: false, maxLength: 20),
                        DomainLogo = c.Binary(nullable: false),
                        DomainURL = c.String(nullable: false, maxLength: 30),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.DomainId);
            
            // Category allows 350 characters while Comments allows only 100. Screenshot is a
            // required string of at most 20 characters rather than binary data. Browser is the
            // only optional column besides none, and IP takes up to 50 characters.
            CreateTable(
                "soldetec.Feedback",
                c => new
                    {
                        FeedbackID = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        DateOfFeedback = c.DateTime(nullable: false, precision: 0),
                        Subject = c.String(nullable: false, maxLength: 50),
                        Comments = c.String(nullable: false, maxLength: 100),
                        Category = c.String(nullable: false, maxLength: 350),
                        Browser = c.String(maxLength: 100),
                        Screenshot = c.String(nullable: false, maxLength: 20),
                        IP = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => t.FeedbackID);
            
            // ModifiedBy is a plain integer with no link to Users. IsSuccess and ActivityTime are
            // required, so every logged activity needs an outcome and a whole-second timestamp.
            CreateTable(
                "soldetec.Activity",
                c => new
                    {
                        ActivityId = c.Int(nullable: false, identity: true),
                        ActivityName = c.String(nullable: false, maxLength: 50),
                        ActivityTime = c.DateTime(nullable: false, precision: 0),
                        IsSuccess = c.Boolean(nullable: false),
                        ModifiedBy = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ActivityId);
            
            // Amount uses precision 18 and scale 2, so 499.999 does not keep its third decimal.
            // ImageLimit is 64-bit, matching Organization.ImageLimit. PlanName is unbounded and
            // nullable, while Description is capped at 500 characters.
            CreateTable(
                "soldetec.AccountPlan",
                c => new
                    {
                        PlanId = c.Int(nullable: false, identity: true),
                        PlanName = c.String(),
                        Description = c.String(maxLength: 500),
                        NumberOfUsers = c.Int(nullable: false),
                        DurationInDays = c.Int(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TrailPeriodDays = c.Int(nullable: false),
                        ImageLimit = c.Long(nullable: false),
                    })
                .PrimaryKey(t => t.PlanId);
            
        }
        
        /// <summary>
        /// Down removes the tables only. The test and soldetec databases themselves stay in place,
        /// and every row in these tables is lost.
        /// </summary>
        public override void Down()
        {
            // The drops run in the exact reverse of creation, starting with the last table Up
            // created.
            DropTable("soldetec.AccountPlan");
            DropTable("soldetec.Activity");
            DropTable("soldetec.Feedback");
            DropTable("soldetec.Domain");
            DropTable("soldetec.VolumeInfo");
            DropTable("soldetec.Users");
            DropTable("soldetec.UserRoleMapping");
            DropTable("soldetec.RoleMenuMapping");
            DropTable("soldetec.Role");
            DropTable("soldetec.LevelLog");
            DropTable("soldetec.ImageLog");
            DropTable("soldetec.ImageInfo");
            DropTable("soldetec.RequestStatus");
            DropTable("soldetec.MenuImage");
            DropTable("soldetec.Menu");
            DropTable("soldetec.Organization");
            DropTable("soldetec.Request");
            DropTable("soldetec.Result");
            // The three test tables were created first, so they are dropped last.
            DropTable("test.Role");
            DropTable("test.Users");
            DropTable("test.UserRoleMapping");
        }
    }
}
