using System;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public partial class FullMdmFactory
    {
        /// <summary>
        /// The collection member held by the soft reference, made again and held anew when the
        /// reference has let it go; the reference keeps it as long as
        /// <see cref="CreateSoftCollectionMember{TSource, TResult}"/> does.
        /// </summary>
        public ICollectionWrappingMember<TResult> EnsureCollectionMember<TSource, TResult>(ref SoftReference<ICollectionWrappingMember<TResult>> member,
            IModelCollection<TSource> collection, object owner, string propertyName = null)
        {
            if (member == null || !member.TryGetTarget(out var collectionMember))
            {
                member = CreateSoftCollectionMember<TSource, TResult>(collection, owner, propertyName);
                member.TryGetTarget(out collectionMember);
            }

            return collectionMember;
        }
    }
}
