/*
 * Tests measure entities and measure units. The first test builds an entity with two units through
 * the signed-in client, deletes one unit, and reads the entity and the remaining unit back with a
 * client that has not signed in. The second test shows that such a client is refused a create. The
 * client that has not signed in is a new service provider set up only with the server's base
 * address, and its read requests name the storage explicitly.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class MeasureTests
{
    [Test]
    public async Task MeasureEntityWithUnitsIsReadAlsoWithoutSigningInTest()
    {
        var entities = TestServer.Client.GetRequiredService<MeasureEntityApiClient>();
        var units = TestServer.Client.GetRequiredService<MeasureUnitApiClient>();
        // Create takes no arguments, so the name and the code are set afterwards by Update; "LEN"
        // is the code the anonymous read looks up.
        var entity = await entities.Create();
        await entities.Update(new UpdateMeasureEntityRequest { ObjectId = entity.ObjectId, TypeId = entity.TypeId, Name = "Length", Code = "LEN" });
        var metre = await units.Create(new IdentifierRequest { ObjectId = entity.ObjectId, TypeId = entity.TypeId });
        var millimetre = await units.Create(new IdentifierRequest { ObjectId = entity.ObjectId, TypeId = entity.TypeId });
        // A new unit converts as the basic one until its factor and offset are set.
        Assert.AreEqual((1, 0), (millimetre.FromBasicFactor, millimetre.FromBasicOffset));
        // A FromBasicFactor of 1 makes metre convert exactly as the basic unit.
        await units.Update(new UpdateMeasureUnitRequest { ObjectId = metre.ObjectId, TypeId = metre.TypeId, Name = "metre", Code = "m", FromBasicFactor = 1 });
        // Deleting the millimetre leaves metre as the entity's only unit, which GetByEntity shows
        // by name.
        await units.Delete(new DeleteRequest { ObjectId = millimetre.ObjectId, TypeId = millimetre.TypeId });
        var byEntity = new GetByEntityMeasureUnitRequest { ObjectId = entity.ObjectId, TypeId = entity.TypeId };
        CollectionAssert.AreEqual(new[] { "metre" }, (await units.GetByEntity(byEntity)).Select(t => t.Name));

        // The storage name is read from the signed-in session, because the requests made without
        // signing in must carry it.
        var storageName = (await TestServer.Client.GetRequiredService<LoginApiClient>().CurrentStorageInfo()).Name;
        // await using disposes the provider, and the clients it built, at the end of the test.
        await using var anonymous = new ServiceCollection().AddPolynomApiClient(options => options.BaseAddress = TestServer.Url).BuildServiceProvider();
        var read = await anonymous.GetRequiredService<MeasureEntityApiClient>().GetByCode(new GetByCodeMeasureEntityRequest { StorageName = storageName, Code = "LEN" });
        Assert.AreEqual("Length", read.Name);
        Assert.AreEqual("m", (await anonymous.GetRequiredService<MeasureUnitApiClient>().GetById(
            new GetByIdMeasureUnitRequest { StorageName = storageName, ObjectId = metre.ObjectId, TypeId = metre.TypeId })).Code);
    }

    [Test]
    public async Task WithoutSigningInOnlyReadingIsAllowedTest()
    {
        await using var anonymous = new ServiceCollection().AddPolynomApiClient(options => options.BaseAddress = TestServer.Url).BuildServiceProvider();
        // Assert.ThrowsAsync returns the caught exception, whose StatusCode carries the HTTP
        // status of the refused request.
        var refused = Assert.ThrowsAsync<HttpRequestException>(() => anonymous.GetRequiredService<MeasureEntityApiClient>().Create());
        Assert.AreEqual(HttpStatusCode.Unauthorized, refused.StatusCode);
    }
}
