/*
 * Describes one comparison option by numeric code and display name, with a settable link to its
 * operation metadata.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using System.ComponentModel;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	public partial interface ICompareOptionMetadata
	{
		ICompareOperationMetadata CompareOperationMetadata {get;set;}
		int Option {get;}
		string DisplayName {get;}
	}
}
