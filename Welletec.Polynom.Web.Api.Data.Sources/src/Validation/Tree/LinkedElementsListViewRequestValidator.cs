using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;


namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    /// <summary>
    /// Валидация параметров запроса данных списка связанных объектов, удовлетворяющих условиям фильтрации.
    /// </summary>
    public class LinkedElementsListViewRequestValidator : AbstractValidator<ILinkedElementsListViewRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="LinkedElementsListViewRequestValidator"/>.
        /// </summary>
        public LinkedElementsListViewRequestValidator()
        {
            // The element identifier must be greater than zero. Zero fails both NotEmpty and
            // GreaterThan.
            RuleFor(x => x.ElementId)
                .NotEmpty()
                .GreaterThan(0);

            // Filter and paging values carry no rules, so any value, including null or zero,
            // passes.
            RuleFor(x => x.FilterString);

            RuleFor(x => x.PageNumber);

            RuleFor(x => x.PageSize);
        }
    }
}
