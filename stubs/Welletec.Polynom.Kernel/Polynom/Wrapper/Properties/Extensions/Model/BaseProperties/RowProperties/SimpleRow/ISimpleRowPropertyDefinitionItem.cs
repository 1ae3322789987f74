// Stand-in for the catalogue engine: ISimpleRowPropertyDefinitionItem, the simple row property definition item contract of the property model (BaseProperties.RowProperties.SimpleRow). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow
{
    public interface ISimpleRowPropertyDefinitionItem
    {
    }
}
