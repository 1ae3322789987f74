// Stand-in for the catalogue engine: IViewpointFactoryTableRow, the viewpoint factory table row contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IViewpointFactoryTableRow : ICodeableApiObject, IPropertyOwner, IModelObject, IAbsoluteCodeableApiObject, IDeleteable
    {
        IViewpointFactoryTable ViewpointFactoryTable { get; }
    }
}
