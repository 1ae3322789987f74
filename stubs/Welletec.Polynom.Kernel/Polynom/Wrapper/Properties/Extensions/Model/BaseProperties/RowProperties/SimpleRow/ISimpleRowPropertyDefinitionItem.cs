// Stand-in for the catalogue engine: ISimpleRowPropertyDefinitionItem, the simple row property definition item contract of the property model (BaseProperties.RowProperties.SimpleRow). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow
{
    public interface ISimpleRowPropertyDefinitionItem : IRowPropertyDefinitionItem, IModelObject, IDeleteable
    {
        string Value { get; set; }

        ISimpleRowPropertyDefinition PropertyDefinition { get; }
    }
}
