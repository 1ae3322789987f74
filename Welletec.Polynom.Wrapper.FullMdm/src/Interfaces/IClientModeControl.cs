using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Предоставляет возможность управлять режимами работы клиента (Administration, MetadataManagement, Normal и т.д.)
    ///</summary>

	public partial interface IClientModeControl
	{
    	/// <summary>
		///Текущий Тип Клиента
		///</summary>   
		Welletec.Polynom.Wrapper.FullMdm.Enums.ClientType ClientType {get;set;}

    	/// <summary>
		///Включен ли режим администратора и есть ли права на выгрузку данных
		///</summary>   
		bool IsAdminAndImportAllowed {get;}

	}
}
