using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	public partial interface IColorPropertyValueData : IPropertyValueData
	{
    	/// <summary>
		///Возвращает значение цвета
		///</summary>   
		System.Drawing.Color Color {get;}

	}
}
