// Stand-in for the catalogue engine: ITableColumnDefinition, the table column definition contract of the property model (Ownership.Table). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface ITableColumnDefinition : IAbleToHaveId, IModelObject
    {
        IPropertyQualifier PropertyQualifier { get; }

        IMeasureUnit MeasureUnit { get; set; }

        int Width { get; set; }
    }
}
