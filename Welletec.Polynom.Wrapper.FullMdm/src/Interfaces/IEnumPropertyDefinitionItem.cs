/*
 * Declares a plain enum definition item that extends the simple-row item contract and exposes its
 * underlying wrapper item.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumPropertyDefinitionItem: ISimpleRowPropertyDefinitionItem
	{
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem WrapperEnumPropertyDefinitionItem { get; }
	}
}
