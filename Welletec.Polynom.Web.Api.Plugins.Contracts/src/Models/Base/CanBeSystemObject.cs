/*
 * Plain model with one flag that marks an object as a system object; the flag defaults to false.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class CanBeSystemObject : ICanBeSystemObject
    {
        public bool IsSystemObject { get; set; }
    }
}
