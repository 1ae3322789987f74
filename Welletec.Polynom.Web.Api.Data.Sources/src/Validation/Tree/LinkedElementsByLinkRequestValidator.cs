using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;


namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    /// <summary>
    /// Валидация параметров запроса связанных объектов через связь.
    /// </summary>
    public class LinkedElementsByLinkRequestValidator : AbstractValidator<ILinkedElementsByLinkRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="LinkedElementsByLinkRequestValidator"/>.
        /// </summary>
        public LinkedElementsByLinkRequestValidator()
        {
            // Only the link identifier is constrained. Filtering and paging values pass unchecked.
            RuleFor(x => x.LinkId)
                .NotEmpty()
                .GreaterThan(0);

            // This rule declares no check, so null or empty filters are accepted.
            RuleFor(x => x.FilterString);

            RuleFor(x => x.PageNumber);

            RuleFor(x => x.PageSize);
        }
    }
}
