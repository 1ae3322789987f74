/*
 * Rejects a request to create a document group when the parent group is missing or equals the
 * shared default object, or when the name is empty.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Document;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Document
{
    /// <summary>
    /// Проверка запроса на создание группы документов
    /// </summary>
    public class CreateDocumentGroupRequestValidator : AbstractValidator<ICreateDocumentGroupRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="CreateDocumentGroupRequestValidator"/>
        /// </summary>
        public CreateDocumentGroupRequestValidator()
        {
            // NotEqual compares by Equals, so a parent equal to the default object is refused even
            // though it is not null.
            RuleFor(x => x.ParentGroup)
                .NotEmpty().NotEqual(IdentifiableObject.DefaultObject);

            RuleFor(x => x.Name)
                .NotEmpty();
        }
    }
}
