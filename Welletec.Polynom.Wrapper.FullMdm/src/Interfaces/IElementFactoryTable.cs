/*
 * Declares a table inside an element factory. It owns rows, core contract property sources and
 * core contracts, has an optional prefix, and can build a table asynchronously. Rows are created
 * through CreateElementFactoryTableRow, while core sources are added and removed as existing
 * objects.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IElementFactoryTable : IConceptAppointer, IDeleteableApiObject, IAbsoluteCodeableApiObject, IPropertyOwnerScope, IStructureItemWithTableSettings, IAbleToHaveName, IAbleToHaveId
    {
        /// <summary>
        /// This is a delegate rather than a collection, so the collection is produced only when the
        /// caller invokes it, and each invocation runs the delegate again.
        /// </summary>
        Func<IModelCollection<IModelObject>> WrapperItems { get; }

        [MetaMemberType(MemberTypes.Role)]
        IElementFactory ElementFactory { get; }
        IModelCollection<IElementFactoryTableRow> ElementFactoryTableRows { get; }
        IModelCollection<IContractPropertySource> CoreContractPropertySources { get; }
        IModelCollection<IContract> CoreContracts { get; }
        [MetaMemberType(MemberTypes.Attribute)]
        string? Prefix { get; set; }
        Properties.Extensions.Model.ElementFactories.IElementFactoryTable WrapperElementFactoryTable { get; }

        IElementFactoryTableRow CreateElementFactoryTableRow();
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddCoreContractPropertySource(IContractPropertySource cps);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void RemoveCoreContractPropertySource(IContractPropertySource cps);
        IAsyncOperation<ITable> CreateTableAsync();
    }
}
