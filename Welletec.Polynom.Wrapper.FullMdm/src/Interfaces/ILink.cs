// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
 
    /// <summary>
    /// Link from a source item through one end of a link definition to the items on the other side.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ILink : IPropertyOwnerScope, IAbleToHaveName
    {
        /// <summary>
        /// Оболочка объекта предметной модели для связывания
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        ILinkable SourceLinkedItem { get; }

        /// <summary>
        /// Описание конца данной связи
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        /// <summary>
        /// Множество оболочек объектов предметной модели, связанных с данным объектом посредством данной связи
        /// </summary>
        IModelCollection<ILinkable> LinkedItems { get; }

        /// <summary>
        /// Множество оболочек объектов связи, связанных с данным объектом посредством данной связи
        /// </summary>
        IModelCollection<ILinkInstance> LinkedInstances { get; }

        /// <summary>
        /// Storage-layer link wrapped by this contract.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILink WrapperLink { get; }

        /// <summary>
        /// Returns the link instance joining the source to the given linked item.
        /// </summary>
        ILinkInstance GetLinkInstance(ILinkable linkable);
    }
}
