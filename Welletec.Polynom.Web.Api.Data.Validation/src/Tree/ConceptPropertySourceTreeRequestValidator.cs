/*
 * Checks a concept property source tree request with FluentValidation, requiring Options and
 * FilterOptions to be defined enum values. The class also has its own Options, FilterString,
 * FilterOptions, PageNumber and PageSize properties, which the rules never read.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class ConceptPropertySourceTreeRequestValidator : AbstractValidator<ConceptPropertySourceTreeRequest>
{
	public ConceptPropertySourceTreeRequestValidator()
	{
		// IsInEnum rejects a number cast to the enum type that matches none of its members.
		RuleFor(x => x.Options).NotNull().IsInEnum();
		RuleFor(x => x.FilterString);
		RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}

	public ConceptPropertySourcesTreeOptions Options { get; set; }

	public string FilterString { get; set; } = "";

	public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.All;

	public int PageNumber { get; set; }

	public int PageSize { get; set; }
}
