// Stand-in for the catalogue engine: IEnumStringPropertyDefinition, the enum string property definition contract of the property model (BaseProperties.RowProperties.WithDescription.String). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String
{
    public interface IEnumStringPropertyDefinition : IEnumWithDescriptionPropertyDefinition, IModelObject, IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        string Name { get; }

        IModelCollection<IEnumStringItem> Items { get; }

        bool Contains(string value);

        bool Contains(string value, string description);

        IEnumStringItem AddItem(string newValue, string newDescription);
    }
}
