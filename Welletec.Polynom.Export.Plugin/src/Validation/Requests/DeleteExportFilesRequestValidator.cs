/*
 * Rejects a DeleteExportFilesRequest whose ObjectIds collection is null or empty, or contains an
 * element that is null or equal to its type's default value, all with the same RequestCannotBeNull
 * message.
 */
using Welletec.Polynom.Export.Models.Request;
using Welletec.Polynom.Export.Resources;
using FluentValidation;

namespace Welletec.Polynom.Export.Validation.Requests;

/// <summary>
/// Proeprties Validator for DeleteExportFilesRequest object
/// </summary>
public class DeleteExportFilesRequestValidator : AbstractValidator<DeleteExportFilesRequest>
{
    public DeleteExportFilesRequestValidator()
    {
        RuleFor(x => x.ObjectIds)
           .NotNull().WithMessage(ExportErrorStrings.RequestCannotBeNull)
           .NotEmpty().WithMessage(ExportErrorStrings.RequestCannotBeNull);

        RuleForEach(x => x.ObjectIds)
           .NotNull().WithMessage(ExportErrorStrings.RequestCannotBeNull)
           .NotEmpty().WithMessage(ExportErrorStrings.RequestCannotBeNull);
    }
}
