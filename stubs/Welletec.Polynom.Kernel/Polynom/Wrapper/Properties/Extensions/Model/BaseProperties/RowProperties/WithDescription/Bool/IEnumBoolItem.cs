// Stand-in for the catalogue engine: IEnumBoolItem, the enum bool item contract of the property model (BaseProperties.RowProperties.WithDescription.Bool). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool
{
    public interface IEnumBoolItem : IEnumWithDescriptionItem, IModelObject, IDeleteable, Welletec.Polynom.Common.Values.EnumWithDescription.Bool.IEnumBoolItem
    {
        bool Value { get; set; }

        string Description { get; }

        IPropertyDefinition PropertyDefinition { get; }
    }
}
