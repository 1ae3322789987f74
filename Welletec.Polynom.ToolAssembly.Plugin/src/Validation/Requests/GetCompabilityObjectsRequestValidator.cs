using Welletec.Polynom.ToolAssembly.Models.Requests;
using FluentValidation;

namespace Welletec.Polynom.ToolAssembly.Validation.Requests;

/// <summary>
/// Представляет класс для валидации модели запроса на получение объектов под заданные значения свойств.
/// </summary>
public class GetCompabilityObjectsRequestValidator : AbstractValidator<GetCompabilityObjectsRequest>
{
    /// <summary>
    /// Инициализирует новый объект <see cref="GetCompabilityObjectsRequestValidator"/>.
    /// </summary>
    public GetCompabilityObjectsRequestValidator()
    {
        // Only null is rejected; an empty value passes. The three rules run independently, so a
        // request missing all three fields reports three errors.
        RuleFor(x => x.SearchProperties)
            .NotNull()
            .WithMessage("Поисковые свойства не могут быть null.");

        RuleFor(x => x.Values)
            .NotNull()
            .WithMessage("Значения не могут быть null.");

        RuleFor(x => x.LinkDefinitionEnd)
            .NotNull()
            .WithMessage("Конец определения связи не может быть null.");
    }
}
