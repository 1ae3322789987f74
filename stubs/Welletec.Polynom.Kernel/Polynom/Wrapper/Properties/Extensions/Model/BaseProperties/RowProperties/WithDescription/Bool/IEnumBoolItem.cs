// Stand-in for the catalogue engine: IEnumBoolItem, the enum bool item contract of the property model (BaseProperties.RowProperties.WithDescription.Bool). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool
{
    public interface IEnumBoolItem
    {
    }
}
