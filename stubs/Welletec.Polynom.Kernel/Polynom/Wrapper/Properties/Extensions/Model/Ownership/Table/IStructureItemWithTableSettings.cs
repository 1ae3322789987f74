// Stand-in for the catalogue engine: IStructureItemWithTableSettings, the structure item with table settings contract of the property model (Ownership.Table). Not the real engine.
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface IStructureItemWithTableSettings : IModelObject
    {
        IUserTableSettings GetRoleUser(IUser wrapperUser);

        IUserTableSettings EnsureRoleUser(IUser wrapperUser);

        IHierarchicalTableSettings TableSettings { get; }

        IUserTableSettings TableSettingsForCurrentUser { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser> UsersWithOwnTableSettings { get; }

    }
}
