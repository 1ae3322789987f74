// Stand-in for the catalogue engine: IViewpoint, the viewpoint contract of the property model (Viewpoints). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpoint : ILocateableApiObject, IPropertyOwner, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        IViewpointGroup OwnerGroup { get; }

        string Name { get; set; }

        IContractRealization GetContractRealization(IContract contract);

        IClassificationItem LinkViewpointToClassificationItem(object WrapperElement);

        IClassificationItem UnlinkViewpointFromClassificationItem(object WrapperElement);

        string UniqueId { get; set; }
    }
}
