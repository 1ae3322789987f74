/*
 * Adds no members; it is a named model tagged with IAbleToBeRecent.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class AbleToBeRecent : HaveName, IAbleToBeRecent
    {
    }
}
