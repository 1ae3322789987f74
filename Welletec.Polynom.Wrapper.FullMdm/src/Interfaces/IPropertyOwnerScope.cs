/*
 * Declares a scope over property owners. Scopes combine with other scopes through Except,
 * Intersect, Union and LinkedWith, each of which returns an IPropertyOwnerScope. The owners in a
 * scope are read back filtered by a type T: as an enumerable, as a model collection, or as scope
 * items that carry an owner and a property collection. Contains tests whether a given owner is in
 * the scope.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IPropertyOwnerScope: IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope { get; }

        IPropertyOwnerScope Except(IPropertyOwnerScope scope);
        IPropertyOwnerScope Intersect(IPropertyOwnerScope scope);
        IPropertyOwnerScope Union(IPropertyOwnerScope scope);

        IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, Enums.LinkedWithOptions options);

        IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner;

        IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner;

        bool Contains(IPropertyOwner propertyOwner);

        /// <summary>
        /// simplify defaults to false.
        /// </summary>
        IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner;
    }
}
