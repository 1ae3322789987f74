/*
 * Converts a wrapper property owner into a PropertyOwnerRef. The owner's identity fields are
 * copied first. Its contracts are then collected into container.AllContracts, and only after that
 * are its properties mapped. The order matters because MapProperties looks up contracts in
 * container.AllContracts. It copies each property's write access onto the matching contract
 * property, and then derives every contract's write access from its properties. The container is
 * shared state, so contracts from earlier calls stay in it and take part in that last step. The
 * concept overload leaves out the contract whose ObjectId equals the concept's.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using System;
using System.Linq;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners
{
    /// <summary>
    /// Conversion from API.
    /// </summary>
    
    public static class PropertyOwnerRefMapper
    {
        /// <summary>
        /// Local mapping.
        /// </summary>
        /// <param name="dest">Target object.</param>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        public static void Map(this IPropertyOwnerRef dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner? source, IPropertyOwnerContainer container)
        {
            if (source is null)
            {
                return;
            }

            IdentifiableObjectMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            // This must run before MapProperties, which reads container.AllContracts.
            MapAllContracts(source, container);
            MapProperties(dest, source, container);
        }

        /// <summary>
        /// Localize mapping.
        /// </summary>
        /// <param name="dest">Target object.</param>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        /// <param name="concept">Concept.</param>
        public static void Map(this IPropertyOwnerRef dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner? source, IPropertyOwnerContainer container, IConcept concept)
        {
            if (source is null)
            {
                return;
            }

            IdentifiableObjectMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            // Here the contract matching the concept's ObjectId is left out. The inherited-concept
            // details are not filled in, and the duplicate check is skipped.
            MapAllContracts(source, container, concept);
            MapProperties(dest, source, container);
        }

        private static void MapAllContracts(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner source, IPropertyOwnerContainer container)
        {
            foreach (var apiContract in source.AllContracts)
            {
                var contract = apiContract.ToContractRef(container);
                // CanUnassign tells whether this owner can derealize the contract.
                contract.CanUnassign = source.CanDerealizeContract(apiContract);
                // Only for inherited concepts: the contract is cast to IConcept to read its super
                // concept. Its own property values are taken from the realization of the contract
                // on this source.
                if (source.InheritedConcepts.Contains(apiContract))
                {
                    contract.SuperConcept = ((IConcept)apiContract).SuperConcept.ToNamedObject();
                    var conceptRealization = apiContract.GetContractRealization(source);
                    contract.OwnPropertyValues = conceptRealization.OwnPropertyValues;
                }

                // Because the container is shared across calls, a contract already held in it, as
                // judged by the contract's equality, is not added again.
                if (!container.AllContracts.Contains(contract))
                {
                    container.AllContracts.Add(contract);
                }
            }
        }

        private static void MapAllContracts(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner source, IPropertyOwnerContainer container, IConcept concept)
        {
            // This overload adds each remaining contract without a Contains check.
            foreach (var apiContract in source.AllContracts.Where(x => x.ObjectId != concept.ObjectId))
            {
                var contract = apiContract.ToContractRef(container);
                contract.CanUnassign = source.CanDerealizeContract(apiContract);
                container.AllContracts.Add(contract);
            }
        }

        private static void MapProperties(IPropertyOwnerRef dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner source, IPropertyOwnerContainer container)
        {
            // Only the properties returned for PropertyCollectionOptions.Standard are mapped.
            var publicProperties = source.GetProperties(PropertyCollectionOptions.Standard);
            foreach (var apiProperty in publicProperties)
            {
                var property = apiProperty.ToPropertyRef(container);
                // Both lookups match by ObjectId. When either finds nothing, the null-conditional
                // and the check below skip the write-access copy, but the property is still added
                // to dest.
                var contract = container.AllContracts.FirstOrDefault(x => x.ObjectId.Equals(apiProperty.Contract.ObjectId));
                var contractPropertySource = contract?.Properties.FirstOrDefault(x => x.ObjectId.Equals(apiProperty.ContractPropertySource.ObjectId));
                if (contractPropertySource is not null)
                {
                    contractPropertySource.WriteAccess = apiProperty.WriteAccess;
                }

                dest.Properties.Add(property);
            }

            // This runs over every contract in the container, including ones added by earlier
            // calls that share it.
            foreach (var contract in container.AllContracts)
            {
                // A contract is writable when at least one of its properties is. For example,
                // properties with WriteAccess false and true make the contract writable, while a
                // contract with no properties gets false.
                var isOwnerWriteable = contract.Properties.FirstOrDefault(x => x.WriteAccess) is not null;
                contract.WriteAccess = isOwnerWriteable;
                foreach (var dynamicProperty in contract.Properties.Where(property => property.IsDynamic))
                {
                    // Dynamic properties then take the contract's write access, overriding any
                    // value copied to them in the first loop.
                    dynamicProperty.WriteAccess = contract.WriteAccess;
                }
            }
        }

        /// <summary>
        /// Conversion.
        /// </summary>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        public static IPropertyOwnerRef ToPropertyOwnerRef(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner source, IPropertyOwnerContainer container)
        {
            // A new PropertyOwnerRef is filled by Map. A null source would leave it unfilled
            // rather than return null.
            var dest = new PropertyOwnerRef();
            dest.Map(source, container);
            return dest;
        }

        /// <summary>
        /// Conversion.
        /// </summary>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        /// <param name="concept">Concept.</param>
        public static IPropertyOwnerRef ToPropertyOwnerRef(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner source, IPropertyOwnerContainer container, IConcept concept)
        {
            var dest = new PropertyOwnerRef();
            dest.Map(source, container, concept);
            return dest;
        }
    }
}
