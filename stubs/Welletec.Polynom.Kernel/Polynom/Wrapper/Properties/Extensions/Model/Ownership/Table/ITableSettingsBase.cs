// Stand-in for the catalogue engine: ITableSettingsBase, the table settings base contract of the property model (Ownership.Table). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface ITableSettingsBase
    {
    }
}
