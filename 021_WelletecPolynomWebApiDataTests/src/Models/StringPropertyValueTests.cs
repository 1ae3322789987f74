using Interface = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.Values.IStringPropertyValue;
using ValueType = Welletec.Polynom.Web.Api.Data.Interfaces.Enums.IdentifiableObjectType;
using Welletec.Polynom.Web.Api.Data.Models.Properties.Definition;
using Welletec.Polynom.Web.Api.Data.Models.Properties.Values;

namespace Welletec.Polynom.Web.Api.Data.Tests.Models;

[TestFixture]
public class StringPropertyValueTests : SerializeBaseTests
{
    private static StringPropertyValue Value => new()
    {
        Value = "StringPropertyValue",
        ObjectId = 1,
        TypeId = ValueType.StringPropertyValue,
        Definition = new StringPropertyDefinition
        {
            Name = "StringPropertyDefinition",
            ObjectId = 1,
            TypeId = ValueType.StringPropertyDefinition,
        },
    };
    
    [Test]
    public void SerializeIdentifiableObjectTest()
    {
        // Writes all members of the concrete type, but reading into the interface keeps only what
        // the created type holds.
        AssertSerialize<StringPropertyValue, Data.Interfaces.Models.Base.IIdentifiableObject>(Value);
    }

    [Test]
    public void SerializeTest()
    {
        // The nested Definition must also round-trip through the interface view.
        AssertSerialize((Interface)Value);
    }
}
