/*
 * Declares a row of an element factory table. The row owns property values, carries a settable
 * Guid attribute and core properties, and refers as roles to one 2D and one 3D viewpoint factory
 * table, each made by its own Create method.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IElementFactoryTableRow : IPropertyOwner, IPropertyValueOwner, IDeleteableApiObject, IAbsoluteCodeableApiObject, ILinkable, ILocateableApiObject
    {
        [MetaMemberType(MemberTypes.Role)]
        IElementFactoryTable ElementFactoryTable { get; }
        [MetaMemberType(MemberTypes.Role)]
        IViewpoint2dFactoryTable Viewpoint2dFactoryTable { get; }
        [MetaMemberType(MemberTypes.Role)]
        IViewpoint3dFactoryTable Viewpoint3dFactoryTable { get; }
        [MetaMemberType(MemberTypes.Attribute)]
        Guid Guid { get; set; }
        IModelCollection<IProperty> CoreProperties { get; }
        Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow WrapperElementFactoryTableRow { get; }

        IViewpoint2dFactoryTable CreateViewpoint2dFactoryTable();
        IViewpoint3dFactoryTable CreateViewpoint3dFactoryTable();
    }
}
