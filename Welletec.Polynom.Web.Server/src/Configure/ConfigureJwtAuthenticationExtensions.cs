/*
 * Builds JWT validation rules: a fixed issuer and audience, zero clock skew, and lifetime and
 * signing-key checks. The local public key always signs, and an SSO RSA key is added when one is
 * configured. ConfigureAuthentication reads the auth and SSO configuration and makes Bearer the
 * default scheme for both authentication and challenge, using JwtTokenEvents. It also registers a
 * Negotiate scheme with default options, and adds authorization.
 */
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Jwt;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Authentication.Negotiate;
using Microsoft.IdentityModel.Tokens;

namespace Welletec.Polynom.Web.Server.Configure
{
	/// <summary>
	/// Конфигурация jwt аутентификации
	/// </summary>
	public static class ConfigureJwtAuthenticationExtensions
	{
		public static TokenValidationParameters CreateValidationParameters(AuthenticationConf conf, string ssoPublicKey = null)
		{
            // A zero ClockSkew means a token is rejected as soon as its exp time passes, with no
            // grace period.
            var result = new TokenValidationParameters
            {
                ClockSkew = TimeSpan.Zero,
                ValidateIssuer = true,
                ValidateAudience = true,
                ValidateLifetime = true,
                ValidateIssuerSigningKey = true,
				ValidIssuer = "Welletec",
                ValidAudience = "Welletec"
            };
            if (string.IsNullOrEmpty(ssoPublicKey))
			{
                result.IssuerSigningKey = JwtTokenOptions.GetPublicSecurityKey(conf);
            }
            else
			{
                // A token signed with either the SSO key or the local key validates. In this
                // branch IssuerSigningKey stays unset.
                result.IssuerSigningKeys = new SecurityKey[] { JwtTokenOptions.ReadRsaKey(ssoPublicKey), JwtTokenOptions.GetPublicSecurityKey(conf) };
            }
            return result;
        }
    
        public static void ConfigureAuthentication(this IServiceCollection services, IConfiguration configuration, ILogger logger)
		{
            var authenticationConf = configuration.GetAuthenticationConf();
            var sso = configuration.GetSsoConf();
            // The parameters are built once at startup, so changes to the key settings need a
            // restart.
            var validationParameters = CreateValidationParameters(authenticationConf, sso.PublicKey);

            services.AddAuthentication(options =>
            {
                // Because both defaults are Bearer, Negotiate is used only where that scheme is
                // named explicitly.
                options.DefaultAuthenticateScheme = "Bearer";
                options.DefaultChallengeScheme = "Bearer";
            })
            .AddNegotiate("Negotiate", _ =>
            {
            })
            .AddJwtBearer("Bearer", options =>
            {
                options.TokenValidationParameters = validationParameters;
                options.Events = new JwtTokenEvents();
            });

            services.AddAuthorization();
		}
	}
}
