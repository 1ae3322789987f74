// Stand-in for the catalogue engine: IRowPropertyDefinition, the row property definition contract of the property model (BaseProperties.RowProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties
{
    public interface IRowPropertyDefinition : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription, IPropertyDefinition
    {
        IModelCollection<IRowPropertyDefinitionItem> Items { get; }
    }
}
