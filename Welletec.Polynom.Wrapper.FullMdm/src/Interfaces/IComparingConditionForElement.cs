using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Условие, применяемое на стороне элемента каталога
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IComparingConditionForElement : IComparingCondition
	{

		/// <summary>
		///Обертывает ComparingConditionForElement
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForElement WrapperComparingConditionForElement {get;}
	}
}
