// Stand-in for the catalogue engine: IEnumWithDescriptionPropertyDefinition, the enum with description property definition contract of the property model (BaseProperties.RowProperties.WithDescription). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription
{
    public interface IEnumWithDescriptionPropertyDefinition : IRowPropertyDefinition, IModelObject, IBaseGroupMember, IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        bool Contains(object value);

        bool Contains(object value, string description);

        IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem> Items { get; }
    }
}
