// Stand-in for the catalogue engine: IEnumDoubleItem, the enum double item contract of the property model (BaseProperties.RowProperties.WithDescription.Double). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double
{
    public interface IEnumDoubleItem : IEnumWithDescriptionItem, IModelObject, IDeleteable, Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleItem
    {
        double Value { get; set; }

        string Description { get; }

        IPropertyDefinition PropertyDefinition { get; }

    }
}
