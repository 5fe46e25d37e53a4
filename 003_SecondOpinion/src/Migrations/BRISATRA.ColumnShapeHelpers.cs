/*
 * Builds column definitions for the BRISATRA migration through small static helpers. Each takes
 * the ColumnBuilder that Entity Framework hands to a column lambda and returns the ColumnModel it
 * builds, so a helper can be passed as a method group wherever a Func<ColumnBuilder, ColumnModel>
 * is expected. Only two shapes exist: a boolean column that rejects NULL, and a string column
 * stored without Unicode. The helpers hold no state and read no fields, so they can be called in
 * any order and any number of times, and each call builds a new model from the builder it gets.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    
    public sealed partial class BRISATRA : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Sets only nullable: false, so the model's IsNullable is false and the column refuses
        /// NULL. No defaultValue or defaultValueSql is passed, so the model carries no default of
        /// its own. Every numbered boolean helper in this file has this same body, so picking one
        /// number over another never changes the column that comes out.
        /// </summary>
        private static ColumnModel NonNullableBoolean1(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean2(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean3(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean4(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean5(ColumnBuilder c) { return c.Boolean(nullable: false); }
        /// <summary>
        /// Sets only unicode: false, so IsUnicode is false and the column uses a non-Unicode string
        /// type. Text outside the database's code page may not store as written. Nullable,
        /// maxLength and fixedLength are left at their null defaults, so the model leaves length
        /// and nullability unset rather than forcing NOT NULL.
        /// </summary>
        private static ColumnModel NonUnicodeString1(ColumnBuilder c) { return c.String(unicode: false); }
        /// <summary>
        /// The numbering runs across both shapes in an interleaved order: the string helpers break
        /// into the boolean sequence in several places. A helper's shape follows from its body
        /// alone, never from where it sits in the list.
        /// </summary>
        private static ColumnModel NonNullableBoolean6(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonUnicodeString2(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonNullableBoolean7(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean8(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean9(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean10(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean11(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean12(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean13(ColumnBuilder c) { return c.Boolean(nullable: false); }
        /// <summary>
        /// Five string helpers in a row, numbers 3 through 7, all with the same body. Any of them
        /// yields the same non-Unicode model as NonUnicodeString1.
        /// </summary>
        private static ColumnModel NonUnicodeString3(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonUnicodeString4(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonUnicodeString5(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonUnicodeString6(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonUnicodeString7(ColumnBuilder c) { return c.String(unicode: false); }
        /// <summary>
        /// The boolean numbering picks up again at 14 here. In the whole file there are 54 boolean
        /// helpers and 13 string helpers, 67 in all.
        /// </summary>
        private static ColumnModel NonNullableBoolean14(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean15(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean16(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean17(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean18(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean19(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean20(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean21(ColumnBuilder c) { return c.Boolean(nullable: false); }
        /// <summary>
        /// Before changing one shared shape, such as giving every boolean a default value, check
        /// each numbered helper by hand, because each one repeats the call instead of delegating to
        /// a common method.
        /// </summary>
        private static ColumnModel NonUnicodeString8(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonNullableBoolean22(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean23(ColumnBuilder c) { return c.Boolean(nullable: false); }
        /// <summary>
        /// Same non-Unicode string shape. No maxLength is passed, so the model sets no length
        /// limit.
        /// </summary>
        private static ColumnModel NonUnicodeString9(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonNullableBoolean24(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonUnicodeString10(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonNullableBoolean25(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonUnicodeString11(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonNullableBoolean26(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonUnicodeString12(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonNullableBoolean27(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonUnicodeString13(ColumnBuilder c) { return c.String(unicode: false); }
        private static ColumnModel NonNullableBoolean28(ColumnBuilder c) { return c.Boolean(nullable: false); }
        /// <summary>
        /// From here to the end of the class only boolean helpers follow, numbers 29 through 54,
        /// each returning c.Boolean(nullable: false).
        /// </summary>
        private static ColumnModel NonNullableBoolean29(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean30(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean31(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean32(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean33(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean34(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean35(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean36(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean37(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean38(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean39(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean40(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean41(ColumnBuilder c) { return c.Boolean(nullable: false); }
        /// <summary>
        /// Because the result depends only on the builder passed in, calling the same helper twice
        /// with one builder yields two separate models with equal settings. No model is shared
        /// between calls.
        /// </summary>
        private static ColumnModel NonNullableBoolean42(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean43(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean44(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean45(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean46(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean47(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean48(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean49(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean50(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean51(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean52(ColumnBuilder c) { return c.Boolean(nullable: false); }
        private static ColumnModel NonNullableBoolean53(ColumnBuilder c) { return c.Boolean(nullable: false); }
        /// <summary>
        /// Last helper in the class, and the highest boolean number, 54. Adding a new shape means
        /// adding another static method with the same ColumnBuilder-to-ColumnModel signature so it
        /// can be passed the same way.
        /// </summary>
        private static ColumnModel NonNullableBoolean54(ColumnBuilder c) { return c.Boolean(nullable: false); }
    }
}
