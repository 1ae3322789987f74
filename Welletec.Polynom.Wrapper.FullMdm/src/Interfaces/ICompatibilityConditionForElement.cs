/*
 * Narrows a compatibility condition to a catalog element by adding an Element role next to the
 * wrapped condition object.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Условие к элементам каталога
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface ICompatibilityConditionForElement : ICompatibilityCondition
	{
     	/// <summary>
     	/// Unlike the other roles declared in these interfaces, this one can be set as well as
     	/// read.
     	/// </summary>
     	[MetaMemberType(MemberTypes.Role)]
		IElement Element {get;set;}

		/// <summary>
		///Обертывает CompatibilityConditionForElement
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForElement WrapperCompatibilityConditionForElement {get;}

	}
}
