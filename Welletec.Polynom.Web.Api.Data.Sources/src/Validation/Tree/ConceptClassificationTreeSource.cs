/*
 * Declares the FluentValidation rules for a concept classification tree request. Options and
 * FilterOptions must be set and must be values their enum types define. Callers run the validator
 * on a request and read any failures from the result.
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
    public class ConceptClassificationTreeRequestValidator : AbstractValidator<IConceptClassificationTreeRequest>
    {
        public ConceptClassificationTreeRequestValidator()
        {
            RuleFor(x => x.Options).NotNull().IsInEnum();
            // FilterString, PageNumber and PageSize are named as rules with no validators chained,
            // so they never add a failure and any value passes.
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
