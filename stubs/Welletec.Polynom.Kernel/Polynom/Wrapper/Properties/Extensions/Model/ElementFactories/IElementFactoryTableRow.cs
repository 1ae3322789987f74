// Stand-in for the catalogue engine: IElementFactoryTableRow, the element factory table row contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IElementFactoryTableRow : IAbsoluteCodeableApiObject, ILinkable, ILocateableApiObject, IPropertyOwner, IPropertyValueOwner, IModelObject, IDeleteable
    {
        IElementFactoryTable ElementFactoryTable { get; }

        IViewpointFactoryTable CreateViewpoint2dFactoryTable();

        IViewpointFactoryTable CreateViewpoint3dFactoryTable();

        IViewpoint2dFactoryTable Viewpoint2dFactoryTable { get; }

        IViewpoint3dFactoryTable Viewpoint3dFactoryTable { get; }

        IModelCollection<IProperty> CoreProperties { get; }

        Guid Guid { get; set; }

        string GetDefaultLocation();

        IModelCollection<ILink> Links { get; }

        ILink GetLink(ILinkDefinitionEnd linkDefinitionEnd);
    }
}
