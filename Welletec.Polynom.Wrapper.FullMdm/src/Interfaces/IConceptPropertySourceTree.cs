using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using WrapperConceptPropertySourceTree = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptPropertySourceTree;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Дерево характеристик. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IConceptPropertySourceTree : ITree
	{	
		#region Методы доступа к Wrapper'у
		
		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperConceptPropertySourceTree WrapperConceptPropertySourceTree { get; }
		
		#endregion
	}
}
