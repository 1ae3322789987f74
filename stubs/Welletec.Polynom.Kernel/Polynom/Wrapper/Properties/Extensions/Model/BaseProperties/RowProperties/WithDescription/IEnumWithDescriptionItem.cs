// Stand-in for the catalogue engine: IEnumWithDescriptionItem, the enum with description item contract of the property model (BaseProperties.RowProperties.WithDescription). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription
{
    public interface IEnumWithDescriptionItem
    {
    }
}
