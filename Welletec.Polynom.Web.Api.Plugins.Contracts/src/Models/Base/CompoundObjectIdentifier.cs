/*
 * Pairs an optional absolute code with an identifiable object.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class CompoundObjectIdentifier : ICompoundObjectIdentifier
    {
        public string? AbsoluteCode { get; set; }
        /// <summary>
        /// The null-forgiving initializer leaves this null until a caller assigns it.
        /// </summary>
        public IIdentifiableObject Identifier { get; set; } = null!;
    }
}
