/*
 * Validates a request for the children of one node in the concept property source tree. NodeObject
 * identifies the node: its ObjectId must be positive and its TypeId must be a defined enum value.
 * Options and FilterOptions are checked as in the top-level tree request, and the filter text and
 * paging fields carry no checks.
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
    public class ConceptPropertySourceTreeNodeChildrenRequestValidator : AbstractValidator<IConceptPropertySourceTreeNodeChildrenRequest>
    {
        public ConceptPropertySourceTreeNodeChildrenRequestValidator()
        {
            // NotEmpty fails on a null NodeObject; the nested rules below run only when it is
            // present.
            RuleFor(x => x.NodeObject).NotEmpty();
            // NotEmpty rejects 0 and GreaterThan(0) also rejects negatives, so -5 fails only the
            // second check and 0 fails both. The When condition covers both validators in the
            // chain.
            RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.NodeObject != null);
            RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum().When(x => x.NodeObject != null);
            RuleFor(x => x.Options).NotNull().IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
            // No validators are chained to the paging rules, so zero or negative values pass here.
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
