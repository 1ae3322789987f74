/*
 * Builds an IdentifiableObject with a type and an id and passes it to the shared AssertSerialize
 * helper, which round-trips it as IIdentifiableObject.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using ValueType = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType;

namespace Welletec.Polynom.Web.Api.Data.Tests.Models;

using Data = Welletec.Polynom.Web.Api.Plugins.Contracts;

[TestFixture]
public class IdentifiableObjectTests : SerializeBaseTests
{
    [Test]
    public void SerializeTest()
    {
        // Both members are set, so neither one is left at its default value.
        var obj = new IdentifiableObject()
        {
            TypeId = ValueType.Concept,
            ObjectId = 23
        };

        // Reading into the interface needs a concrete type from the resolver.
        AssertSerialize<Data.Interfaces.Models.Base.IIdentifiableObject>(obj);
    }
}
