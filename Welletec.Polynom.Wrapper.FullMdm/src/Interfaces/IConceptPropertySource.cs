using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using WrapperConceptPropertySource = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Источник свойств для выбранной концепции. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IConceptPropertySource : IContractPropertySource
	{
		#region Производные атрибуты
		
		/// <summary>
		/// Унаследовано.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsInherited { get; }

		#endregion
		#region Производные связи

		/// <summary>
		/// Концепция.
		/// </summary>
		[MetaMemberType(MemberTypes.RoleDefault)]
		IConcept Concept { get;  }

		#endregion
		
		#region Вычисляемые поля
		
		/// <summary>
		/// Статистика
		/// </summary>
		IReadOnlyList<IStatisticItem> Statistic { get; }

		#endregion
		
		#region Методы

		/// <summary>
		/// Установить заменяющее имя свойства с включением всех наследников 
		/// </summary>
		/// <param name="newDisplayName">Заменяющее значение имени</param>
		void SetDisplayNameIncludingInheritors(string newDisplayName);


		/// <summary>
		/// Связать конкретное свойство с конкретного конца связи. Все связанные с данным свойства будут переназначены так, чтоб связь проходила через выбранную концовку связи
		/// </summary>
		/// <param name="otherEndLinkableItem">свойство, которое будет перенаправленно на новую концовку <paramref name="thisEndLinkableItem"/></param>
		/// <param name="thisEndLinkableItem">свойство, для которого устанавливается конец связи </param>
		void AssignLinkedProperty(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem);
		#endregion

		#region Методы доступа к Wrapper'у
		
		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperConceptPropertySource WrapperConceptPropertySource { get; }

		#endregion
	}
}
