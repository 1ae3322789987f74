using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using WrapperCondition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICustomCondition;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Условие. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ICondition : IDeleteableApiObject, IAbleToHaveId, IPropertyOwnerScope
	{
		#region Атрибуты

		/// <summary>
		/// Должно ли использоваться условие.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		bool Enabled { get; set; }

		#endregion

		
		#region Методы доступа к Wrapper'у

		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperCondition WrapperCondition { get; }

		#endregion
	}
}
