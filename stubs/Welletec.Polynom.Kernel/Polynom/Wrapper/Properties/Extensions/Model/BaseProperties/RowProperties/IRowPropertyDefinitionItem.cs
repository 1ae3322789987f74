// Stand-in for the catalogue engine: IRowPropertyDefinitionItem, the row property definition item contract of the property model (BaseProperties.RowProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties
{
    public interface IRowPropertyDefinitionItem : IDeleteable, IAbleToHaveId, IPublisher, IModelObject
    {
        string Value { get; }


        int Position { get; set; }
    }
}
