// Stand-in for the catalogue engine: ITableColumnDefinition, the table column definition contract of the property model (Ownership.Table). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface ITableColumnDefinition
    {
    }
}
