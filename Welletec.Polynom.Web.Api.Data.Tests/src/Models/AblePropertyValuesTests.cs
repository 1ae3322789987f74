/*
 * Round-trips an AblePropertyValues holding one string property value through JSON, declared as
 * its interface so reading it back relies on the shared resolver to pick a concrete type.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using ValueType = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType;

namespace Welletec.Polynom.Web.Api.Data.Tests.Models;

[TestFixture]
public class AblePropertyValuesTests: SerializeBaseTests
{
    /// <summary>
    /// Builds a fresh instance on each read, so no test shares another test's object.
    /// </summary>
    private static AblePropertyValues Value => new()
    {
        StringProperties = new(
        [
            new StringPropertyValue
            {
                IsNull = true,
                Value = "StringValue",
                ObjectId = 1,
                TypeId = ValueType.StringPropertyValue,
                Definition = new StringPropertyDefinition
                {
                    Name = "StringDefinition",
                    ObjectId = 1,
                    TypeId = ValueType.StringPropertyDefinition,
                }
            }
        ])
    };

    [Test]
    public void SerializeTest()
    {
        AssertSerialize((IAblePropertyValues)Value);
    }
}
