// Stand-in for the catalogue engine: IEnumPropertyDefinition, the enum property definition contract of the property model (BaseProperties.RowProperties.SimpleRow.Enum). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum
{
    public interface IEnumPropertyDefinition : ISimpleRowPropertyDefinition, IModelObject, IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        IModelCollection<IEnumPropertyDefinitionItem> Items { get; }

        object AddItem(string item);
    }
}
