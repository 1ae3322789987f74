/*
 * Validates the top-level concept property source tree request. Options and FilterOptions must be
 * set and must be defined enum values, while FilterString, PageNumber and PageSize have no
 * validators. The class also carries its own Options, filter and paging properties next to the
 * rules.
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
    public class ConceptPropertySourceTreeRequestValidator : AbstractValidator<IConceptPropertySourceTreeRequest>
    {
        public ConceptPropertySourceTreeRequestValidator()
        {
            // IsInEnum rejects a number cast to the enum type that the type does not define.
            RuleFor(x => x.Options).NotNull().IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
            // With no validator chained, this rule never reports a failure, so a page number of 0
            // or -1 passes.
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }

        public ConceptPropertySourcesTreeOptions Options { get; set; }

        /// <summary>
        /// An unset instance starts with an empty filter and the All filter option.
        /// </summary>
        public string FilterString { get; set; } = "";

        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.All;

        public int PageNumber { get; set; }

        public int PageSize { get; set; }
    }
}
