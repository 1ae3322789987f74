/*
 * Search entry point that wraps the registry's SearchEngineRegistry. Unlike the model wrappers it
 * has no source object, so its identifier comes from a registry counter. CheckIsLoaded reports
 * whether search is usable, and Search turns a search text into a scope built by the registry's
 * factory.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using System;



namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class FullTextIndex : ApiObject, IFullTextIndex 
{
    public FullTextIndex(ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : base(subscriptionsManager, objectIdMapper, registry)
    {
		// The enum member is looked up by its literal name; if ObjectType lacks "FullTextIndex",
		// Identifier is not assigned here.
		if (System.Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("FullTextIndex", out var objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, this.Registry.GetNextObjectId(127));
		}
    }
    
	#region Свойства-надстройки
	
	#region Идентификационные и описательные атрибуты

	#endregion // Идентификационные и описательные атрибуты

	#region Свойства-ассоциации

	#endregion // Свойства-ассоциации

	#region Вычислимые свойства

	#endregion // Вычислимые свойства

    #region Методы

	/// <inheritdoc />
    public bool CheckIsLoaded()
    {
		var searchEngineRegistry = Registry.SearchEngineRegistry;
		// A missing registry and an uninitialized one are treated alike, so callers see only false
		// in either case.
		if (searchEngineRegistry is null || !searchEngineRegistry.Initialized)
		{
			return false;
		}
		else
		{
		    return true;
		}
    }

	/// <inheritdoc />
    public IPropertyOwnerScope Search(string searchText)
    {
		// The same readiness check as CheckIsLoaded is repeated so Search never calls into an
		// uninitialized engine.
		var searchEngineRegistry = Registry.SearchEngineRegistry;
		if (searchEngineRegistry is null || !searchEngineRegistry.Initialized)
		{
			// Yields null for this interface return type, so callers must handle a null scope when
			// search is not ready.
			return default;
		}

		var wrapperCall = searchEngineRegistry.GetFullTextSearchScope(searchText);
		// The as cast returns null instead of throwing if the factory's product is not an
		// IPropertyOwnerScope.
		return Registry.Factory.Create(wrapperCall) as IPropertyOwnerScope;
    }
    #endregion //Методы
	#endregion // Свойства-надстройки

	#region Специальные поля

	#endregion  //Специальные поля
}
