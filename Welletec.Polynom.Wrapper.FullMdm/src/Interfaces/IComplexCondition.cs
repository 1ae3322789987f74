using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using WrapperComplexCondition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComplexCondition;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Расширенный сложный условие. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IComplexCondition : ICondition
	{
		#region Атрибуты

		/// <summary>
		/// Тип логики сложного условия в БД.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		IntersectionType IntersectionType { get; set; }

		#endregion

		#region Подчиненные объекты
				
		/// <summary>
		/// Условия.
		/// </summary>
		IModelCollection<ICondition> Conditions { get; }

		#endregion
		


		#region Методы

		/// <summary>
		/// Добавить простое условие. 
		/// </summary>
		[MetaOperationOptions(OperationOptions.Unsafe)]
		void AddCondition(ICondition condition);

		/// <summary>
		/// Удалить простое условие. 
		/// </summary>
		/// <param name="condition">Удаляемое простое условие. </param>
		/// <returns>false, если простого условия нет в поражаемом условии, иначе - true.</returns>
		[MetaOperationOptions(OperationOptions.Unsafe)]
		bool RemoveCondition(ICondition condition);

		/// <summary>
		/// Creates a simple condition on a contract's property definition, optionally reached
		/// through a link end. Defaults to transient storage, unlike the persistent defaults used
		/// when creating concepts and property sources.
		/// </summary>
		ISimpleCondition CreateSimpleCondition(IContract contract, IPropertyDefinition definition, int operation, IPropertyValueData data, ILinkDefinitionEnd linkDefinitionEnd = null, int options = 0, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient);

		/// <summary>
		/// Overload taking the search target as one qualifier in place of the contract, definition
		/// and link-end triple. It also defaults to transient storage.
		/// </summary>
		ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier searchConditionTargetQualifier, int operation, IPropertyValueData data, int options = 0, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient);
		#endregion

		#region Методы доступа к Wrapper'у

		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperComplexCondition WrapperComplexCondition { get; }

		#endregion
	}
}
