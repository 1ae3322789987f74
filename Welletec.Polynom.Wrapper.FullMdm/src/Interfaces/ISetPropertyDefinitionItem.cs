using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Определения элемента из множества.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISetPropertyDefinitionItem : ISimpleRowPropertyDefinitionItem
	{
		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinitionItem WrapperSetPropertyDefinitionItem { get; }
	}
}
