using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System.Collections.Generic;
using PropertiesModelRestrictedLists = Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Abstract ancestor of restricted lists
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRestrictedList : IAbleToHaveChangeableName, IAbleToHaveName, IAbleToHaveDescription, ICodeableApiObject, IDeleteableApiObject
    {
        /// <summary>
        /// Collection of roles within restricted list
        /// </summary>
        IModelCollection<IRestrictedListRole> RestrictedListRoleItems { get; }


        /// <summary>
        /// Indicates whether a item from list should be selected by the user
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsMandatory { get; set; }

        /// <summary>
        /// Owners
        /// </summary>
        IModelCollection<IGroupPropertyOwner> Owners { get; }

        /// <summary>
        /// Statistic of a restricted list
        /// </summary>
        IReadOnlyList<IStatisticItem> Statistic { get; }

        /// <summary>
        /// Represents wrapper restricted list
        /// </summary>
        PropertiesModelRestrictedLists.IRestrictedList WrapperRestrictedList { get; }

        /// <summary>
        /// Adds group property owner with a reference/backreference
        /// </summary>
        /// <param name="owner">Owner</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddOwner(IGroupPropertyOwner owner);

        /// <summary>
        /// Removes reference/backreference from group property owner
        /// </summary>
        /// <param name="owner">Owner</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void RemoveOwner(IGroupPropertyOwner owner);
    }
}
