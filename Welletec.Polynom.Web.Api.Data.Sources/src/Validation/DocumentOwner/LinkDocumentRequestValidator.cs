/*
 * Checks a request that links documents to an owner: the document list must not be null, and the
 * owner must be present with a positive object id and a type id inside its enum.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.DocumentOwner;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.DocumentOwner
{
    /// <summary>
    /// Проверка запроса на привязку документа
    /// </summary>
    public class LinkDocumentRequestValidator : AbstractValidator<ILinkDocumentsRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="LinkDocumentRequestValidator"/>
        /// </summary>
        public LinkDocumentRequestValidator()
        {
            RuleFor(x => x.DocumentObjects)
                .NotNull();

            RuleFor(x => x.DocumentOwnerObject)
                .NotEmpty();

            // Zero fails both rules and a negative id fails only GreaterThan; When skips both
            // rules for a null owner.
            RuleFor(x => x.DocumentOwnerObject.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.DocumentOwnerObject != null);

            RuleFor(x => x.DocumentOwnerObject.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.DocumentOwnerObject != null);
        }
    }
}
