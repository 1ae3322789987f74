using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using WrapperConceptClassificationTree = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Классификационное дерево. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IConceptClassificationTree : ITree
	{
		#region Атрибуты
		
		/// <summary>
		/// Опции.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		ConceptClassificationTreeOptions Options { get; }

		#endregion

		
		#region Методы доступа к Wrapper'у

		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperConceptClassificationTree WrapperConceptClassificationTree { get; }
		
		#endregion
	}
}
