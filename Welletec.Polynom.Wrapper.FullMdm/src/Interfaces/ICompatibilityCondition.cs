using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Условие совместимости, включает в себя условия сравнений
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface ICompatibilityCondition : ICondition
	{

		/// <summary>
		/// Конец результата совместимости, в в котором будет описано условие совместимости 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		ILinkDefinitionEnd LinkDefinitionEnd {get;}

    	/// <summary>
		///Условия связанности, составляющие это условие совместимости
		///</summary>        
		Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IComparingCondition> ComparingConditions {get;}

		/// <summary>
		///Обертывает CompatibilityCondition
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityCondition WrapperCompatibilityCondition {get;}

	}
}
