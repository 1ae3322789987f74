using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of standard designation template object.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StandardsizeDesignationTemplate))]
public interface IStandardsizeDesignationTemplate
{
    /// <summary>
    /// List of settings for which properties to add to the standard designation.
    /// </summary>
    List<IStandardsizeTemplateProperties> Properties { get; set; }
}
