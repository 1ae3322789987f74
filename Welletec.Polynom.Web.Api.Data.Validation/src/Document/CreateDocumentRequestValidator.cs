/*
 * Checks a document creation request. ParentGroup must be non-null and must differ from
 * IdentifiableObject.DefaultObject.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Document;

public class CreateDocumentRequestValidator : AbstractValidator<CreateDocumentRequest>
{
    public CreateDocumentRequestValidator()
    {
        // NotEqual rejects the shared DefaultObject, which passes the null check.
        this.RuleFor(x => x.ParentGroup)
            .NotEmpty()
                .NotEqual(IdentifiableObject.DefaultObject);
        
        this.RuleFor(x => x.Name);
    }
}
