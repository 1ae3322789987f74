using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;


namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    /// <summary>
    /// Валидация параметров запроса связанного объекта через связь.
    /// </summary>
    public class LinkedElementByLinkRequestValidator : AbstractValidator<ILinkedElementByLinkRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="LinkedElementByLinkRequestValidator"/>.
        /// </summary>
        public LinkedElementByLinkRequestValidator()
        {
            // The link identifier must be positive. NotEmpty alone would still accept negative
            // values.
            RuleFor(x => x.LinkId)
                .NotEmpty()
                .GreaterThan(0);

            // The object at the near end of the link follows the same positive-only rule.
            RuleFor(x => x.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
        }
    }
}
