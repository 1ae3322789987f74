using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Условие связанности. Задает связывающий между концами отношения <see cref="IComparingConditionDefinition.LinkDefinition"/> объект
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IComparingCondition : IAbleToHaveName
	{

    	/// <summary>
		/// Определение связующего условия для условия ComparingCondition 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IComparingConditionDefinition ComparingConditionDefinition {get;}

    	/// <summary>
		/// Определение конца, в котором находится условие ComparingCondition 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IComparingConditionDefinitionEnd ComparingConditionDefinitionEnd {get;}

    	/// <summary>
		///Признак: действует ли данное отношение (при котором выполнятеся данное условие связанности)? 
		///</summary>   
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsEnabled {get;set;}

    	/// <summary>
		///является ли условие обязательным или же необязательным для выполнения?
		///</summary>   
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsMandatory {get;}

		/// <summary>
		///Обертывает ComparingCondition
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingCondition WrapperComparingCondition {get;}
	}
}
