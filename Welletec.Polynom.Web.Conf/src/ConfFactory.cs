/*
 * Builds a configuration from the server JSON sources, using the environment development flag to
 * include the Development files.
 */
using System;
using Welletec.Polynom.Web.Env;
using Microsoft.Extensions.Configuration;

namespace Welletec.Polynom.Web.Conf;

public static class ConfFactory
{
    public static IConfiguration Create()=>
    new ConfigurationBuilder()
        .SetBasePath(AppContext.BaseDirectory)
        .AddServerConf(WebServerEnvironment.IsDevelopment)
        .Build();
}
