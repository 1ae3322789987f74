/*
 * Round-trips one NamedObject under each interface it is used through; since the declared type
 * decides which members are written and read, each call checks a different member set.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Models;

using Data = Welletec.Polynom.Web.Api.Plugins.Contracts;

using ValueType = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType;

[TestFixture]
public class NamedObjectTests : SerializeBaseTests
{
    [Test]
    public void SerializeTest()
    {
        var obj = new NamedObject
        {
            TypeId = ValueType.Concept,
            ObjectId = 23,
            Name = "TestName"
        };

        AssertSerialize<Data.Interfaces.Models.Base.INamedObject>(obj);
        AssertSerialize<Data.Interfaces.Models.Base.IHaveName>(obj);
        AssertSerialize<Data.Interfaces.Models.Base.IIdentifiableObject>(obj);
    }
}
