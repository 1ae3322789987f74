// Stand-in for the catalogue engine: the tree view of the security objects. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView
{
    /// <summary>
    /// The security objects of a storage as a tree: under the security manager its top departments (with their
    /// sub-departments and positions), its roles and its users.
    /// </summary>
    public class SecurityTree : CoreTree
    {
        public SecurityTree(ISecurityModelRegistry registry, ISubscriptionsManager subscriptionsManager)
        {
            var securityManager = registry.SecurityManager;
            RootNode = new TreeElement(this, null, securityManager, null, 0, null);
            foreach (var department in securityManager.AllDepartments.Where(t => t.SuperDepartment == null))
            {
                AddDepartment(RootNode, department);
            }

            foreach (var role in securityManager.AllRoles)
            {
                _ = new TreeElement(this, RootNode, role, role.Name, 0, null);
            }

            foreach (var user in securityManager.AllUsers)
            {
                _ = new TreeElement(this, RootNode, user, user.DisplayName, 0, null);
            }
        }

        private void AddDepartment(TreeElement parent, IDepartment department)
        {
            var element = new TreeElement(this, parent, department, department.Name, 0, null);
            foreach (var subDepartment in department.SubDepartments)
            {
                AddDepartment(element, subDepartment);
            }

            foreach (var position in department.Positions)
            {
                _ = new TreeElement(this, element, position, position.Code, 0, null);
            }
        }
    }
}
