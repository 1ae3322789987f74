using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Условие к квалификаторам
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface ICompatibilityConditionForPropValue : ICompatibilityCondition, ISinglePropertyValueOwner
	{
    

    	/// <summary>
		/// Условия сравнений, которые включают в себя всю необходимую информацию для сравнения значений квалификаторов, 
		/// определенных в линии определения отношения и установленных для сравниваемых элементов каталогов
		///</summary>        
		Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IComparingConditionForPropValue> ComparingConditions {get;}

		/// <summary>
		///Обертывает CompatibilityConditionForPropValue
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForPropValue WrapperCompatibilityConditionForPropValue {get;}
	}
}
