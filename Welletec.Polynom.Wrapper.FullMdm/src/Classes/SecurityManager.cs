/*
 * Exposes security-model operations as API objects: each create or lookup call goes to
 * Registry.PropertiesModelRegistry.SecurityModelRegistry, and the wrapper object it returns is
 * turned into an API object by Registry.Factory. Department, role, permission, password-user and
 * imported-user creation run inside the matching event logger's LogCreating call, while
 * CreateDomainUser and the hash-based CreateUser call the registry directly. Optional values are
 * written onto the new wrapper after it is created, and the user paths share FillUser for this.
 * Collection properties build their collection member on first access and cache it in a field.
 * GetUserAccounts leaves exclusive mode on the shared object space while it opens a second object
 * space with other credentials, then restores the mode it found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Security;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Tools.User;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using IDepartment = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDepartment;
using IPermission = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPermission;
using IRole = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole;
using IUser = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser;
using WrapperIPosition = Welletec.Polynom.Wrapper.Security.Extensions.Model.IPosition;
using WrapperIUser = Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
    internal class SecurityManager : ApiObject, ISecurityManager
    {
        #region Fields

        /// <summary>
        /// Backing fields for the All* collection properties. Each is null until its property is
        /// first read, then holds the member built by Registry.Factory, so the factory runs at most
        /// once per property per instance.
        /// </summary>
        private ICollectionWrappingMember<IDepartment> _allDepartmentsMember;
        private ICollectionWrappingMember<IPermission> _allPermissionsMember;
        private ICollectionWrappingMember<IPosition> _allPositionsMember;
        private ICollectionWrappingMember<IRole> _allRolesMember;
        private ICollectionWrappingMember<IUser> _allUsersMember;

        #endregion


        #region Constructor

        /// <summary>
        /// Keeps the security model object, subscribes the main property subscriber to it, and
        /// derives Identifier from its ObjectId.
        /// </summary>
        public SecurityManager(Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityManager wrapperSecurityManager, IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper,registry)
        {
            WrapperSecurityManager = wrapperSecurityManager;
            MainPropertySubscriber.SubscribeTo(WrapperSecurityManager);
            // Identifier is assigned only when the text "SecurityManager" parses as an
            // Enums.ObjectType value. Otherwise it keeps whatever the base constructor left.
            if (Enum.TryParse("SecurityManager", out Enums.ObjectType objType))
            {
                Identifier = new ApiObjectIdentifier(objType, WrapperSecurityManager.ObjectId);
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// The loggers are looked up through Registry.EventLoggersSource on every access rather
        /// than stored.
        /// </summary>
        private RoleLogger RoleLogger
        {
            get
            {
                return Registry.EventLoggersSource.RoleLogger;
            }
        }

        private UserLogger UserLogger
        {
            get
            {
                return Registry.EventLoggersSource.UserLogger;
            }
        }

        private DepartmentLogger DepartmentLogger
        {
            get
            {
                return Registry.EventLoggersSource.DepartmentLogger;
            }
        }

        /// <summary>
        /// Write access is taken directly from the wrapped security manager's WriteAccess.
        /// </summary>
        public override bool WrapperWriteAccess
        {
            get
            {
                return WrapperSecurityManager.WriteAccess;
            }
        }


        #endregion


        #region Methods

        public IDepartment CreateDepartment(string name, string code = null, string description = null, string phone = null, string web = null, IDepartment superDepartment = null, Guid? id = null)
        {
            // The caller's id is used only when id.HasId() accepts it; otherwise a new comb GUID
            // is generated. superDepartment is passed as its WrapperDepartment, or as null when no
            // parent is given. Creation runs inside DepartmentLogger.LogCreating.
            var wrapperDepartment = DepartmentLogger.LogCreating(() => Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateDepartment(
                id.HasId() ? id.Value : Welletec.Polynom.Common.Helpers.CombGuidHelper.NewGuid(), superDepartment?.WrapperDepartment, name));

            // These optional fields are skipped only when null. An empty string is still assigned
            // here, unlike FillUser, which skips empty values.
            if (code != null)
            {
                wrapperDepartment.Code = code;
            }

            if (description != null)
            {
                wrapperDepartment.Description = description;
            }

            if (phone != null)
            {
                wrapperDepartment.Phone = phone;
            }

            if (web != null)
            {
                wrapperDepartment.Web = web;
            }

            return Registry.Factory.CreateDepartment(wrapperDepartment);
        }

        public IRole CreateRole(string name, string description = null, Guid? id = null)
        {
            // Here the id is tested with HasValue rather than HasId. With an id the id overload is
            // used; without one, the name-only overload lets the registry pick the id.
            var wrapperRole = RoleLogger.LogCreating(() => id.HasValue ? Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateRole(id.Value, name) : Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateRole(name));

            if (description != null)
                wrapperRole.Description = description;

            return Registry.Factory.CreateRole(wrapperRole);
        }

        public IUser CreateUser(string login, string password, bool isWindowsAuthorization, string description = null, string email = null, string firstname = null, string lastname = null, string im = null, string phone = null, byte[] photo = null, string additionalInfo = null, string web = null, Guid? id = null)
        {
            // The id is chosen as in CreateDepartment. A Windows-authorized user is created with
            // the login alone and never gets a password hash. Any other user gets a PasswordHash
            // built from the plain password, and both branches are logged by UserLogger.
            var userId = id.HasId() ? id.Value : Welletec.Polynom.Common.Helpers.CombGuidHelper.NewGuid();
            var wrapperUser = UserLogger.LogCreating(() => isWindowsAuthorization? 
                Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateUser(userId, login) 
                :
                Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateUser(userId, login, new PasswordHash(password)));
            
            // Profile values are applied after creation, so null or empty arguments leave the new
            // user's defaults untouched.
            FillUser(wrapperUser, description, email, firstname, lastname, im, phone, photo, additionalInfo, web);

            return Registry.Factory.CreateUser(wrapperUser);
        }

        public IUser CreateDomainUser(string login, string description = null, string email = null, string firstname = null, string lastname = null, string im = null, string phone = null, byte[] photo = null, string additionalInfo = null, string web = null, Guid? id = null)
        {
            var userId = id.HasId() ? id.Value : Welletec.Polynom.Common.Helpers.CombGuidHelper.NewGuid();
            // The user is created without UserLogger.LogCreating, through the login-only overload
            // that CreateUser uses for Windows-authorized users.
            var wrapperUser = Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateUser(userId, login);

            FillUser(wrapperUser, description, email, firstname, lastname, im, phone, photo, additionalInfo, web);

            return Registry.Factory.CreateUser(wrapperUser);
        }
        /// <summary>
        /// Creates a user from an already computed password hash instead of a plain password. It
        /// neither fills profile fields nor logs the creation.
        /// </summary>
        public IUser CreateUser(string login, byte[] hash, byte[] salt, int algorithmCode, int iterationsCount, Guid? id = null)
        {
            var userId = id.HasId() ? id.Value : Welletec.Polynom.Common.Helpers.CombGuidHelper.NewGuid();
            // The hash is rebuilt from its stored parts: the salt, algorithm code cast to
            // PasswordHashAlgorithmType, and iteration count go to the constructor, and Hash is
            // set to the supplied bytes.
            var pswdHash = new PasswordHash(salt, (PasswordHashAlgorithmType)algorithmCode, iterationsCount) { Hash = hash };
            var wrapperUser = Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateUser(userId, login, pswdHash);
           
            return Registry.Factory.CreateUser(wrapperUser);
        }

        public IUser ImportUserFromDb(string login, Guid? id = null)
        {
            // The id is handed to ImportFromDb unchanged, including null. Any id choice is left to
            // the registry.
            var wrapperUser = UserLogger.LogCreating(() => Registry.PropertiesModelRegistry.SecurityModelRegistry.ImportFromDb(login, id));
            
            return Registry.Factory.CreateUser(wrapperUser);
        }

        public IPermission CreatePermission(string name, string code = null, string description = null, Guid? id = null)
        {
            // A null or empty code is replaced by a new random GUID string. For example,
            // CreatePermission("Read") gets a code such as a 36-character GUID text.
            if (string.IsNullOrEmpty(code))
            {
                code = Guid.NewGuid().ToString();
            }

            var wrapperPermission = Registry.EventLoggersSource.PermissionLogger.LogCreating(() => id.HasValue ? Registry.PropertiesModelRegistry.SecurityModelRegistry.CreatePermission(id.Value, name, code) : Registry.PropertiesModelRegistry.SecurityModelRegistry.CreatePermission(name, code));

            // An empty description is skipped here, unlike CreateRole, which assigns any non-null
            // description.
            if (!string.IsNullOrEmpty(description))
                wrapperPermission.Description = description;

            return Registry.Factory.CreatePermission(wrapperPermission);
        }

        public ISecurityAccessSubject GetSecurityAccessSubject(string id)
        {
            var wrapperSecurityAccessSubject = Registry.PropertiesModelRegistry.SecurityModelRegistry.GetSecuritySubject(id);
            // The factory's general Create result is cast with as, so a result that is not an
            // ISecurityAccessSubject comes back as null.
            return Registry.Factory.Create(wrapperSecurityAccessSubject) as ISecurityAccessSubject;
        }

        /// <summary>
        /// Each lookup below fetches the wrapper from the security model registry and converts it
        /// with the matching factory method.
        /// </summary>
        public IUser GetUser(string login)
        {
            var wrapperUser = Registry.PropertiesModelRegistry.SecurityModelRegistry.GetUserByLogin(login);
            return Registry.Factory.CreateUser(wrapperUser);
        }

        public IUser GetUser(Guid userId)
        {
            var wrapperUser = Registry.PropertiesModelRegistry.SecurityModelRegistry.GetUser(userId);
            return Registry.Factory.CreateUser(wrapperUser);
        }

        public Interfaces.IRole GetRole(Guid roleId)
        {
            var wrapperRole = Registry.PropertiesModelRegistry.SecurityModelRegistry.GetRole(roleId);
            return Registry.Factory.CreateRole(wrapperRole);
        }

        public IDepartment GetDepartment(Guid departmentId)
        {
            var wrapperDepartment = Registry.PropertiesModelRegistry.SecurityModelRegistry.GetDepartment(departmentId);
            return Registry.Factory.CreateDepartment(wrapperDepartment);
        }

        public IPosition GetPosition(Guid positionId)
        {
            var wrapperPosition = Registry.PropertiesModelRegistry.SecurityModelRegistry.GetPosition(positionId);
            return Registry.Factory.CreatePosition(wrapperPosition);
        }

        /// <summary>
        /// Builds one UserAccount for each user in the registry's AllUsers while a second object
        /// space, opened with the credentials in userAccount, is held in exclusive mode.
        /// </summary>
        public IEnumerable<UserAccount> GetUserAccounts(UserAccount userAccount)
        {
            var objSpace = Registry.ObjectSpace;
            // The current mode is recorded so that the outer finally block can restore it even
            // when an exception is thrown.
            var isExclusiveMode = objSpace.IsExclusiveMode;

            try
            {
                objSpace.EndExclusiveMode();

                var userAccs = new List<UserAccount>();
                var originalDriver = objSpace.Driver;
                // The new driver reuses provider, data source, port, catalog and schema from the
                // current driver. It takes only IntegratedSecurity, UserName and Password from
                // userAccount.
                var targetDriver = (Registry.OrmRegistry.CreateDriver(
                    originalDriver.ProviderType,
                    originalDriver.DataSource,
                    originalDriver.Port,
                    originalDriver.InitialCatalog,
                    userAccount.IntegratedSecurity,
                    userAccount.UserName,
                    userAccount.Password,
                    originalDriver.SchemaName));

                var targetSpace = Registry.OrmRegistry.CreateObjectSpace(targetDriver, Registry.CoreObjectManager.ModelManager, false);
                targetSpace.BeginExclusiveMode();

                try
                {
                    foreach (var model in Registry.PropertiesModelRegistry.SecurityModelRegistry.AllUsers)
                    {
                        // The account's password hash is rebuilt from the model's salt, algorithm,
                        // iteration count and hash bytes, so no plain password is involved.
                        userAccs.Add(new UserAccount
                        {
                            IntegratedSecurity = model.IsWindowsAutorization,
                            PasswordHash = new PasswordHash(model.PasswordSalt, (PasswordHashAlgorithmType)model.PasswordAlgorithm, model.PasswordIterationsCount) { Hash = model.PasswordHash },
                            UserName = model.Login
                        });
                    }
                }
                finally
                {
                    // This runs even if the loop throws. It ends exclusive mode first, then
                    // disposes the object space and then the driver, each only if it implements
                    // IDisposable.
                    targetSpace.EndExclusiveMode();
                    (targetSpace as IDisposable)?.Dispose();
                    (targetDriver as IDisposable)?.Dispose();
                }

                // An array copy of the collected accounts is returned.
                return userAccs.ToArray();
            }
            finally
            {
                // Exclusive mode is restored only if it was on at entry, so a space that was not
                // exclusive is left that way.
                if (isExclusiveMode)
                {
                    objSpace.BeginExclusiveMode();
                }
            }
        }

        #endregion

        #region Properties

        [MetaMemberType(MemberTypes.Role)]
        public IUser CurrentUser
        {
            get
            {
                // The factory result is cast with as, so CurrentUser is null when the wrapped user
                // does not map to an IUser.
                return Registry.Factory.Create(WrapperSecurityManager.CurrentUser) as IUser;
            }
        }

        public IModelCollection<IDepartment> AllDepartments
        {
            get
            {
                // On first read the member is created over the wrapped collection, with this
                // object as owner and the property name as its member name. Later reads reuse the
                // cached member and return its Collection.
                return (_allDepartmentsMember ?? (_allDepartmentsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment, IDepartment>(
                    WrapperSecurityManager.AllDepartments, this, "AllDepartments"))).Collection;
            }
        }

        public IModelCollection<IPermission> AllPermissions
        {
            get
            {
                return (_allPermissionsMember ?? (_allPermissionsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermission, IPermission>(
                    WrapperSecurityManager.AllPermissions, this, "AllPermissions"))).Collection;
            }
        }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CurrentUserCanEditGlobalStructure
        {
            get
            {
                return WrapperSecurityManager.CurrentUserCanEditGlobalStructure;
            }
        }

        [MetaMemberType(MemberTypes.Role)]
        public IRole SelectedRole
        {
            get
            {
                return Registry.Factory.Create(WrapperSecurityManager.SelectedRole) as IRole;
            }
            set
            {
                // Assigning null clears the selected role; otherwise the role's WrapperRole is
                // passed down.
                WrapperSecurityManager.SelectedRole = value != null ? value.WrapperRole : null;
            }
        }

        public IModelCollection<IPosition> AllPositions
        {
            get
            {
                return (_allPositionsMember ?? (_allPositionsMember = Registry.Factory.CreateCollectionMember<WrapperIPosition, IPosition>(
                    WrapperSecurityManager.AllPositions, this, "AllPositions"))).Collection;
            }
        }

        public IModelCollection<IRole> AllRoles
        {
            get
            {
                return (_allRolesMember ?? (_allRolesMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole, IRole>(
                    WrapperSecurityManager.AllRoles, this, "AllRoles"))).Collection;
            }
        }

        public IModelCollection<IUser> AllUsers
        {
            get
            {
                return (_allUsersMember ?? (_allUsersMember = Registry.Factory.CreateCollectionMember<WrapperIUser, IUser>(
                    WrapperSecurityManager.AllUsers, this, "AllUsers"))).Collection;
            }
        }

        [MetaMemberType(Attributes.MemberTypes.Attribute)]
        public IExternalAuthorization ExternalAuthorization
        {
            get
            {
                return Registry.Factory.Create(WrapperSecurityManager.ExternalAuthorization) as IExternalAuthorization;
            }
        }

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityManager WrapperSecurityManager { get; }

        /// <summary>
        /// Returns the same wrapped security manager, typed as a department owner.
        /// </summary>
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartmentOwner WrapperDepartmentOwner
        {
            get
            {
                return WrapperSecurityManager;
            }
        }

        #endregion


        /// <summary>
        /// Applies optional profile values to a new user. Each string is written only when it is
        /// neither null nor empty, and the photo only when it is non-null with at least one byte,
        /// so omitted arguments leave the wrapper's existing values.
        /// </summary>
        private void FillUser(WrapperIUser wrapperUser, string description = null, string email = null, string firstname = null, string lastname = null, 
            string im = null, string phone = null, byte[] photo = null, string additionalInfo = null, string web = null)
        {
            if (!string.IsNullOrEmpty(description))
            {
                wrapperUser.Description = description;
            }
            if (!string.IsNullOrEmpty(email))
            {
                wrapperUser.Email = email;
            }
            if (!string.IsNullOrEmpty(firstname))
            {
                wrapperUser.FirstName = firstname;
            }
            if (!string.IsNullOrEmpty(lastname))
            {
                wrapperUser.LastName = lastname;
            }
            if (!string.IsNullOrEmpty(im))
            {
                wrapperUser.Im = im;
            }
            if (!string.IsNullOrEmpty(phone))
            {
                wrapperUser.Phone = phone;
            }
            if (photo != null && photo.Length > 0)
            {
                wrapperUser.Photo = photo;
            }
            if (!string.IsNullOrEmpty(additionalInfo))
            {
                wrapperUser.AdditionalInfo = additionalInfo;
            }
            if (!string.IsNullOrEmpty(web))
            {
                wrapperUser.Web = web;
            }
        }
    }
}
