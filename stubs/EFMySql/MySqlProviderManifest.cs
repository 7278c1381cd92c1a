// Stands in for the MySQL Entity Framework 6 provider manifest (MySql.Data.Entity), which is not
// served: the MariaDB store types Entity Framework maps the model's properties to.
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Xml;

namespace EFMySql
{
    public class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        const string Xml = @"<ProviderManifest Namespace='MySql' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'>
<Types>
  <Type Name='bool' PrimitiveTypeKind='Boolean' />
  <Type Name='int' PrimitiveTypeKind='Int32' />
  <Type Name='bigint' PrimitiveTypeKind='Int64' />
  <Type Name='varchar' PrimitiveTypeKind='String'><FacetDescriptions>
    <MaxLength Minimum='1' Maximum='16383' DefaultValue='255' Constant='false' />
    <Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' />
  </FacetDescriptions></Type>
  <Type Name='longtext' PrimitiveTypeKind='String'><FacetDescriptions>
    <MaxLength DefaultValue='2147483647' Constant='true' />
    <Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' />
  </FacetDescriptions></Type>
  <Type Name='longblob' PrimitiveTypeKind='Binary'><FacetDescriptions>
    <MaxLength DefaultValue='2147483647' Constant='true' /><FixedLength DefaultValue='false' Constant='true' />
  </FacetDescriptions></Type>
  <Type Name='datetime' PrimitiveTypeKind='DateTime'><FacetDescriptions>
    <Precision Minimum='0' Maximum='6' DefaultValue='6' Constant='false' />
  </FacetDescriptions></Type>
</Types>
</ProviderManifest>";

        public MySqlProviderManifest() : base(XmlReader.Create(new StringReader(Xml)))
        {
        }

        static PrimitiveTypeKind Kind(TypeUsage t) => ((PrimitiveType)t.EdmType).PrimitiveTypeKind;

        static int? MaxLength(TypeUsage t)
        {
            Facet f;
            return t.Facets.TryGetValue(MaxLengthFacetName, false, out f) && !f.IsUnbounded && f.Value != null ? (int?)Convert.ToInt32(f.Value) : null;
        }

        static byte? Precision(TypeUsage t)
        {
            Facet f;
            return t.Facets.TryGetValue(PrecisionFacetName, false, out f) && f.Value != null ? (byte?)Convert.ToByte(f.Value) : null;
        }

        PrimitiveType Store(string name) => StoreTypeNameToStorePrimitiveType[name];

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edm = PrimitiveType.GetEdmPrimitiveType(Kind(storeType));
            switch (storeType.EdmType.Name)
            {
                case "varchar": return TypeUsage.CreateStringTypeUsage(edm, true, false, MaxLength(storeType) ?? 255);
                case "longtext": return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "longblob": return TypeUsage.CreateBinaryTypeUsage(edm, false);
                case "datetime": return TypeUsage.CreateDateTimeTypeUsage(edm, Precision(storeType));
                default: return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var max = MaxLength(edmType);
            switch (Kind(edmType))
            {
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(Store("bool"));
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(Store("int"));
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(Store("bigint"));
                case PrimitiveTypeKind.String:
                    return max <= 16383 ? TypeUsage.CreateStringTypeUsage(Store("varchar"), true, false, max.Value)
                        : TypeUsage.CreateDefaultTypeUsage(Store("longtext"));
                case PrimitiveTypeKind.Binary: return TypeUsage.CreateDefaultTypeUsage(Store("longblob"));
                // .NET keeps sub-second time: microseconds unless the model says otherwise.
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDateTimeTypeUsage(Store("datetime"), Precision(edmType) ?? 6);
                // Only Boolean, Int32, Int64, String, Binary and DateTime get a store type in this
                // stub, and any other kind throws, whereas the MySQL provider also maps kinds such
                // as Decimal and Double.
                default: throw new NotSupportedException("No MariaDB type for " + edmType.EdmType.Name);
            }
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // This stub serves no store schema definition or mapping and throws for every request,
            // unlike the MySQL provider, which returns them.
            throw new ProviderIncompatibleException("No " + informationType + " for MariaDB");
        }
    }
}
