// Stand-in for the catalogue engine: ITablePropertyRow, the table property row contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyRow : IPropertyOwner, IDeleteable
    {
        ITablePropertyValue TablePropertyValue { get; }

        IPropertyOwner Owner { get; }

        ITablePropertyValue OwningValue { get; }

        int Position { get; set; }
    }
}
