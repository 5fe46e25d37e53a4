// Stand-in for MySql.Data.Entity (the EF6 provider of Connector/NET, served by no registry):
// the provider manifest, store types of MySQL/MariaDB and their EDM mapping.
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Text;
using System.Xml;

namespace MySql.Data.MySqlClient
{
    internal class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        // Strings and binaries longer than this become longtext / longblob (keeps rows under 64 KB).
        internal const int MaxVarLength = 2000;

        const string Xml = @"<?xml version='1.0' encoding='utf-8'?>
<ProviderManifest Namespace='MySql' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'>
 <Types>
  <Type Name='bool' PrimitiveTypeKind='Boolean' />
  <Type Name='tinyint' PrimitiveTypeKind='SByte' />
  <Type Name='utinyint' PrimitiveTypeKind='Byte' />
  <Type Name='smallint' PrimitiveTypeKind='Int16' />
  <Type Name='int' PrimitiveTypeKind='Int32' />
  <Type Name='bigint' PrimitiveTypeKind='Int64' />
  <Type Name='double' PrimitiveTypeKind='Double' />
  <Type Name='float' PrimitiveTypeKind='Single' />
  <Type Name='guid' PrimitiveTypeKind='Guid' />
  <Type Name='decimal' PrimitiveTypeKind='Decimal'><FacetDescriptions>
   <Precision Minimum='1' Maximum='65' DefaultValue='18' Constant='false' />
   <Scale Minimum='0' Maximum='30' DefaultValue='2' Constant='false' /></FacetDescriptions></Type>
  <Type Name='varchar' PrimitiveTypeKind='String'><FacetDescriptions>
   <MaxLength Minimum='1' Maximum='65535' DefaultValue='255' Constant='false' />
   <Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type>
  <Type Name='char' PrimitiveTypeKind='String'><FacetDescriptions>
   <MaxLength Minimum='1' Maximum='255' DefaultValue='1' Constant='false' />
   <Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='true' Constant='true' /></FacetDescriptions></Type>
  <Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions>
   <MaxLength DefaultValue='65535' Constant='true' />
   <Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type>
  <Type Name='mediumtext' PrimitiveTypeKind='String'><FacetDescriptions>
   <MaxLength DefaultValue='16777215' Constant='true' />
   <Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type>
  <Type Name='longtext' PrimitiveTypeKind='String'><FacetDescriptions>
   <MaxLength DefaultValue='2147483647' Constant='true' />
   <Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type>
  <Type Name='datetime' PrimitiveTypeKind='DateTime'><FacetDescriptions>
   <Precision Minimum='0' Maximum='6' DefaultValue='6' Constant='false' /></FacetDescriptions></Type>
  <Type Name='date' PrimitiveTypeKind='DateTime'><FacetDescriptions>
   <Precision Minimum='0' Maximum='0' DefaultValue='0' Constant='true' /></FacetDescriptions></Type>
  <Type Name='timestamp' PrimitiveTypeKind='DateTime'><FacetDescriptions>
   <Precision Minimum='0' Maximum='6' DefaultValue='6' Constant='false' /></FacetDescriptions></Type>
  <Type Name='time' PrimitiveTypeKind='Time'><FacetDescriptions>
   <Precision Minimum='0' Maximum='6' DefaultValue='6' Constant='false' /></FacetDescriptions></Type>
  <Type Name='varbinary' PrimitiveTypeKind='Binary'><FacetDescriptions>
   <MaxLength Minimum='1' Maximum='65535' DefaultValue='255' Constant='false' />
   <FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type>
  <Type Name='binary' PrimitiveTypeKind='Binary'><FacetDescriptions>
   <MaxLength Minimum='1' Maximum='255' DefaultValue='1' Constant='false' />
   <FixedLength DefaultValue='true' Constant='true' /></FacetDescriptions></Type>
  <Type Name='blob' PrimitiveTypeKind='Binary'><FacetDescriptions>
   <MaxLength DefaultValue='65535' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type>
  <Type Name='mediumblob' PrimitiveTypeKind='Binary'><FacetDescriptions>
   <MaxLength DefaultValue='16777215' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type>
  <Type Name='longblob' PrimitiveTypeKind='Binary'><FacetDescriptions>
   <MaxLength DefaultValue='2147483647' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type>
 </Types>
</ProviderManifest>";

        public MySqlProviderManifest(string token) : base(XmlReader.Create(new StringReader(Xml)))
        {
            Token = token;
        }

        public string Token { get; }

