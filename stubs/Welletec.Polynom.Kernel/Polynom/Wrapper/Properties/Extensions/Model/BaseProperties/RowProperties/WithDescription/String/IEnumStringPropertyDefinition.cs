// Stand-in for the catalogue engine: IEnumStringPropertyDefinition, the enum string property definition contract of the property model (BaseProperties.RowProperties.WithDescription.String). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String
{
    public interface IEnumStringPropertyDefinition : IEnumWithDescriptionPropertyDefinition, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        string Name { get; }

        IModelCollection<IEnumStringItem> Items { get; }

        bool Contains(string arg0);

        bool Contains(string arg0, string description);

        IEnumStringItem AddItem(string newValue, string newDescription);
    }
}
