using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Определение связующего условия. Непосредственно определяет условие сравнения между двумя элементами каталогов, связанных зачением отношения
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IComparingConditionDefinition : IDeleteableApiObject, IAbleToHaveChangeableName, IAbleToHaveName, ICodeableApiObject
	{

    	/// <summary>
		///Операция сравнения
		///</summary>   
     	[MetaMemberType(MemberTypes.Attribute)]
		int Operation {get;set;}

    	/// <summary>
		///Опции сравнения
		///</summary>   
     	[MetaMemberType(MemberTypes.Attribute)]
		int Options {get;set;}

    	/// <summary>
		///Обязательное ли условие?
		///</summary>   
     	[MetaMemberType(MemberTypes.Attribute)]
		bool IsMandatory {get;set;}

    	/// <summary>
		/// Определение отношения 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		ILinkDefinition LinkDefinition {get;}

    	/// <summary>
		/// источник определения связывающего условия 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IComparingConditionDefinitionEnd Source {get;}

    	/// <summary>
		/// назначение определения связывающего условия 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IComparingConditionDefinitionEnd Destination {get;}

    	/// <summary>
		/// Метаданные условия сравнения 
		///</summary>        
     	[MetaMemberType(MemberTypes.Role)]
		IComparingConditionDefinitionMetadata Metadata {get;}

     	/// <summary>
     	/// Derived from the definition rather than set directly; it reports which mixed comparison
     	/// type currently applies.
     	/// </summary>
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyMixedComparisonType CurrentType {get;}

		/// <summary>
		///Обертывает ComparingConditionDefinition
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinition WrapperComparingConditionDefinition {get;}
	}
}
