/*
 * Resolves a component-constructor location string to an element or viewpoint. The string must
 * pass the ComponentConstructorFunctions parse check, and GuidParse.ConvertPartLibGuid then
 * derives a GUID from it for a direct lookup. If that finds nothing, the whole string is searched
 * as a code value, first under the presentation concept and then under the library concept, and
 * the owner of the first matching table row is taken. Any hit goes through GetLocatedObject for
 * the AsGroup option, and every miss gives null.
 */
using Welletec.Polynom.Common.ComponentConstructor;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using System;
using System.Linq;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
	internal class ComponentConstructorLocateStrategy : LocateStrategy
	{
		public ComponentConstructorLocateStrategy(IFullMdmRegistry registry)
			: base(registry)
		{
		}

		public override ILocateableApiObject Locate(string location, LocateWrapperOptions options)
		{
			var obj = Locate(location);
			if (obj!= null)
				return GetLocatedObject(obj, options);

			return null;
		}

		/// <summary>
		/// Поиск старым способом
		/// </summary>
		/// <param name="oldLocation"></param>
		private ILocateableApiObject Locate(string oldLocation)
		{
			//проверка на корректность строки поиска
			if (!IsComponentConstructorLocation(oldLocation, out var objGuid))
				return null;

			// The id lookup runs first, and the search by code runs only when it returns null.
			return LocateById(objGuid)
				   ?? LocateBySimpleCondition(oldLocation);
		}

		/// <summary>
		/// Поиск элемента по идентификатору
		/// </summary>
		/// <param name="objGuid"></param>
		/// <returns></returns>
		private ILocateableApiObject LocateById(Guid objGuid)
		{
			// Only objects of the ElementData and ViewpointData runtime classes are candidates.
			return (ILocateableApiObject)Registry.PropertiesModelRegistry
				.GetAbleToHaveIdObject(objGuid,
					new[] { ElementData.RunTimeClass(), ViewpointData.RunTimeClass() });
		}

		/// <summary>
		/// Поиск элемента простым запросом
		/// </summary>
		/// <param name="oldLocation"></param>
		/// <returns></returns>
		private ILocateableApiObject LocateBySimpleCondition(string oldLocation)
		{
			var oldConcept = Registry.PropertiesModelRegistry.ConceptsPackageRegistry.PartLibComponentLibConcept;
			var presentationConcept = Registry.PropertiesModelRegistry.ConceptsPackageRegistry.PartLibComponentPresentationConcept;
			// The presentation concept takes priority, and the library concept is searched only if
			// the first search finds no owner.
			return LocateBySimpleCondition(oldLocation, presentationConcept)
				   ?? LocateBySimpleCondition(oldLocation, oldConcept);
		}


		/// <summary>
		/// Поиск элемента простым запросом
		/// </summary>
		/// <param name="oldLocation"></param>
		/// <param name="concept"></param>
		/// <returns></returns>
		private ILocateableApiObject LocateBySimpleCondition(string oldLocation, IConcept concept)
		{
			var partLibKitFactoryCodePropDef = Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry
				.ElementFactoryCodePropDef;

			// The code property is reached through the concept: the element factory code property
			// source leads to a contract property source, whose nested wrappers hold the code item
			// to search on.
			var conceptDefinitionPropertySource = concept.GetPropertySource(partLibKitFactoryCodePropDef);
			var contractPropertySource =
				concept.GetConceptPropertySource(conceptDefinitionPropertySource);

			var codePropertyDefinition = Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.CodePropDef;

			// Single throws InvalidOperationException unless exactly one nested wrapper carries
			// the code property definition.
			var codeItemPropertySourceWrapper = contractPropertySource.NestedContractPropertySourceWrappers
				.Single(wrapper =>
					wrapper.NestedItem.GetPropertyDefinition() == codePropertyDefinition);

			var simpleCondition = Registry.PropertiesModelRegistry.SearchPackageRegistry
				.CreateSimpleCondition(codeItemPropertySourceWrapper);
			// The value compared is the full location string, not the extracted GUID, and Equal is
			// the operation.
			simpleCondition.AssignPropertyValue(
				new StringPropertyValueProxy(oldLocation, Registry.PropertiesModelRegistry.CommonModelRegistry,
					null));

			simpleCondition.Operation = ComparisonOperations.Equal;
			// The scope items come as a sequence of lists, so they are flattened. Only table rows
			// count, and each row yields the object that owns its table value. Rows with no value
			// or no owner are skipped, and the first locatable owner is returned.
			return simpleCondition.GetScopeItems<IPropertyOwner>()
				.SelectMany(list => list)
				.Select(scopeItem => scopeItem.PropertyOwner)
				.OfType<ITablePropertyRow>()
				.Select(item => item.TablePropertyValue?.Owner)
				.Where(owner => owner != null)
				.OfType<ILocateableApiObject>().FirstOrDefault();
		}

		/// <summary>
		/// Является ли строка IsComponentConstructorLocation
		/// </summary>
		/// <param name="location"></param>
		/// <param name="objGuid"></param>
		/// <returns></returns>
		private bool IsComponentConstructorLocation(string location, out Guid objGuid)
		{
			objGuid = Guid.Empty;
			if (string.IsNullOrEmpty(location))
				return false;

			// The location is parsed into a code and substrings and rejected unless that result is
			// valid; null or empty strings are rejected before parsing.
			if (!ComponentConstructorFunctions.IsLocationParsingResultValid(
				ComponentConstructorFunctions.GetCodeAndSubstringsInConstructorLocationString(location)))
				return false;

			objGuid = GuidParse.ConvertPartLibGuid(location);
			return true;
		}
	}
}
