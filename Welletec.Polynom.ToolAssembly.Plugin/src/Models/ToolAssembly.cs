using System.Collections.Generic;
using Welletec.Polynom.ToolAssembly.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.ToolAssembly.Models;

/// <inheritdoc cref="IToolAssembly" />
public class ToolAssembly : NamedObject, IToolAssembly
{
    /// <inheritdoc />
    public List<INamedObject> CompositionObjects { get; set; } = new List<INamedObject>();
}
