// Stand-in for the catalogue engine: ISetPropertyValue, the set property value contract of the property model (BaseProperties.RowProperties.SimpleRow.Set). Not the real engine.
using Welletec.Polynom.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set
{
    public interface ISetPropertyValue : IPropertyValue, IModelObject
    {
        IList<string> Values { get; }

        byte[] ToBytes();

        IList<EnumItem> SetItems { get; }
    }
}
