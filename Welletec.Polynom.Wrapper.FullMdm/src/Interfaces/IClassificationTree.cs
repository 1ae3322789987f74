using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Дерево классификации
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IClassificationTree : ITree
	{

    	/// <summary>
		///Параметры дерева
		///</summary>   
     	[MetaMemberType(MemberTypes.Attribute)]
		Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions Options {get;}

		/// <summary>
		///Обертывает ClassificationTree
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree WrapperClassificationTree {get;}
	}
}
