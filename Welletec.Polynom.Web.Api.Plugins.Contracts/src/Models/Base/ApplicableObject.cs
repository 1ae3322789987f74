/*
 * Named, identifiable model with a string Id and an applicability that defaults to Allowed.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class ApplicableObject : NamedObject, IApplicableObject
    {
        /// <summary>
        /// A new instance is built on each read, so a caller that changes it does not affect other
        /// callers.
        /// </summary>
        public static IApplicableObject DefaultObject => new ApplicableObject();
        public string Id { get; set; } = string.Empty;
        public Applicability Applicability { get; set; } = Applicability.Allowed;
    }
}
