/*
 * Validates adding a file to a document: the document must be set and differ from
 * IdentifiableObject.DefaultObject, and both dates must be set.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.File;

/// <summary>
/// Валидатор запроса на добавления файла в документ
/// </summary>
public class AddToDocumentRequestValidator : AbstractValidator<AddToDocumentRequest>
{
    /// <inheritdoc/>
    public AddToDocumentRequestValidator()
    {
        RuleFor(x => x.Document)
              .NotEmpty()
              .NotEqual(IdentifiableObject.DefaultObject);
        RuleFor(x => x.FileName);
        RuleFor(x => x.TemporaryFileName);
        // NotEmpty rejects null and the type's default value, so an unset date fails.
        RuleFor(x => x.CreationDate).NotEmpty();
        RuleFor(x => x.ModificationDate).NotEmpty();
    }
}
