/*
 * Validates the top-level element links tree request with the same rule set as the concept
 * classification and concept property source tree requests. The two enum options must be set and
 * defined, and the filter text and paging fields are left unchecked.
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
    public class ElementLinksRequestValidator : AbstractValidator<IElementLinksRequest>
    {
        public ElementLinksRequestValidator()
        {
            // Options and FilterOptions are the only fields here whose rules can fail. The three
            // rules that follow carry no validators.
            RuleFor(x => x.Options).NotNull().IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
