/*
 * Checks an unlink request with the same rules as the link validator but declares them in a
 * different order, so owner errors are listed before the error for a null document list.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.DocumentOwner;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.DocumentOwner
{
    /// <summary>
    /// Проверка запроса на отвязку документа
    /// </summary>
    public class UnlinkDocumentsRequestValidator : AbstractValidator<IUnlinkDocumentsRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="UnlinkDocumentsRequestValidator"/>
        /// </summary>
        public UnlinkDocumentsRequestValidator()
        {
            RuleFor(x => x.DocumentOwnerObject)
                .NotEmpty();

            RuleFor(x => x.DocumentOwnerObject.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.DocumentOwnerObject != null);

            // Without the When guard, reading TypeId through a null owner would throw instead of
            // yielding a validation error.
            RuleFor(x => x.DocumentOwnerObject.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.DocumentOwnerObject != null);

            RuleFor(x => x.DocumentObjects)
                .NotNull();
        }
    }
}
