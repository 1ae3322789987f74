// Stand-in for the catalogue engine: IEnumDoublePropertyDefinition, the enum double property definition contract of the property model (BaseProperties.RowProperties.WithDescription.Double). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double
{
    public interface IEnumDoublePropertyDefinition : IEnumWithDescriptionPropertyDefinition, IModelObject, IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        string Name { get; }

        IModelCollection<IEnumDoubleItem> Items { get; }

        bool Contains(double number);

        bool Contains(double number, string description);

        IEnumDoubleItem AddItem(double newValue, string newDescription);
    }
}
