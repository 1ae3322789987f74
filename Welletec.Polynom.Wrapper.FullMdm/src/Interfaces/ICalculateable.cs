/*
 * Declares a single Calculate operation that is excluded from generation.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	
	public partial interface ICalculateable
	{
		[GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
		void Calculate();
	}
}
