// Stand-in for the catalogue engine: IStructureItemWithTableSettings, the structure item with table settings contract of the property model (Ownership.Table). Not the real engine.
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface IStructureItemWithTableSettings : IModelObject
    {
        IUserTableSettings GetRoleUser(IUser user);

        IUserTableSettings EnsureRoleUser(IUser user);

        IHierarchicalTableSettings TableSettings { get; }

        IUserTableSettings TableSettingsForCurrentUser { get; }

        IModelCollection<IUser> UsersWithOwnTableSettings { get; }

    }
}
