using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Определения условия. Конец определения условия сравнения, где указываются определения квалификаторов, которые
    /// будут использованы для сравнения
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IComparingConditionDefinitionEnd : IApiObject
	{

    	/// <summary>
		/// Условие определения 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IComparingConditionDefinition ComparingConditionDefinition {get;}

    	/// <summary>
		/// Квалификаторы свойств, использующиеся в данном узле 
		///</summary>        
		Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IPropertyQualifier> PropertyQualifiers {get;}

    	/// <summary>
		/// Определение конца связывания 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		ILinkDefinitionEnd LinkDefinitionEnd {get;}

		/// <summary>
		///Обертывает ComparingConditionDefinitionEnd
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinitionEnd WrapperComparingConditionDefinitionEnd {get;}

		 /// <summary>
		 /// Adding and removing qualifiers are unsafe operations that return whether the collection
		 /// changed; callers can check CanAddPropertyQualifier first with the same qualifier to
		 /// learn whether an add would be accepted before attempting it.
		 /// </summary>
		 [MetaOperationOptions(OperationOptions.Unsafe)]
		bool AddPropertyQualifier(IPropertyQualifier propertyQualifier);
		 bool CanAddPropertyQualifier(IPropertyQualifier propertyQualifier);
		 [MetaOperationOptions(OperationOptions.Unsafe)]
		bool RemovePropertyQualifier(IPropertyQualifier propertyQualifier);
	}
}
