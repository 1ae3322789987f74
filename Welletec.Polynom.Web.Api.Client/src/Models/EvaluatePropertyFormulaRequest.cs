using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
#nullable enable
    /// <summary>
    /// Запрос на расчет вычисляемого свойства.
    /// </summary>
    public class EvaluatePropertyFormulaRequest : WebApiRequest, IEvaluatePropertyFormulaRequest
    {
        /// <inheritdoc/>
        public IIdentifiableObject? ConceptPropertySource { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? Formula { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? PropertyOwner { get; set; }
    }
}
