// Stand-in for the catalogue engine: the kinds of property definitions. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public enum PropertyDefinitionType
    {
        Unknown = 0,
        Nothing,
        Null,
        String,
        Rtf,
        Bool,
        Boolean,
        Int,
        Integer,
        IntegerHighCapacity,
        Double,
        Decimal,
        DateTime,
        Guid,
        Color,
        Optic,
        Image,
        Picture,
        Binary,
        BinaryData,
        File,
        ExternalFile,
        Enum,
        EnumBool,
        EnumInt,
        EnumDouble,
        EnumDecimal,
        EnumString,
        Set,
        Table,
        StaticFormula
    }
}
