/*
 * Reads and changes the options of the session's current user: general view and autosave flags,
 * enable states for restricted lists, and notification channel flags. Each method first resolves
 * Session.SecurityManager.CurrentUser and throws the user-not-found error when it is null. Updates
 * are partial: only values the request carries are written, and the changes run inside the base
 * Transaction helper. UpdateAsync returns the mapped options; SetUserNotificationsOptions returns
 * nothing.
 */
#region Usings

using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Exceptions;
using IUser = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser;
using IUserOptions = Welletec.Polynom.Web.Api.Client.Interfaces.IUserOptions;
using IUserOptionsForRestrictedList = Welletec.Polynom.Web.Api.Client.Interfaces.IUserOptionsForRestrictedList;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

#endregion Usings

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Security
{
    /// <inheritdoc cref="IUserOptionsDataService"/>
    public class UserOptionsDataService : DataService<Welletec.Polynom.Web.Api.Client.Models.UserOptions>, IUserOptionsDataService
    {
        /// <summary>
        /// The session goes to the base class, which exposes it as Session for every method here.
        /// </summary>
        public UserOptionsDataService(ISession session) : base(session)
        {
        }

        #region Get

        /// <inheritdoc cref="IUserOptionsDataService.GetAsync(CancellationToken)"/>
        public async Task<IUserOptions> GetAsync(CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            var apiUser = Session.SecurityManager.CurrentUser ?? throw DataNotFoundException.User();
            return UserOptionsMapper.ToUserOptions(apiUser.Options);
        }

        /// <inheritdoc cref="IUserOptionsDataService.GetUserOptionsForRestrictedListAsync(IIdentifierRequest, CancellationToken)"/>
        public async Task<IUserOptionsForRestrictedList> GetUserOptionsForRestrictedListAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            var user = Session.SecurityManager.CurrentUser ?? throw DataNotFoundException.User();
            // Takes the first entry whose restricted list ObjectId equals the requested one. No
            // match raises the user-options-not-found error.
            var option = user.Options.AdditionalUserOptions.UserOptionsForRestrictedLists
                .FirstOrDefault(c => c.RestrictedList.ObjectId == request.ObjectId);
            if (option == null) throw DataNotFoundException.UserOptions();
            return UserOptionsForRestrictedListMapper.ToUserOptionsForRestrictedList(option);
        }
        #endregion Get

        #region Update

        /// <inheritdoc cref="IUserOptionsDataService.UpdateAsync(IUpdateUserOptionsRequest, CancellationToken)"/>
        public async Task<IUserOptions> UpdateAsync(IUpdateUserOptionsRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            return Transaction(Session, () =>
            {
                // Applies to the current user only; no user identifier is taken from the request.
                var options = (Session.SecurityManager.CurrentUser ?? throw DataNotFoundException.User()).Options;
                var additionalOptions = options.AdditionalUserOptions;
                // HasValue marks a field the request actually carries; absent fields leave the
                // stored option unchanged.
                if (request.ViewApplicableOnly.HasValue) options.ViewApplicableOnly = request.ViewApplicableOnly.Value;
                if (request.ObjectAutoSave.HasValue) options.ObjectsAutoSave = request.ObjectAutoSave.Value;
                if (request.AdditionalUserOptions.HasValue)
                {
                    if (request.AdditionalUserOptions.Value.IsSuitableForAllRestrictedLists.HasValue)
                        options.AdditionalUserOptions.IsSuitableForAllRestrictedLists = request.AdditionalUserOptions.Value.IsSuitableForAllRestrictedLists.Value;
                    if (request.AdditionalUserOptions.Value.IsWithoutAllRestrictedLists.HasValue)
                        options.AdditionalUserOptions.IsWithoutAllRestrictedLists = request.AdditionalUserOptions.Value.IsWithoutAllRestrictedLists.Value;
                    if (request.AdditionalUserOptions.Value.UserOptionsForRestrictedLists.HasValue)
                        foreach (var item in request.AdditionalUserOptions.Value.UserOptionsForRestrictedLists.Value)
                        {
                            // Only existing entries can be changed; none are created. An unknown
                            // ObjectId throws out of the delegate after earlier items and flags in
                            // it were already set.
                            var option = additionalOptions.UserOptionsForRestrictedLists
                                .FirstOrDefault(c => c.RestrictedList.ObjectId == item.ObjectId) ??
                                         throw DataNotFoundException.UserOptions();

                            // A null IsEnabled leaves that entry's state as it is.
                            if (item.IsEnabled != null) option.IsEnabled = (bool)item.IsEnabled;
                        }
                }
                return UserOptionsMapper.ToUserOptions(options);
            });
        }
        #endregion Update

        #region UserNotification

        /// <inheritdoc cref="IUserOptionsDataService.GetUserNotificationsOptions(CancellationToken)"/>
        public async Task<IUserNotificationsOptions> GetUserNotificationsOptions(CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            var user = Session.SecurityManager.CurrentUser ?? throw DataNotFoundException.User();
            return UserNotificationOptionsMapper.ToUserNotificationOptions(user.SecurityManager.CurrentUser.Options.UserNotificationOptions);
        }

        /// <summary>
        /// Sets or clears one bit and leaves the others intact. For example, flags Email|Toast with
        /// Toast and false become Email; flags Email with Toast and true become Email|Toast.
        /// </summary>
        private void SetFlag(ref NotificationTypes apiFlags, NotificationTypes apiFlag, bool condition)
        {
            if (condition)
                apiFlags |= apiFlag;
            else
                apiFlags &= ~apiFlag;
        }

        /// <inheritdoc cref="IUserOptionsDataService.SetUserNotificationsOptions(IUpdateUserNotificationsOptionsRequest, CancellationToken)"/>
        public async Task SetUserNotificationsOptions(IUpdateUserNotificationsOptionsRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            Transaction(Session, () =>
            {
                var user = Session.SecurityManager.CurrentUser ?? throw DataNotFoundException.User();
                // Starting from the stored flags keeps any notification types other than Email and
                // Toast unchanged.
                var notificationFlags = user.Options.UserNotificationOptions.NotificationTypes; //Все уведомления

                // Both request values are plain bools, so each call always sets or clears its bit.
                SetFlag(ref notificationFlags, NotificationTypes.Email, request.RecieveEmailTicketEvents);
                SetFlag(ref notificationFlags, NotificationTypes.Toast, request.RecievePopupTicketEvents);
                
                // notificationFlags is a local copy of an enum value, so the change takes effect
                // only through this assignment back.
                user.Options.UserNotificationOptions.NotificationTypes = notificationFlags;
            });
        }
        #endregion UserNotification
    }
}
