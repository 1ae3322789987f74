using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	public abstract partial class PropertyOwnerScope
	{
		/// <summary>
		/// The owners of the scope of type T, collected once when the collection is made.
		/// </summary>
		public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
		{
			return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperPropertyOwnerScope);
		}

		public bool Contains(IPropertyOwner propertyOwner)
		{
			return WrapperPropertyOwnerScope.Contains(propertyOwner?.WrapperPropertyOwner);
		}
	}
}
