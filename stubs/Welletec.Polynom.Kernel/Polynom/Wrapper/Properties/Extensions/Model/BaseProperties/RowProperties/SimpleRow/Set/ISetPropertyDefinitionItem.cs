// Stand-in for the catalogue engine: ISetPropertyDefinitionItem, the set property definition item contract of the property model (BaseProperties.RowProperties.SimpleRow.Set). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set
{
    public interface ISetPropertyDefinitionItem : ISimpleRowPropertyDefinitionItem, IModelObject
    {
    }
}
