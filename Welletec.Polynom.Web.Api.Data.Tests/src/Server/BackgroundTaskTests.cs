/*
 * Checks that granting a role a right on a reference runs as a background task. The test starts
 * the task, polls the task list until the task naming the reference leaves its pending states, and
 * then reads the reference's roles back.
 */
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class BackgroundTaskTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task TaskAddingARightToAReferenceEndsInSuccessTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Tasked" });
        var role = (await Client<RoleApiClient>().GetAll()).Single(t => t.Name == "Users");
        var tasks = Client<BackgroundTaskApiClient>();
        await tasks.AddRightForReference(new AddRightRequest { StructureItem = reference, AccessSubject = role });

        BackgroundTaskInfo task = null;
        // Polls every 100 ms, at most 100 times, which is about ten seconds. A null task, or one
        // still InProgress or Ready, keeps the loop going, so any other status stops it early.
        for (var i = 0; i < 100 && task?.Status is null or BackgroundTaskStatus.InProgress or BackgroundTaskStatus.Ready; i++)
        {
            await Task.Delay(100);
            task = (await tasks.GetAll()).SingleOrDefault(t => t.Name.Contains("Tasked"));
        }

        Assert.AreEqual(BackgroundTaskStatus.Success, task?.Status);
        CollectionAssert.AreEqual(new[] { "Users" }, (await Client<SecurityApiClient>().GetRolesByReference(new GetByIdRequest { ObjectId = reference.ObjectId, TypeId = reference.TypeId })).Select(t => t.Name));
    }
}
