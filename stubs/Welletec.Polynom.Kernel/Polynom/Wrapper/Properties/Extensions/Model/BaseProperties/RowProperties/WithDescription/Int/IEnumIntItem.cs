// Stand-in for the catalogue engine: IEnumIntItem, the enum int item contract of the property model (BaseProperties.RowProperties.WithDescription.Int). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int
{
    public interface IEnumIntItem : IEnumWithDescriptionItem, IModelObject, IDeleteable, Welletec.Polynom.Common.Values.EnumWithDescription.Int.IEnumIntItem
    {
        int Value { get; set; }

        string Description { get; }

        IPropertyDefinition PropertyDefinition { get; }

    }
}
