// Stand-in for the catalogue engine: IEnumPropertyDefinitionItem, the enum property definition item contract of the property model (BaseProperties.RowProperties.SimpleRow.Enum). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum
{
    public interface IEnumPropertyDefinitionItem : ISimpleRowPropertyDefinitionItem, IModelObject
    {
    }
}
