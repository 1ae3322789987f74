/*
 * Requires the viewpoint's ParentGroup to be set and to differ from the shared default
 * identifiable object. Name is registered with no checks.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Viewpoint;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.ViewPoint
{
    /// <inheritdoc />
    public class CreateViewpointRequestValidator : AbstractValidator<ICreateViewpointRequest>
    {
        public CreateViewpointRequestValidator()
        {
            // NotEqual compares using IdentifiableObject's equality, so a non-null group that
            // equals DefaultObject is still rejected.
            RuleFor(x => x.ParentGroup)
                .NotEmpty()
                .NotEqual(Data.Models.Base.IdentifiableObject.DefaultObject);

            RuleFor(x => x.Name);
        }
    }
}
