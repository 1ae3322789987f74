using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Sources.Search;
using Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;
using Welletec.Polynom.Web.Api.Identity.Data;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Jwt;

namespace Welletec.Polynom.Web.Api.Identity.Services;

/// <summary>
/// Signs users in to the storages and hands out their tokens: an access token that names the user's
/// API context (the "session" claim, and the sid claim that the /static-files check reads) and a refresh
/// token kept in the identity database, which starts with the same session id, so that a refresh keeps
/// the context.
/// </summary>
public class SignInService
{
    private readonly WebServerIdentityDbContext _context;
    private readonly IPolynomApiService _polynomApiService;
    private readonly PolynomStorageService _storageService;
    private readonly AuthenticationConf _conf;
    private readonly FullTextSearchPrepareService _fullTextSearchPrepareService;

    public SignInService(WebServerIdentityDbContext context, IPolynomApiService polynomApiService,
        PolynomStorageService storageService, IConfiguration configuration, FullTextSearchPrepareService fullTextSearchPrepareService)
    {
        _context = context;
        _polynomApiService = polynomApiService;
        _storageService = storageService;
        _conf = configuration.GetAuthenticationConf();
        _fullTextSearchPrepareService = fullTextSearchPrepareService;
    }

    /// <summary>
    /// Opens a new API context signed in as the user, on the storage of the request, and starts loading its full text
    /// index. A failed sign-in drops the context again.
    /// </summary>
    public async Task<IAuthResponse> SignInAsync(ISignInBySystemRequest request, string login, string password,
        bool isWindowsAuthorization, CancellationToken cancellationToken)
    {
        var storageId = _storageService.GetSessionDefinitionById(request.StorageId).StorageId;
        var api = _polynomApiService.Create();
        try
        {
            await api.LoginAsync(storageId, login, password, true, request.ClientType, request.ModuleName,
                isWindowsAuthorization, cancellationToken);
        }
        catch
        {
            _polynomApiService.Remove(api.SessionId);
            throw;
        }

        await _fullTextSearchPrepareService.StartPrepareAsync(api);
        return await CreateTokensAsync(api, cancellationToken);
    }

    /// <summary>
    /// Swaps a refresh token for a new pair, while the context it was handed out for is signed in.
    /// </summary>
    public async Task<IAuthResponse> UpdateTokenAsync(string refreshToken, CancellationToken cancellationToken)
    {
        var token = await _context.RefreshTokens.FirstOrDefaultAsync(t => t.Token == refreshToken, cancellationToken);
        if (token == null || token.Expires <= DateTime.UtcNow
            || !_polynomApiService.TryGet(token.Token.Split('.')[0], out var api) || !api.HasSession)
        {
            throw new UnauthorizedException();
        }

        _context.RefreshTokens.Remove(token);
        return await CreateTokensAsync(api, cancellationToken);
    }

    /// <summary>
    /// Ends the user's API context; its refresh tokens go with it.
    /// </summary>
    public async Task SignOutAsync(IPolynomApi api, CancellationToken cancellationToken)
    {
        await _context.RefreshTokens.Where(t => t.Token.StartsWith(api.SessionId + ".")).ExecuteDeleteAsync(cancellationToken);
        _polynomApiService.Remove(api.SessionId);
    }

    private async Task<IAuthResponse> CreateTokensAsync(IPolynomApi api, CancellationToken cancellationToken)
    {
        var user = api.CurrentUser;
        var accessToken = JwtTokenOptions.CreateAccessToken(_conf,
            [new Claim("nameidentifier", user.Id), new Claim("unique_name", user.Login), new Claim("session", api.SessionId), new Claim(ClaimTypes.Sid, api.SessionId)],
            DateTime.UtcNow.AddSeconds(_conf.TokenExpires));
        var refreshToken = new RefreshToken
        {
            Token = $"{api.SessionId}.{Convert.ToHexString(RandomNumberGenerator.GetBytes(32))}",
            UserId = user.Id,
            Expires = DateTime.UtcNow.AddMinutes(_conf.RefreshTokenExpires)
        };
        _context.RefreshTokens.Add(refreshToken);
        await _context.SaveChangesAsync(cancellationToken);

        return new AuthResponse
        {
            Access_token = accessToken,
            Expires_in = _conf.TokenExpires,
            Refresh_token = refreshToken.Token,
            Token_type = "Bearer"
        };
    }
}
