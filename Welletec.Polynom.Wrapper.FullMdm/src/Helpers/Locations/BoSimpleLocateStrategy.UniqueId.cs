using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
	internal partial class BoSimpleLocateStrategy
	{
		/// <summary>
		/// Элемент классификатора с заданным уникальным идентификатором; null, если такого нет.
		/// </summary>
		/// <param name="uniqueId">Уникальный идентификатор.</param>
		/// <returns></returns>
		private ILocateableApiObject GetClassificationItemByUniqueId(string uniqueId)
		{
			return (ILocateableApiObject)Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry
				.GetClassificationItemByUniqueId(uniqueId);
		}
	}
}
