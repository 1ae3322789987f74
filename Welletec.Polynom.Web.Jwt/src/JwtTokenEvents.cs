using Microsoft.AspNetCore.Authentication.JwtBearer;

namespace Welletec.Polynom.Web.Jwt;

/// <summary>
/// Lets the events hub take the access token from the query string, since a browser cannot set
/// headers on a WebSocket connection.
/// </summary>
public class JwtTokenEvents : JwtBearerEvents
{
    private const string HubPath = "/polynom-hub";

    public override Task MessageReceived(MessageReceivedContext context)
    {
        var accessToken = context.Request.Query["access_token"].ToString();
        if (!string.IsNullOrEmpty(accessToken) && context.Request.Path.StartsWithSegments(HubPath))
        {
            context.Token = accessToken;
        }

        return base.MessageReceived(context);
    }
}
