/*
 * Abstract base for API controllers that sets the versioned route api/v{version}/[controller] and
 * ApiController behavior, and keeps the injected service provider.
 */
using Microsoft.AspNetCore.Mvc;
using System;

namespace Welletec.Polynom.Web.Api.Plugins.AspNetCore;

[Route("api/v{version:apiVersion}/[controller]")]
[ApiController]
public abstract class WebApiControllerBaseCore : ControllerBase
{
    public IServiceProvider Services { get; }

    protected WebApiControllerBaseCore(IServiceProvider services)
    {
        Services = services;
    }
}
