/*
 * Checks a get-by-id measure entity request: the object id must be positive, the type must be
 * defined, and a storage id must pass the guid check only if one is present.
 */
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureEntity;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.MeasureEntity;
public class ByIdMeasureEntityRequestValidator : AbstractValidator<IGetByIdMeasureEntityRequest>
{
    public ByIdMeasureEntityRequestValidator()
    {
        RuleFor(x => x.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.TypeId)
            .NotNull()
            .IsInEnum();

        // A null StorageId skips the guid check entirely.
        When(x => x.StorageId != null, () =>
        {
            RuleFor(x => x.StorageId)
                .Must(x => x.TryParseValidGuid());
        });
    }
}
