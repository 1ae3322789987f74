/*
 * Defines two duplicate-handling validators. The join validator requires each collection in the
 * request to be non-null. The search validator requires an owner scope and a source element, and
 * each of them must have a positive object id and a type id that is a defined member of its enum.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Data
{
    /// <summary>
    /// Проверка запроса на слияние дубликатов
    /// </summary>
    public class DuplicatesJoinRequestValidator : AbstractValidator<IJoinDuplicatesRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="DuplicatesJoinRequestValidator"/>
        /// </summary>
        public DuplicatesJoinRequestValidator()
        {
            // Only null is rejected here, so empty collections pass.
            RuleFor(x => x.Documents)
                .NotNull();

            RuleFor(x => x.Elements)
                .NotNull();

            RuleFor(x => x.Links)
                .NotNull();

            RuleFor(x => x.Properties)
                .NotNull();

            RuleFor(x => x.Values)
                .NotNull();

            RuleFor(x => x.ViewPoints)
                .NotNull();
        }
    }

    /// <summary>
    /// Проверка запроса на поиск дубликатов
    /// </summary>
    public class DuplicatesSearchRequestValidator : AbstractValidator<IGetDuplicatesRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="DuplicatesSearchRequestValidator"/>
        /// </summary>
        public DuplicatesSearchRequestValidator()
        {
            RuleFor(x => x.OwnerScope)
                .NotEmpty();

            // The When guard covers both rules before it and skips them when the scope is null, so
            // ObjectId is never read through a null reference; the rule above reports a null scope
            // once.
            RuleFor(x => x.OwnerScope.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.OwnerScope != null);

            // IsInEnum fails any value that is not among the enum's defined members.
            RuleFor(x => x.OwnerScope.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.OwnerScope != null);

            RuleFor(x => x.SourceElement)
                .NotEmpty();

            RuleFor(x => x.SourceElement.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.SourceElement != null);

            RuleFor(x => x.SourceElement.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.SourceElement != null);
        }
    }
}
