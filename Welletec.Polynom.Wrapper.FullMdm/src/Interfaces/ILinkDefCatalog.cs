// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
    using System;

    /// <summary>
    /// Catalog of link definitions. It creates link definition groups and exposes the underlying
    /// catalog object it stands for.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ILinkDefCatalog : IBaseCatalog
    {
        /// <summary>
        /// The id is optional and the storage type defaults to Persistent, so only a name is
        /// required.
        /// </summary>
        ILinkDefGroup CreateLinkDefGroup(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);

        /// <summary>
        /// Fully qualified to avoid the clash with this interface's name.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefCatalog WrapperLinkDefCatalog { get; }
    }
}
