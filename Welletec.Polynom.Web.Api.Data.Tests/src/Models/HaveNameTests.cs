/*
 * Checks that a HaveName with only its name set survives a JSON round trip when written and read
 * back as IHaveName.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Models;

using Data = Welletec.Polynom.Web.Api.Plugins.Contracts;

[TestFixture]
public class HaveNameTests: SerializeBaseTests
{
    [Test]
    public void SerializeHaveNameTest()
    {
        var obj = new HaveName
        {
            Name = "TestName"
        };

        AssertSerialize<Data.Interfaces.Models.Base.IHaveName>(obj);
    }
}
