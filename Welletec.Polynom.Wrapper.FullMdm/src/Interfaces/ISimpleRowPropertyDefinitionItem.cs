using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Определение значения списка.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISimpleRowPropertyDefinitionItem : IRowPropertyDefinitionItem
	{
		/// <summary>
		/// Значение определения свойства.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string Value { get; set; }

		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.ISimpleRowPropertyDefinitionItem WrapperSimpleRowPropertyDefinitionItem { get; }
	}
}
