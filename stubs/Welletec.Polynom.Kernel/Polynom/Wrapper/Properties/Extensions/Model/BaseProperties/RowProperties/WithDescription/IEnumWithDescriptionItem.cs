// Stand-in for the catalogue engine: IEnumWithDescriptionItem, the enum with description item contract of the property model (BaseProperties.RowProperties.WithDescription). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription
{
    public interface IEnumWithDescriptionItem : IRowPropertyDefinitionItem, IModelObject, IDeleteable
    {
        string Description { get; set; }
    }
}
