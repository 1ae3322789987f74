/*
 * Applies to document creation the same rules as the group validator: the parent group must be
 * present and must not be the default object, and the name must not be empty.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Document;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Document
{
    /// <summary>
    /// Проверка запроса на создание документа
    /// </summary>
    public class CreateDocumentRequestValidator : AbstractValidator<ICreateDocumentRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="CreateDocumentRequestValidator"/>
        /// </summary>
        public CreateDocumentRequestValidator()
        {
            RuleFor(x => x.ParentGroup)
                .NotEmpty().NotEqual(IdentifiableObject.DefaultObject);

            // If the name is a string, null, empty and whitespace-only values all fail.
            RuleFor(x => x.Name)
                .NotEmpty();
        }
    }
}
