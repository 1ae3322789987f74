using System.Collections.Generic;
using Welletec.Polynom.ToolAssembly.Interfaces.Requests;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;

namespace Welletec.Polynom.ToolAssembly.Models.Requests;

/// <inheritdoc cref="IGetCompabilityObjectsRequest" />
public class GetCompabilityObjectsRequest : WebApiRequest, IGetCompabilityObjectsRequest
{
    /// <inheritdoc />
    public List<ISearchProperty> SearchProperties { get; set; }

    /// <inheritdoc />
    public IAblePropertyValues Values { get; set; }

    /// <inheritdoc />
    public ICompoundObjectIdentifier LinkDefinitionEnd { get; set; }

    /// <inheritdoc />
    public IntersectionType IntersectionType { get; set; }
}
