using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Простое условие, предназначенное для указания контракта, определения свойства, операции (равно, не равно и т.д.) и данных значения свойства для поиска.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISimpleCondition : ICondition, ISinglePropertyValueOwner
	{
		/// <summary>
		/// Контракт, с которым связывается данное условие.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IContract Contract { get; }

		/// <summary>
		/// Определение свойства данного условия.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IPropertyDefinition Definition { get; }

		/// <summary>
		/// Определение связи данного условия.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		ILinkDefinitionEnd LinkDefinitionEnd { get; }

		/// <summary>
		/// Квалификатор цели условия.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		ISearchConditionTargetQualifier SearchConditionTargetQualifier { get; }

		/// <summary>
		/// Операция между свойством и значением для данного условия.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		int Operation { get; set; }

		/// <summary>
		/// Настройки.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		int Options { get; set; }

		/// <summary>
		/// Данные значения свойства для данного условия.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IPropertyValue Value { get; set; }

		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISimpleCondition WrapperSimpleCondition { get; }
	}
}
