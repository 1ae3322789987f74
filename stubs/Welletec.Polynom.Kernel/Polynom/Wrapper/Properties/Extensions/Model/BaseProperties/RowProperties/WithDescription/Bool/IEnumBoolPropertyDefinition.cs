// Stand-in for the catalogue engine: IEnumBoolPropertyDefinition, the enum bool property definition contract of the property model (BaseProperties.RowProperties.WithDescription.Bool). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool
{
    public interface IEnumBoolPropertyDefinition : IEnumWithDescriptionPropertyDefinition, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        string Name { get; }

        IModelCollection<IEnumBoolItem> Items { get; }

        bool Contains(bool arg0);

        bool Contains(bool arg0, string description);

        IEnumBoolItem AddItem(bool newValue, string newDescription);
    }
}
