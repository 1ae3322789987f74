/*
 * Declares an element factory attached to a group. It owns factory tables, template viewpoint
 * table definitions and a set of location contract property sources. Tables and template
 * definitions are created through factory methods, while property sources are added and removed as
 * existing objects.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;
using Properties = Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IElementFactory : IDeleteableApiObject, ICodeableApiObject, IAbsoluteCodeableApiObject
    {
        [MetaMemberType(MemberTypes.Role)]
        IGroup Group { get; }
        IModelCollection<IElementFactoryTable> ElementFactoryTables { get; }
        IModelCollection<IViewpointTableDefinition> TemplateViewpointTableDefinitions { get; }
        IModelCollection<IContractPropertySource> LocationContractPropertySources { get; }
        Properties.Extensions.Model.ElementFactories.IElementFactory WrapperElementFactory { get; }

        IElementFactoryTable CreateElementFactoryTable(string nameTable);
        /// <summary>
        /// id defaults to null when omitted. The table factory above takes only a name.
        /// </summary>
        IViewpointTableDefinition CreateTemplateViewpointTableDefinition(Guid? id = null);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddLocationContractPropertySource(IContractPropertySource cps);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void RemoveLocationContractPropertySource(IContractPropertySource cps);
    }
}
