/*
 * Checks sign-in against the test server. A signed-in client reads its user and storage, refreshes
 * its token and signs out, after which its calls are unauthorized. A wrong password is refused,
 * and a spoiled access token is recovered from by the client's handler.
 */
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
        // Signs in a client of its own, separate from the shared TestServer.Client, so signing out
        // here leaves the other tests' client as it is.
        await using var client = await TestServer.SignInAsync("Administrator", "polynom");
        var login = client.GetRequiredService<LoginApiClient>();
        Assert.AreEqual("Administrator", (await login.CurrentUserInfo()).Login);
        Assert.AreEqual("Polynom", (await login.CurrentStorageInfo()).Name);

        var authorization = client.GetRequiredService<AuthorizationService>();
        Assert.IsTrue(await authorization.UpdateTokenAsync());
        Assert.AreEqual("Administrator", (await login.CurrentUserInfo()).Login);

        // After sign-out the client still sends calls, but the server answers them with 401.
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

    [Test]
    public async Task ARefusedAccessTokenIsRefreshedAndTheCallSentAgainTest()
    {
        // 010's handler answers a 401 by swapping the refresh token for a new pair once, and sends the call again.
        await using var client = await TestServer.SignInAsync("Administrator", "polynom");
        var storage = client.GetRequiredService<ITokenStorage>();
        var tokens = storage.Get();
        // Only the access token is spoiled, by appending a character; the refresh token and expiry
        // are kept. The first call therefore meets a 401.
        storage.Set(new AuthTokens { AccessToken = tokens.AccessToken + "x", RefreshToken = tokens.RefreshToken, AccessTokenExpiresAt = tokens.AccessTokenExpiresAt });
        Assert.IsNotNull(await client.GetRequiredService<ReferenceApiClient>().GetAll());
        // A changed refresh token shows the call got through by way of a refresh, not with the
        // spoiled token.
        Assert.AreNotEqual(tokens.RefreshToken, storage.Get().RefreshToken);
    }
}
