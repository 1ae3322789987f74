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
        // Item is checked before its members, so a null Item fails there and its member rules are
        // skipped; ObjectId must be positive.
        RuleFor(x => x.Item.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Item != null);
        RuleFor(x => x.Item.TypeId).NotNull().IsInEnum().When(x => x.Item != null);
        
        RuleFor(x => x.Owner).NotEmpty();
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Owner != null);
        // Owner follows the same rules as Item: present, positive ObjectId, defined TypeId value.
        RuleFor(x => x.Owner!.TypeId).NotNull().IsInEnum().When(x => x.Owner != null);
    }
}
