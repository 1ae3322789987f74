using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using WrapperContractPropertySource = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Источник свойств в карточке. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IContractPropertySource : ISinglePropertyValueOwner, IFormulaTargetQualifier, ISearchConditionTargetQualifier, IAbleToHaveId, IAbsoluteCodeableApiObject, IPropertyQualifier
	{
		#region Производные атрибуты
		
		/// <summary>
		/// Обязательно.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsMandatory { get; set; }

		/// <summary>
		/// Может устанавливаться "обязательно".
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsMandatoryEnabled { get; }

		/// <summary>
		/// Скрыто.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsHidden { get; set; }

		/// <summary>
		/// Может устанавливаться "скрыто".
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsHiddenEnabled { get; }

		/// <summary>
		/// Спец. поле.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsSpecial { get; set; }

		/// <summary>
		/// Может устанавливаться "спец. поле"
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsSpecialEnabled { get; }

		/// <summary>
		/// Уникально.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsUnique { get; set; }

		/// <summary>
		/// Может устанавливаться "уникально".
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsUniqueEnabled { get; }

		/// <summary>
		/// Индексируемо.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsIndexable { get; set; }

		/// <summary>
		/// Может устанавливаться "индексируемо".
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsIndexableEnabled { get; }

		/// <summary>
		/// Динамическое.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsDynamic { get; set; }

		/// <summary>
		/// Может устанавливаться "динамическое".
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsDynamicEnabled { get; }


		/// <summary> Доступно для подбора кодов. </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsDisplayedForSelection { get; set; }

		/// <summary> Может устанавливаться "Доступно для подбора кодов". </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsDisplayedForSelectionEnabled { get; }

		/// <summary>
		/// Установлено перед применением
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsSetBeforeApplying { get; set; }

		/// <summary>
		/// Сделать поле вычислимым перед применением
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsSetBeforeApplyingEnabled { get; }

		/// <summary>
		/// Включать в модели (семейства моделей) по умолчанию
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsUsedInModelFamiliesDefault { get; set; }

		/// <summary>
		/// Может устанавливаться "Включать в модели по умолчанию"
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsUsedInModelFamiliesDefaultEnabled { get; }


		/// <summary>
		/// Только для чтения
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsReadOnly { get; set; }

		/// <summary>
		/// Может устанавливаться "Доступно только для чтения"
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsReadOnlyEnabled { get; }


		/// <summary>
		/// General.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
		bool IsPublic { get; set; }

		/// <summary>
		/// Whether IsPublic may be set here. It follows the same pattern as the other read-only
		/// Enabled flags that go with each settable flag.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsPublicEnabled { get; }

		/// <summary>
		/// Позиция отображения свойств
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		int Position { get; set; }

		/// <summary>
		/// Заполнять по умолчанию если поле пустое
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsDefaultIfEmpty { get; set; }

		/// <summary>
		/// Whether IsDefaultIfEmpty may be set here. Like the other Enabled flags, it is read-only.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsDefaultIfEmptyEnabled { get; }

		/// <summary>
		/// Единица измерения по умолчанию
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		IMeasureUnit DefaultMeasureUnit { get; set; }

		/// <summary>
		/// Default value applied to this property source. It is paired with IsDefaultIfEmpty and
		/// with the IsDefaultEnabled flag below.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		IPropertyValue DefaultPropertyValue { get; set; }

		/// <summary>
		/// Whether a default value may be set here. This is the Enabled companion covering
		/// DefaultPropertyValue.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsDefaultEnabled { get; }
		#endregion
		
		#region Роли

		/// <summary>
		/// Источник свойств (обобщающий).
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IPropertySource PropertySource { get; }

		#endregion
		
		#region Вычисляемые атрибуты

		/// <summary>
		/// Имя установлено вручную
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		bool IsNameManuallySet { get; set; }
		
		#endregion
		
		#region Вычисляемые связи
		
		/// <summary>
		/// Все формулы.
		/// </summary>
		IModelCollection<IFormula> AllFormulas { get; }

		/// <summary>
		/// Все обертки вложенных объектов. 
		/// </summary>
		IModelCollection<INestedContractPropertySourceWrapper> NestedContractPropertySourceWrappers { get; }

		#endregion

		#region Методы
		/// <summary>
		/// Установить по-умолчанию единицу измерения для всех значений
		/// </summary>
		IAsyncOperation SetDefaultMeasureUnitForAllValues();

		/// <summary>
		/// Установить заменяющее имя свойства. Если на определение свойства ссылаются множество URA, то. 
		/// </summary>
		void SetDisplayName(string newDisplayName);



		/// <summary>
		/// Установить уникальность в термах характеристик
		/// </summary>
		IAsyncOperation SetIsUniqueAsync();


		/// <summary>
		/// Установить не уникальность в термах характеристик
		/// </summary>
		IAsyncOperation ResetIsUniqueAsync();

		/// <summary>
		/// Установить формулу
		/// </summary>
		/// <param name="propertyOwner">Конечный объект компоновки формулы</param>
		/// <param name="formula">Формула</param>
		void SetFormula(IPropertyOwner propertyOwner, IFormula formula);

		/// <summary>
		/// Предварительный просмотр имени обозначений, генерируемого автоматически на основе формулы
		/// (для текущего источника свойств в том контексте, в котором он находится)
		/// </summary>
		/// <returns>Предварительное имя</returns>
		string GetAutoGeneratedNamePreview();
		#endregion
		
		#region Методы доступа к Wrapper'у
		
		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperContractPropertySource WrapperContractPropertySource { get; }

		#endregion
	}
}
