/*
 * Adds to Group the query for properties only from a context group. The query is marked for server
 * realization.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    internal partial class Group
    {
        /// <summary>
        /// Realized on the server, as for <see cref="ViewpointFactoryTableRow"/>.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IModelCollection<IProperty> GetPropertiesOnlyFromContextGroup(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // A call that reaches this body fails with NotImplementedException instead of
            // returning a collection.
            throw new NotImplementedException();
        }
    }
}
