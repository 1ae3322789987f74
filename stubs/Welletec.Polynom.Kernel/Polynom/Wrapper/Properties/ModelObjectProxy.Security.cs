// Stand-in for the catalogue engine: the items the security model keeps for restricted lists, permissions and a group's rights. Not the real engine.
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions;

namespace Welletec.Polynom.Wrapper.Properties
{
    public partial class ModelObjectProxy
    {
        /// <summary>
        /// The items the security model keeps: a restricted list made gives each user of the storage, and each made after it,
        /// an entry in the user's options; an owner added to a list holds an item for the list (taken away with the owner); a
        /// list deleted takes its owners' items and the users' entries with it; a restricted list and a permission have an item
        /// for each role of the storage, made the first time they are asked for; a group's rights are, each time they are read,
        /// one for each role given a right on the structure item above it, with that right's values, until overridden.
        /// </summary>
        private bool TryInvokeSecurityModel(MethodInfo method, object[] args, out object result)
        {
            result = null;
            switch (method.Name)
            {
                case "CreateRestrictedList" when this is IRestrictedListPackageRegistry:
                    var list = (ModelObjectProxy)InvokeLocked(method, args);
                    list.GiveUsersEntries();
                    if (SecurityManager()?.AllUsers is INotifyCollectionChanged users)
                    {
                        // A user made after the list gets its entry too, while the list lives.
                        users.CollectionChanged += (_, _) =>
                        {
                            if (!list._deleted)
                            {
                                list.GiveUsersEntries();
                            }
                        };
                    }

                    result = list;
                    return true;
                case "Delete" when this is IRestrictedList restrictedList && args.Length == 0:
                    // The owners' items and the users' entries for the list go with it.
                    foreach (var holder in restrictedList.Owners.Cast<ModelObjectProxy>().Concat(UsersRestrictedListOptions()).ToList())
                    {
                        RemoveListItems(holder);
                    }

                    result = InvokeLocked(method, args);
                    return true;
                case "AddOwner" when this is IRestrictedList restrictedList && args[0] is IGroupPropertyOwner owner:
                    if (!restrictedList.Owners.Contains(owner))
                    {
                        AddTo(nameof(IRestrictedList.Owners), owner);
                        var holder = (ModelObjectProxy)owner;
                        lock (holder._values)
                        {
                            holder.AddTo("RestrictedListItems", Made(typeof(IRestrictedListGroupPropertyOwnerItem), ("GroupPropertyOwner", owner), ("RestrictedList", this)));
                        }
                    }

                    return true;
                case "RemoveOwner" when this is IRestrictedList && args[0] is ModelObjectProxy owner:
                    RemoveFromCollections(owner);
                    RemoveListItems(owner);
                    return true;
                case "get_RestrictedListRoleItems" when this is IRestrictedList:
                    result = ItemPerRole(nameof(IRestrictedList.RestrictedListRoleItems), "RestrictedList");
                    return true;
                case "get_PermissionItems" when this is IPermission:
                    result = ItemPerRole(nameof(IPermission.PermissionItems), "Permission");
                    return true;
                case "get_Rights" when this is IGroupSecurity && _owner?._owner is IStructureItem parent:
                    // Read anew each time through the collection the caller holds.
                    result = new Shown<IGroupRight>(() =>
                    {
                        lock (_values)
                        {
                            var rights = ((IEnumerable)Read("Rights", typeof(IModelCollection<IGroupRight>))).OfType<IGroupRight>().ToList();
                            var givenRights = parent.Security.Rights.ToList();
                            foreach (var gone in rights.Where(held => !held.IsOverridden && !givenRights.Any(given => Equals(given.Subject, held.Subject))))
                            {
                                RemoveFromCollections(gone);
                            }

                            foreach (var given in givenRights)
                            {
                                var right = rights.FirstOrDefault(held => Equals(held.Subject, given.Subject));
                                if (right == null)
                                {
                                    right = (IGroupRight)Made(typeof(IGroupRight), ("Subject", given.Subject), ("Security", this));
                                    AddTo("Rights", right);
                                }

                                if (!right.IsOverridden)
                                {
                                    right.Read = given.Read;
                                    right.ReadWrite = given.ReadWrite;
                                    right.CreatingDeleting = given.CreatingDeleting;
                                }
                            }

                            return ((IEnumerable)Read("Rights", typeof(IModelCollection<IGroupRight>))).OfType<IGroupRight>().ToList();
                        }
                    });
                    return true;
            }

            return false;
        }

        /// <summary> Gives each user of the storage whose restricted-list options have no entry for this list one. </summary>
        private void GiveUsersEntries()
        {
            foreach (var options in UsersRestrictedListOptions())
            {
                lock (options._values)
                {
                    if (!((IRestrictedListUserOptions)options).UserOptionsForRestrictedLists.Any(entry => Equals(entry.RestrictedList, this)))
                    {
                        options.AddTo(nameof(IRestrictedListUserOptions.UserOptionsForRestrictedLists), Made(typeof(IUserOptionsForRestrictedList), ("RestrictedList", this)));
                    }
                }
            }
        }

        /// <summary> The restricted-list options of each user of the storage. </summary>
        private List<ModelObjectProxy> UsersRestrictedListOptions()
        {
            return SecurityManager()?.AllUsers.Select(user => (ModelObjectProxy)user.Options.RestrictedListUserOptions).ToList() ?? [];
        }

        /// <summary> Takes this restricted list's items out of <paramref name="holder"/>'s collections (an owner's item for it, a user's entry for it). </summary>
        private void RemoveListItems(ModelObjectProxy holder)
        {
            lock (holder._values)
            {
                foreach (var item in holder.Collections().SelectMany(collection => collection.Cast<object>()).OfType<ModelObjectProxy>().Where(item => item.GetValue("RestrictedList") == this).ToList())
                {
                    holder.RemoveFromCollections(item);
                }
            }
        }

        /// <summary> The items of <paramref name="member"/>, one for each role of the storage, each made (for this object as its <paramref name="ownerMember"/>) the first time it is asked for. </summary>
        private object ItemPerRole(string member, string ownerMember)
        {
            var collectionType = AllProperties(_contract).First(property => property.Name == member).PropertyType;
            var items = (IEnumerable)Read(member, collectionType);
            foreach (var role in SecurityManager()?.AllRoles.ToList() ?? [])
            {
                if (!items.OfType<ModelObjectProxy>().Any(item => Equals(item.GetValue("Role"), role)))
                {
                    AddTo(member, Made(ItemType(collectionType), ("Role", role), (ownerMember, this)));
                }
            }

            return items;
        }
    }
}