        /// <summary>
        /// Every information type throws here, so the store schema definition and mapping that EF's
        /// database-first tooling reads are not available, unlike the Connector/NET provider, which
        /// supplies them.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new ProviderIncompatibleException("The MySQL provider holds no " + informationType + ".");
        }

        PrimitiveType Store(string name) => StoreTypeNameToStorePrimitiveType[name];

        static int? Int(TypeUsage t, string facet)
        {
            Facet f;
            if (t.Facets.TryGetValue(facet, false, out f) && f.Value != null && !f.IsUnbounded) return Convert.ToInt32(f.Value);
            return null;
        }

        static bool Flag(TypeUsage t, string facet)
        {
            Facet f;
            return t.Facets.TryGetValue(facet, false, out f) && f.Value is bool && (bool)f.Value;
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            int? len = Int(edmType, "MaxLength");
            bool fixedLen = Flag(edmType, "FixedLength");
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(Store("bool"));
                case PrimitiveTypeKind.SByte: return TypeUsage.CreateDefaultTypeUsage(Store("tinyint"));
                case PrimitiveTypeKind.Byte: return TypeUsage.CreateDefaultTypeUsage(Store("utinyint"));
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(Store("smallint"));
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(Store("int"));
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(Store("bigint"));
                case PrimitiveTypeKind.Double: return TypeUsage.CreateDefaultTypeUsage(Store("double"));
                case PrimitiveTypeKind.Single: return TypeUsage.CreateDefaultTypeUsage(Store("float"));
                case PrimitiveTypeKind.Guid: return TypeUsage.CreateDefaultTypeUsage(Store("guid"));
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(Store("decimal"), (byte)(Int(edmType, "Precision") ?? 18), (byte)(Int(edmType, "Scale") ?? 2));
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(Store("datetime"), (byte)(Int(edmType, "Precision") ?? 6));
                case PrimitiveTypeKind.Time:
                    return TypeUsage.CreateTimeTypeUsage(Store("time"), (byte)(Int(edmType, "Precision") ?? 6));
                case PrimitiveTypeKind.String:
                    if (len != null && fixedLen && len <= 255) return TypeUsage.CreateStringTypeUsage(Store("char"), true, true, len.Value);
                    if (len != null && len <= MaxVarLength) return TypeUsage.CreateStringTypeUsage(Store("varchar"), true, false, len.Value);
                    return TypeUsage.CreateStringTypeUsage(Store("longtext"), true, false);
                case PrimitiveTypeKind.Binary:
                    if (len != null && fixedLen && len <= 255) return TypeUsage.CreateBinaryTypeUsage(Store("binary"), true, len.Value);
                    if (len != null && len <= MaxVarLength) return TypeUsage.CreateBinaryTypeUsage(Store("varbinary"), false, len.Value);
                    return TypeUsage.CreateBinaryTypeUsage(Store("longblob"), false);
            }
            throw new NotSupportedException("The MySQL provider has no store type for " + kind + ".");
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            string name = storeType.EdmType.Name.ToLowerInvariant();
            var edm = StoreTypeNameToEdmPrimitiveType[name];
            int? len = Int(storeType, "MaxLength");
            switch (name)
            {
                case "varchar": case "char":
                    return TypeUsage.CreateStringTypeUsage(edm, true, name == "char", len ?? 255);
                case "text": case "mediumtext": case "longtext":
                    return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "varbinary": case "binary":
                    return TypeUsage.CreateBinaryTypeUsage(edm, name == "binary", len ?? 255);
                case "blob": case "mediumblob": case "longblob":
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                case "decimal":
                    return TypeUsage.CreateDecimalTypeUsage(edm, (byte)(Int(storeType, "Precision") ?? 18), (byte)(Int(storeType, "Scale") ?? 2));
                case "datetime": case "timestamp":
                    return TypeUsage.CreateDateTimeTypeUsage(edm, (byte?)Int(storeType, "Precision"));
                case "time":
                    return TypeUsage.CreateTimeTypeUsage(edm, (byte?)Int(storeType, "Precision"));
            }
            return TypeUsage.CreateDefaultTypeUsage(edm);
        }

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = '~';
            return true;
        }

        public override string EscapeLikeArgument(string argument)
        {
            var sb = new StringBuilder();
            foreach (char c in argument)
            {
                if (c == '~' || c == '%' || c == '_') sb.Append('~');
                sb.Append(c);
            }
            return sb.ToString();
        }

        public override bool SupportsInExpression() => true;
    }
}
