/*
 * Extends structure security for catalogs with asynchronous operations that add or remove an
 * access right for a security subject.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Описывает поддержку безопасности на уровне полей структурных элементов
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface ICatalogSecurity : IStructureSecurity
	{
    
		/// <summary>
		///Обертывает CatalogSecurity
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogSecurity WrapperCatalogSecurity {get;}

		IAsyncOperation RemoveRightAsync( ISecurityAccessSubject subject);
		/// <summary>
		/// Returns a typed async operation whose result is the IStructureRight tied to subject,
		/// instead of blocking the caller.
		/// </summary>
		IAsyncOperation<IStructureRight> AddRightAsync( ISecurityAccessSubject subject);
	}
}
