/*
 * Checks a document-group creation request. ParentGroup must be set, and it must not equal
 * IdentifiableObject.DefaultObject.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Document;

public class CreateDocumentGroupRequestValidator : AbstractValidator<CreateDocumentGroupRequest>
{
    public CreateDocumentGroupRequestValidator()
    {
        // NotEmpty only catches null here, so the DefaultObject comparison is a separate check.
        this.RuleFor(x => x.ParentGroup)
            .NotEmpty()
                .NotEqual(IdentifiableObject.DefaultObject);
        
        this.RuleFor(x => x.Name);
    }
}
