using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope;
using System.Collections.Generic;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Реестр владельца области свойств.
    /// </summary>
    public interface IPropertyOwnerScopeRegistry
    {
        /// <summary>
        /// Получает как перечиисляемый.
        /// </summary>
        IEnumerable<T> GetEnumerable<T>
            (IPropertyOwnerScope propertyOwnerScope) where T : class, IPropertyOwner;

        /// <summary>
        /// Преобразует к коллекции-обобщению.
        /// </summary>
        /// <param name="propertyOwnerScope">Зона безопасности</param>
        IModelCollection<T> ToCollection<T>(IPropertyOwnerScope propertyOwnerScope) where T : class, IPropertyOwner;
    }
}
