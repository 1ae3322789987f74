/*
 * Describes one comparison operation for a property definition: its numeric code, display name,
 * null-value flag and the options it offers.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using System.ComponentModel;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	public partial interface ICompareOperationMetadata
	{
		IPropertyDefinitionMetadata PropertyDefinitionMetadata {get;}
		int Operation {get;}
		bool IsNullValue {get;}
		string DisplayName {get;}
		System.Collections.Generic.IList<ICompareOptionMetadata> CompareOptionsMetadata {get;}
	}
}
