using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Auth;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class LoginTests
{
    [Test]
    public async Task SignInRefreshAndSignOutTest()
    {
        await using var client = await TestServer.SignInAsync("Administrator", "polynom");
        var login = client.GetRequiredService<LoginApiClient>();
        Assert.AreEqual("Administrator", (await login.CurrentUserInfo()).Login);
        Assert.AreEqual("Polynom", (await login.CurrentStorageInfo()).Name);

        var authorization = client.GetRequiredService<AuthorizationService>();
        Assert.IsTrue(await authorization.UpdateTokenAsync());
        Assert.AreEqual("Administrator", (await login.CurrentUserInfo()).Login);

        await authorization.SignOutAsync();
        Assert.IsFalse(authorization.IsAuthenticated);
        var refused = Assert.ThrowsAsync<HttpRequestException>(() => login.CurrentUserInfo());
        Assert.AreEqual(HttpStatusCode.Unauthorized, refused.StatusCode);
    }

    [Test]
    public void WrongPasswordIsRefusedTest()
    {
        var refused = Assert.ThrowsAsync<HttpRequestException>(() => TestServer.SignInAsync("Administrator", "wrong"));
        Assert.AreEqual(HttpStatusCode.Unauthorized, refused.StatusCode);
    }
}
