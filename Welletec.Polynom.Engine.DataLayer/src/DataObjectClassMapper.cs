/*
 * Collects a class's members into three thread-safe lists: primitive attributes, roles and
 * association-class roles. For each role added, two column names, one for class id and one for
 * object id, are derived from the role's persistent name through DerivedColumnNames. Both role
 * kinds use the same derivation and differ only in the list they go to. The getters expose each
 * list's Items as a read-only collection.
 */
using System.Collections.Generic;

using Welletec.Polynom.Common.Threads;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.DataLayer
{
    public readonly struct RoleColumnName
    {
        /// <summary>
        /// The class id column comes first. The Add methods compute the object id name first but
        /// pass the class id name first.
        /// </summary>
        public RoleColumnName( string classId, string objectId)
        {
            ClassId = classId;
            ObjectId = objectId;
        }

        public string ClassId { get; }

        public string ObjectId{ get; }
    }

    public class DataObjectClassMapper
    {
        /// <summary>
        /// Supplies the column-name derivation used for both role lists.
        /// </summary>
        private readonly DerivedColumnNames _derivedColumnNames;
        private readonly ConcurrentList<IRunTimeAttribute> _primitiveMemberItems;
        private readonly ConcurrentList<KeyValuePair<IRunTimeRole, RoleColumnName>> _roleMemberItems;
        private readonly ConcurrentList<KeyValuePair<IRunTimeRole, RoleColumnName>> _associationClassRoleMemberItems;

        public DataObjectClassMapper(DerivedColumnNames derivedColumnNames)
        {
            _derivedColumnNames = derivedColumnNames;
            _primitiveMemberItems = new ConcurrentList<IRunTimeAttribute>();
            _roleMemberItems = new ConcurrentList<KeyValuePair<IRunTimeRole, RoleColumnName>>();
            _associationClassRoleMemberItems = new ConcurrentList<KeyValuePair<IRunTimeRole, RoleColumnName>>();
        }

        public void AddPrimitiveMember(IRunTimeAttribute member)
        {
            _primitiveMemberItems.Add(member);
        }

        /// <summary>
        /// Pairs the role with its derived column names so that later callers do not have to derive
        /// them again.
        /// </summary>
        public void AddRoleMember(IRunTimeRole role)
        {
            var oidColumn = _derivedColumnNames.AssociationColumnNameOid(role.PersistentName);
            var cidColumn = _derivedColumnNames.AssociationColumnNameCid(role.PersistentName);
            _roleMemberItems.Add(new KeyValuePair<IRunTimeRole, RoleColumnName>(role, new RoleColumnName( cidColumn, oidColumn)));
        }

        /// <summary>
        /// Uses the same column derivation as AddRoleMember but records the pair in the
        /// association-class list.
        /// </summary>
        public void AddAssociationClassRoleMember(IRunTimeRole role)
        {
            var oidColumn = _derivedColumnNames.AssociationColumnNameOid(role.PersistentName);
            var cidColumn = _derivedColumnNames.AssociationColumnNameCid(role.PersistentName);
            _associationClassRoleMemberItems.Add(new KeyValuePair<IRunTimeRole, RoleColumnName>(role, new RoleColumnName(  cidColumn, oidColumn)));
        }

        public IReadOnlyCollection<IRunTimeAttribute> GetPrimitiveMembers()
        {
            // Gives back the concurrent list's Items, typed read-only so callers cannot add
            // members through it.
            return _primitiveMemberItems.Items;
        }

        public IReadOnlyCollection<KeyValuePair<IRunTimeRole, RoleColumnName>> GetRoleMembers()
        {
            return _roleMemberItems.Items;
        }

        public IReadOnlyCollection<KeyValuePair<IRunTimeRole, RoleColumnName>> GetAssociationClassRoleMembers()
        {
            return _associationClassRoleMemberItems.Items;
        }
    }
}
