using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Условие к квалификаторам
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IComparingConditionForPropValue : IComparingCondition, ISinglePropertyValueOwner
	{

    	/// <summary>
		/// Значение свойства, к которому применяется условие 
		///</summary>   
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		IPropertyValue PropertyValue {get;}

		/// <summary>
		///Обертывает ComparingConditionForPropValue
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForPropValue WrapperComparingConditionForPropValue {get;}

	}
}
