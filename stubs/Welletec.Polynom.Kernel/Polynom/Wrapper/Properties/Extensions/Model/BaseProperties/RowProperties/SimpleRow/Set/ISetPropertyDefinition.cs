// Stand-in for the catalogue engine: ISetPropertyDefinition, the set property definition contract of the property model (BaseProperties.RowProperties.SimpleRow.Set). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set
{
    public interface ISetPropertyDefinition : ISimpleRowPropertyDefinition, IModelObject, IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        IModelCollection<ISetPropertyDefinitionItem> Items { get; }

        object AddItem(string item);
    }
}
