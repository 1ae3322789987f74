using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IColorPropertyValue : IPropertyValue, IColorPropertyValueData
	{

		/// <summary>
		///Обертывает ColorPropertyValue
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyValue WrapperColorPropertyValue {get;}
	}
}
