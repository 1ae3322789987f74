/*
 * Response object holding a list of IToolAssembly items, exposed through
 * IGetCompabilityObjectsResponse.
 */
using System.Collections.Generic;
using Welletec.Polynom.ToolAssembly.Interfaces;
using Welletec.Polynom.ToolAssembly.Interfaces.Response;

namespace Welletec.Polynom.ToolAssembly.Models.Response;

public class GetCompabilityObjectsResponse : IGetCompabilityObjectsResponse
{
    /// <summary>
    /// Starts as an empty list, so an unset response yields zero items instead of null.
    /// </summary>
    public List<IToolAssembly> Items { get; set; } = new List<IToolAssembly>();
}
