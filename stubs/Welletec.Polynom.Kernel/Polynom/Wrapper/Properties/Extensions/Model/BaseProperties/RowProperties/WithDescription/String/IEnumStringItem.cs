// Stand-in for the catalogue engine: IEnumStringItem, the enum string item contract of the property model (BaseProperties.RowProperties.WithDescription.String). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String
{
    public interface IEnumStringItem
    {
    }
}
