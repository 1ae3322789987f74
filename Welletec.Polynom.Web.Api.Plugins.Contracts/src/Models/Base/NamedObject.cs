/*
 * Identifiable model adding a name that starts empty; equality and hashing still use only the
 * inherited ids.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class NamedObject : IdentifiableObject, INamedObject
    {
        public string Name { get; set; } = string.Empty;
	}
}
