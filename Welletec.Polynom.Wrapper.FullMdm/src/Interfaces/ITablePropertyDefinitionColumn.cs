/*
 * Declares a column of a table property definition. It links back to its owning definition and to
 * the wrapper column it hides, and carries an IsUniqueInTable flag.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITablePropertyDefinitionColumn : IContractPropertySource
    {
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsUniqueInTable { get; set; }

        [MetaMemberType(Attributes.MemberTypes.Role)]
        ITablePropertyDefinition TablePropertyDefinition { get; }

        new Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinitionColumn WrapperTablePropertyDefinitionColumn { get; }

        /// <summary>
        /// The flag can also be changed as an IAsyncOperation, alongside the synchronous setter of
        /// IsUniqueInTable.
        /// </summary>
        IAsyncOperation SetIsUniqueInTableAsync();

        IAsyncOperation ResetIsUniqueInTableAsync();
    }
}
