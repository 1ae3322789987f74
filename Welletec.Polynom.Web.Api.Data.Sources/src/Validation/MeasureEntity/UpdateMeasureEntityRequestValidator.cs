/*
 * Validates measure-entity update requests and rejects any request whose ObjectId is empty.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureEntity;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.MeasureEntity;

public class UpdateMeasureEntityRequestValidator : AbstractValidator<IUpdateMeasureEntityRequest>
{
    public UpdateMeasureEntityRequestValidator()
    {
        // Besides null and blank strings, NotEmpty also rejects the default value of the
        // property's type.
        RuleFor(x => x.ObjectId).NotEmpty();
        RuleFor(x => x.Name);
        RuleFor(x => x.Code);
        RuleFor(x => x.BasicUnit);
    }
}
