// Stand-in for the catalogue engine: IEnumBoolPropertyDefinition, the enum bool property definition contract of the property model (BaseProperties.RowProperties.WithDescription.Bool). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool
{
    public interface IEnumBoolPropertyDefinition : IEnumWithDescriptionPropertyDefinition, IModelObject, IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        string Name { get; }

        IModelCollection<IEnumBoolItem> Items { get; }

        bool Contains(bool flag);

        bool Contains(bool flag, string description);

        IEnumBoolItem AddItem(bool newValue, string newDescription);
    }
}
