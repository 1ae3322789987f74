// Stand-in for the catalogue engine: IEnumStringItem, the enum string item contract of the property model (BaseProperties.RowProperties.WithDescription.String). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String
{
    public interface IEnumStringItem : IEnumWithDescriptionItem, IModelObject, IDeleteable, Welletec.Polynom.Common.Values.EnumWithDescription.String.IEnumStringItem
    {
        string Value { get; set; }

        string Description { get; }

        IPropertyDefinition PropertyDefinition { get; }

    }
}
