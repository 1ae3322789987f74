// Stand-in for the catalogue engine: IRowPropertyDefinition, the row property definition contract of the property model (BaseProperties.RowProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties
{
    public interface IRowPropertyDefinition : IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription, IPropertyDefinition
    {
        IModelCollection<IRowPropertyDefinitionItem> Items { get; }
    }
}
