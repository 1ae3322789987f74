/*
 * Checks a request for a node's children: the parent node reference must be set, with a positive
 * object id and a defined type id.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class ClassificationNodeChildrenRequestValidator: AbstractValidator<ClassificationNodeChildrenRequest>
    {
        #region .ctor
        public ClassificationNodeChildrenRequestValidator()
        {
            RuleFor(x=>x.ParentNodeObject).NotEmpty();
            // When skips the nested rules for a null parent, so reading ObjectId cannot throw; -3
            // fails only GreaterThan, while 0 also fails NotEmpty.
            RuleFor(x=>x.ParentNodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.ParentNodeObject != null);
            RuleFor(x=>x.ParentNodeObject.TypeId).NotNull().IsInEnum().When(x => x.ParentNodeObject != null);
            RuleFor(x=>x.PageNumber);
            RuleFor(x=>x.PageSize);

        }
        #endregion
    }
}
