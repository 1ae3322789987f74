using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelSecurity = Welletec.Polynom.Wrapper.Security.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// User group
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRole : ISecurityAccessSubject, IAbleToHaveChangeableName, IAbleToHaveName, IDeleteableApiObject
    {
        /// <summary>
        /// Users who belong to the group
        /// </summary>
        IModelCollection<IUser> Users { get; }


        /// <summary>
        /// All users who can be occupied with this role
        /// </summary>
        IModelCollection<IUser> AllUsers { get; }


        /// <summary>
        /// Positions where the role is set
        /// </summary>
        IModelCollection<IPosition> Positions { get; }


        /// <summary>
        /// Represents the wrapper role
        /// </summary>
        PropertiesModelSecurity.IRole WrapperRole { get; }


        /// <summary>
        /// Assigns the specified group to a user
        /// </summary>
        /// <param name="user">User</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddUser(IUser user);

        /// <summary>
        /// Unassigns the group from the user
        /// </summary>
        /// <param name="user">User</param>
        /// <returns>Была ли отменена роль</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool RemoveUser(IUser user);


        /// <summary>
        /// Adds the position to the role
        /// </summary>
        /// <param name="position">Position</param>
        void AddPosition(IPosition position);


        /// <summary>
        /// Removes the position from the role
        /// </summary>
        /// <param name="position">Position</param>
        /// <returns>Whether the position has been removed from role</returns>
        bool RemovePosition(IPosition position);
    }
}
