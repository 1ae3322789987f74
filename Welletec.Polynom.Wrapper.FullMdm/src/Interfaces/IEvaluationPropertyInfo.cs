/*
 * Declares the evaluation settings for a property: a settable formula, a read-only appointed
 * formula and a UsePropertyValue flag, each tagged with its metadata member type.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEvaluationPropertyInfo: IApiObject
	{
		/// <summary>
		/// Both formula members are tagged RoleDefault and the flag is tagged Attribute. Only
		/// Formula and UsePropertyValue have setters.
		/// </summary>
		[MetaMemberType(MemberTypes.RoleDefault)]
		IFormula Formula { get; set; }
		[MetaMemberType(MemberTypes.RoleDefault)]
		IAppointedFormula AppointedFormula { get; }
		[MetaMemberType(MemberTypes.Attribute)]
		bool UsePropertyValue { get; set; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IEvaluationPropertyInfo WrapperEvaluationPropertyInfo { get; }
	}
}
