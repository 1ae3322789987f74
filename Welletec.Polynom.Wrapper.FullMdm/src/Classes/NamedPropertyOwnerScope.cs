/*
 * Wraps a named property owner scope from the properties extension model as an API object. The
 * base PropertyOwnerScope receives the same scope together with the subscription manager, id
 * mapper and registry. This class keeps the scope under its named interface so that Name can be
 * read from it. Name is read straight from the wrapped scope on every access, and no copy is held
 * here.
 */
using System;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using System.Security.Cryptography.X509Certificates;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions;
using Welletec.Polynom.Engine.Common;
using INamedPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.INamedPropertyOwnerScope;
using ObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	public class NamedPropertyOwnerScope : PropertyOwnerScope, INamedPropertyOwnerScope
	{
		/// <summary>
		/// Two interfaces share the name INamedPropertyOwnerScope: the class implements the FullMdm
		/// one through the using alias, and the parameter, spelled out in full, is the
		/// properties-model one that gets wrapped.
		/// </summary>
		public NamedPropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.INamedPropertyOwnerScope propertyOwnerScope, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
		{
			WrapperNamedPropertyOwnerScope = propertyOwnerScope;
			// nameof yields the member's name, so parsing it back into ObjectType succeeds and
			// gives that same member. The identifier pairs it with the wrapped scope's ObjectId
			// and, because it is set after the base constructor has run, replaces any identifier
			// the base assigned.
			if (Enum.TryParse(nameof(ObjectType.NamedPropertyOwnerScope), out ObjectType objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperNamedPropertyOwnerScope.ObjectId);
		}

        /// <summary>
        /// Интерфейсная обертка пользовательской кодифицируемой области действия свойств
        /// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.INamedPropertyOwnerScope WrapperNamedPropertyOwnerScope { get; }

        /// <summary>
        /// Имя
        /// </summary>
		public string Name => WrapperNamedPropertyOwnerScope.Name;
	}
}
