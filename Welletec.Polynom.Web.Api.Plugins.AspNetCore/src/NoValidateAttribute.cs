using System;

namespace Welletec.Polynom.Web.Api.Plugins.AspNetCore;

/// <summary>
/// Marks an endpoint whose arguments <see cref="RequestValidationAttribute"/> leaves unchecked.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public class NoValidateAttribute : Attribute
{
}
