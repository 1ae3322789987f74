// Stand-in for the catalogue engine: IEnumIntPropertyDefinition, the enum int property definition contract of the property model (BaseProperties.RowProperties.WithDescription.Int). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int
{
    public interface IEnumIntPropertyDefinition : IEnumWithDescriptionPropertyDefinition, IModelObject, IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        string Name { get; }

        IModelCollection<IEnumIntItem> Items { get; }

        bool Contains(int number);

        bool Contains(int number, string description);

        IEnumIntItem AddItem(int newValue, string newDescription);
    }
}
