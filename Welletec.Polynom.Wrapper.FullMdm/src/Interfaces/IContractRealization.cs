using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using WrapperContractRealization = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Реализация карточки. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IContractRealization : IApiObject
	{
		#region Производные атрибуты
		
		/// <summary>
		/// Собственные значения характеристик.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool OwnPropertyValues { get; set; }

		/// <summary>
		/// Может устанавливаться "Собственные значения характеристик"
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool OwnPropertyValuesEnabled { get; }
		
		#endregion

		#region Методы доступа к Wrapper'у
		
		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperContractRealization WrapperContractRealization { get; }
		
		#endregion
	}
}
