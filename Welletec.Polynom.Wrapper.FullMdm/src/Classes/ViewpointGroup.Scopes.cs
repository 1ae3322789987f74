/*
 * Adds scope set algebra to the viewpoint group. Each operation unwraps the argument scope, lets
 * this group's wrapped scope combine the two, and rewraps the outcome through
 * Registry.Factory.Create as an IPropertyOwnerScope. Reading the wrapped scope of a null argument
 * throws NullReferenceException. A non-scope factory result fails the cast with
 * InvalidCastException.
 */
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Set operations of the scope, done by the wrapped scope as in <see cref="PropertyOwnerScope"/>.
    /// </summary>
    internal partial class ViewpointGroup
    {
        public IPropertyOwnerScope Except(IPropertyOwnerScope scope)
        {
            return (IPropertyOwnerScope)Registry.Factory.Create(WrapperPropertyOwnerScope.Except(scope.WrapperPropertyOwnerScope));
        }

        public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope)
        {
            return (IPropertyOwnerScope)Registry.Factory.Create(WrapperPropertyOwnerScope.Intersect(scope.WrapperPropertyOwnerScope));
        }

        public IPropertyOwnerScope Union(IPropertyOwnerScope scope)
        {
            return (IPropertyOwnerScope)Registry.Factory.Create(WrapperPropertyOwnerScope.Union(scope.WrapperPropertyOwnerScope));
        }

        public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options)
        {
            // The options cross into the wrapped model only after
            // EnumConverter.FromLinkedWithOptions has converted them.
            return (IPropertyOwnerScope)Registry.Factory.Create(WrapperPropertyOwnerScope.LinkedWith(scope.WrapperPropertyOwnerScope, EnumConverter.FromLinkedWithOptions(options)));
        }
    }
}
