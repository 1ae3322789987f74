// Stand-in for the catalogue engine: ISimpleRowPropertyDefinition, the simple row property definition contract of the property model (BaseProperties.RowProperties.SimpleRow). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow
{
    public interface ISimpleRowPropertyDefinition : IRowPropertyDefinition, IModelObject, IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        string Name { get; }

        IRowPropertyDefinitionItem AddItem(string item);

        IModelCollection<ISimpleRowPropertyDefinitionItem> Items { get; }

        bool Contains(string value);
    }
}
