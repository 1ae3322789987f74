/*
 * Uses FluentValidation to require a positive element id, a positive object id and a defined type.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;


namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    /// <summary>
    /// Валидация параметров запроса узлов области видимости.
    /// </summary>
    public class LinkScopesNodeRequestValidator : AbstractValidator<ILinkScopesNodeRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="LinkScopesNodeRequestValidator"/>.
        /// </summary>
        public LinkScopesNodeRequestValidator()
        {
            // NotEmpty rejects the default 0 and GreaterThan(0) also rejects negatives, so 12
            // passes while 0 or -1 fails; ObjectId below follows the same rule.
            RuleFor(x => x.ElementId)
                .NotEmpty()
                .GreaterThan(0);

            RuleFor(x => x.ObjectId)
                .NotEmpty()
                .GreaterThan(0);

            RuleFor(x => x.TypeId)
                .NotNull()
                .IsInEnum();
        }
    }
}
