// Stand-in for the catalogue engine: IEnumDoublePropertyDefinition, the enum double property definition contract of the property model (BaseProperties.RowProperties.WithDescription.Double). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double
{
    public interface IEnumDoublePropertyDefinition : IEnumWithDescriptionPropertyDefinition, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        string Name { get; }

        IModelCollection<IEnumDoubleItem> Items { get; }

        bool Contains(double arg0);

        bool Contains(double arg0, string description);

        IEnumDoubleItem AddItem(double newValue, string newDescription);
    }
}
