using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.LinkInstance;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.LinkInstance;

/// <summary>
/// Валидатор запроса на получение элементов для связывания по связыванию
/// </summary>
public class LinkElementsRequestValidator : AbstractValidator<ILinkElementsRequest>
{
    /// <inheritdoc />
    public LinkElementsRequestValidator()
    {
        // Значение не пустое
        RuleFor(x => x.LinkDefinitionEnd).NotEmpty();

        // Значение не пустое
        RuleFor(x => x.Element).NotEmpty();

        // Значение не пустое
        RuleFor(x => x.ElementToLinks).NotNull();

        // Значение не пустое
        RuleForEach(x => x.ElementToLinks).NotEmpty();
    }
}
