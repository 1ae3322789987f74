/*
 * Full-text search result scope: it inherits all scope behaviour from PropertyOwnerScope and only
 * assigns its own identifier. Its ObjectType is looked up by name, and the id is taken from the
 * wrapped scope that the base class holds.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using System;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
using Polynom = Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText.IFullTextSearchScope;

public class FullTextSearchScope : PropertyOwnerScope, IFullTextSearchScope 
{
    public FullTextSearchScope(Polynom propertyOwnerScope, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
    {

		// The id comes from the wrapped scope's ObjectId rather than a registry counter, so two
		// wrappers over the same source scope get equal identifiers.
		if (System.Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("FullTextSearchScope", out var objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, this.WrapperPropertyOwnerScope.ObjectId);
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

	#endregion // Методы
	#endregion // Свойства-надстройки
}
