/*
 * Defines a color property and the ways to assign a color value to an owner under a contract: from
 * a Color, from a prepared value data object, or inside a wide operation.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IColorPropertyDefinition : IPropertyDefinition
	{

		/// <summary>
		///Обертывает ColorPropertyDefinition
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyDefinition WrapperColorPropertyDefinition {get;}

		 IColorPropertyValue AssignColorPropertyValue(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner owner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract contract, System.Drawing.Color value);
		 /// <summary>
		 /// Routes the assignment through the given wide operation and returns nothing, unlike the
		 /// other two overloads, which return the assigned value.
		 /// </summary>
		 void AssignColorPropertyValue(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IWideOperation wideOperation, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner owner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract contract, System.Drawing.Color value);
		 IColorPropertyValue AssignColorPropertyValue(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner owner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract contract, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IColorPropertyValueData data);
		 /// <summary>
		 /// Builds a value data object that can be passed to the data-taking overload of
		 /// AssignColorPropertyValue.
		 /// </summary>
		 IColorPropertyValueData CreateColorPropertyValueData(System.Drawing.Color value);
	}
}
