/*
 * Forms the base for location strategies: each subclass parses a location string its own way in
 * Locate. Subclasses share the registry and GetLocatedObject, which applies the AsGroup option to
 * whatever object was found.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
	internal abstract class LocateStrategy : ILocateStrategy
	{
		protected readonly IFullMdmRegistry Registry;

		protected LocateStrategy(IFullMdmRegistry registry)
		{
			Registry = registry;
		}

		/// <summary>
		/// Объект для локации в зависимости от опций
		/// </summary>
		/// <param name="modelObject"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		protected ILocateableApiObject GetLocatedObject(ILocateableApiObject modelObject,
		                                                LocateWrapperOptions options)
		{
			if (!options.HasFlag(LocateWrapperOptions.AsGroup))
				return modelObject;

			// With AsGroup, elements, documents and viewpoints are replaced by their owner group,
			// and files are replaced by their files owner. Any other type, including null, is
			// returned unchanged.
			ILocateableApiObject objectToReturn = modelObject switch
			{
				IElement element => element.OwnerGroup,
				IDocument document => document.OwnerGroup,
				IViewpoint viewpoint => viewpoint.OwnerGroup,
				IFile file => (ILocateableApiObject)file.FilesOwner,
				_ => modelObject
			};

			return objectToReturn;
		}

		public abstract ILocateableApiObject Locate(string location, LocateWrapperOptions options);

	}
}
