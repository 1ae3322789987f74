using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Патч данных. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IDataPatch : IAbleToHaveName
	{
		#region Атрибуты
		
		/// <summary>
		/// Дата создания.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		DateTime DateOfCreation { get; }

		/// <summary>
		/// Дата применения.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		DateTime DateOfApplied { get; }

		/// <summary>
		/// Версия приложения, для которого создавался патч.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string ProductVersion { get; }

		/// <summary>
		/// Применен. <remarks>Отображается пользователю.</remarks>
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		bool Applied { get; }

		#endregion	
		#region Методы
		
		/// <summary>
		/// Применить данные патча.
		/// </summary>
		void Apply();

		#endregion
		#region Методы доступа к Wrapper'у
		
		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		Welletec.Polynom.Wrapper.Storage.Extensions.Model.IDataPatch WrapperDataPatch { get; }

		#endregion

	}
}
