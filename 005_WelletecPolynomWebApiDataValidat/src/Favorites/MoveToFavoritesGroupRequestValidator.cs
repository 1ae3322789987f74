using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Favorites;

public class MoveToFavoritesGroupRequestValidator : AbstractValidator<MoveToRequest>
{
    public MoveToFavoritesGroupRequestValidator()
    {
        RuleFor(x => x.Item).NotEmpty();
        // Item is checked before its members, so a null Item fails here too; ObjectId must be
        // positive.
        RuleFor(x => x.Item.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Item.TypeId).NotNull().IsInEnum();
        
        RuleFor(x => x.Owner).NotEmpty();
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
        // Owner follows the same rules as Item: present, positive ObjectId, defined TypeId value.
        RuleFor(x => x.Owner!.TypeId).NotNull().IsInEnum();
    }
}
