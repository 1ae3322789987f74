/*
 * Round-trips a StringPropertyValue with its definition through JSON, once as its interface and
 * once read back as only the identifiable base contract.
 */
using Interface = Welletec.Polynom.Web.Api.Client.Interfaces.IStringPropertyValue;
using ValueType = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Tests.Models;

using Data = Welletec.Polynom.Web.Api.Plugins.Contracts;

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
        // Written with the concrete type's full member set, then read as IIdentifiableObject, so
        // the value and definition members in the JSON are skipped as unknown members by the
        // reader.
        AssertSerialize<StringPropertyValue, Data.Interfaces.Models.Base.IIdentifiableObject>(Value);
    }

    [Test]
    public void SerializeTest()
    {
        AssertSerialize((Interface)Value);
    }
}
