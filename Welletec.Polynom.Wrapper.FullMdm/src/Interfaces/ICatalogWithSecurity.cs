using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Представляет каталог, содержащий данные о секционном доступе
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface ICatalogWithSecurity : IStructureItemWithSecurity
	{
    	/// <summary>
		/// Информация о секционном доступе  
		///</summary>   
		ICatalogSecurity Security {get;}

		/// <summary>
		///Обертывает CatalogWithSecurity
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogWithSecurity WrapperCatalogWithSecurity {get;}

	}
}
