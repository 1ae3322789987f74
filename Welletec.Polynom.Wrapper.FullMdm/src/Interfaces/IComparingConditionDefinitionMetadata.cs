/*
 * Exposes the comparison operations available to a comparing condition definition, together with
 * the wrapped metadata object.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	public partial interface IComparingConditionDefinitionMetadata
	{
		/// <summary>
		/// Each operation carries its own option list, giving an operation-to-options hierarchy.
		/// </summary>
		System.Collections.Generic.IList<ICompareOperationMetadata> CompareOperationsMetadata {get;}

		/// <summary>
		///Обертывает ComparingConditionDefinitionMetadata
		///</summary>         
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinitionMetadata WrapperComparingConditionDefinitionMetadata {get;}
	}
}
