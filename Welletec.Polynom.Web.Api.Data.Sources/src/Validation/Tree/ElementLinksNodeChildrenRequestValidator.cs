/*
 * Validates a request for the children of a node reached through element links. As in the concept
 * property source children request, it requires a NodeObject with a positive ObjectId and a
 * defined TypeId, plus defined Options and FilterOptions values. It also requires a positive
 * LinkDefinitionEndId, which is read from the request itself rather than from NodeObject.
 */
using Welletec.Polynom.Api.Metadata;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using Welletec.Polynom.Web.Api.Data.Interfaces.Responses.Tree;
using Welletec.Polynom.Web.Interfaces;
using Welletec.Polynom.Web.Interfaces.Interfaces.Data;
using Welletec.Common.Web;
using FluentValidation;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Nodes;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Responses;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Responses.Tree;
using Welletec.Polynom.Web.Api.Data.Interfaces.Responses;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    public class ElementLinksNodeChildrenRequestValidator : AbstractValidator<IElementLinksNodeChildrenRequest>
    {
        public ElementLinksNodeChildrenRequestValidator()
        {
            // A null NodeObject fails NotEmpty, and the rules that read its members run only
            // when it is present.
            RuleFor(x => x.NodeObject).NotEmpty();
            RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.NodeObject != null);
            RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum().When(x => x.NodeObject != null);
            // Unlike the NodeObject member rules, this check has no condition. A
            // LinkDefinitionEndId of 0 fails both NotEmpty and GreaterThan(0), even when
            // NodeObject is null.
            RuleFor(x => x.LinkDefinitionEndId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.Options).NotNull().IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
            // PageNumber and PageSize have no validators attached, so any value passes.
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
