// Stand-in for the catalogue engine: IEnumIntPropertyDefinition, the enum int property definition contract of the property model (BaseProperties.RowProperties.WithDescription.Int). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int
{
    public interface IEnumIntPropertyDefinition : IEnumWithDescriptionPropertyDefinition, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        string Name { get; }

        IModelCollection<IEnumIntItem> Items { get; }

        bool Contains(int arg0);

        bool Contains(int arg0, string description);

        IEnumIntItem AddItem(int newValue, string newDescription);
    }
}
