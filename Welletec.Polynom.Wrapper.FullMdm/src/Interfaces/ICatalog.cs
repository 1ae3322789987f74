/*
 * Describes a catalog that holds groups, carries a description, a changeable name and an icon, can
 * be deleted, and can create groups or be copied into another reference.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Каталог
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface ICatalog : IMultiCatalog, IAbleToHaveDescription, IDeleteableApiObject, IAbleToHaveChangeableName, IAbleToHaveIcon
	{
		int IconCode { get; set; }
		Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IGroup> Groups { get; }
		/// <summary>
		///Обертывает Catalog
		///</summary>         
		new Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog WrapperCatalog {get;}

		 /// <summary>
		 /// Only name is required; the other arguments default to null, and storageType defaults to
		 /// ObjectStorageType.Persistent.
		 /// </summary>
		 IGroup CreateGroup(string name, bool? isEntry = null , int? iconCode = null , System.Guid? id = null , ObjectStorageType storageType = ObjectStorageType.Persistent);
		 /// <summary>
		 /// Marked Unsafe in its operation options; the copy receives nameOfTheCopy as its name and
		 /// follows the given copying options.
		 /// </summary>
		 [MetaOperationOptions(OperationOptions.Unsafe)]
		ICatalog CopyTo(IReference destinationReference, string nameOfTheCopy, ClassificationCopyingOptions options);
	}
}
