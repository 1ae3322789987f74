/*
 * Reads and updates the option set of the user currently signed in to the session, turning the
 * session's option objects into API models through the mappers. All three operations start from
 * Session.SecurityManager.CurrentUser and report a missing user as a user not-found error, so they
 * work only with a signed-in session. Reads go through Run or Task.Run. UpdateAsync changes the
 * live option objects inside Repository.TransactionAsync and then maps those same objects back, so
 * the returned model shows the changes just made.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.UserOptions;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Exceptions;
using ISession = Welletec.Polynom.Api.ISession;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Security;

/// <summary>
/// Only the current user's options are reachable here; no method takes an identifier for another
/// user.
/// </summary>
public class UserOptionsRepository : Repository<UserOptions>, IUserOptionsRepository
{
    public UserOptionsRepository(ISession session) : base(session)
    {
    }

    public async Task<IUserOptions> GetAsync(CancellationToken cancellationToken = default!)
    {
        return await Run(() =>
        {
            var user = Session.SecurityManager.CurrentUser;
            if (user is null)
                throw DataNotFoundException.User();

            return UserOptionsMapper.ToUserOptions(user.Options);
        }, cancellationToken);
    }

    public async Task<IUserOptionsForRestrictedList> GetUserOptionsForRestrictedListAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default!)
    {
        return await Task.Run(() =>
        {
            var user = Session.SecurityManager.CurrentUser;
            if (user is null)
                throw DataNotFoundException.User();

            // Picks the first per-list option entry whose RestrictedList.ObjectId equals
            // request.ObjectId. When none matches, the ?? throws a user-options not-found error
            // instead of handing null to the mapper.
            return UserOptionsForRestrictedListMapper.ToUserOptionsForRestrictedList(
                user.Options.AdditionalUserOptions.UserOptionsForRestrictedLists.FirstOrDefault(c =>
                    c.RestrictedList.ObjectId == request.ObjectId) ?? throw DataNotFoundException.UserOptions());
        }, cancellationToken);
    }
    
    public async Task<IUserOptions> UpdateAsync(IUpdateUserOptionsRequest request, CancellationToken cancellationToken = default!)
    {
        return await Repository.TransactionAsync(Session, () =>
        {
            var user = Session.SecurityManager.CurrentUser ?? throw DataNotFoundException.User();

            var userOptions = user.Options;
            var additionalUserOptions = userOptions.AdditionalUserOptions;
            
            // Each field is optional, and a null in the request leaves the stored value alone. For
            // example, a request carrying only ObjectAutoSave = true changes just ObjectsAutoSave.
            if (request.ViewApplicableOnly.HasValue)
            {
                userOptions.ViewApplicableOnly = request.ViewApplicableOnly.Value;
            }
            
            if (request.ObjectAutoSave.HasValue)
            {
                userOptions.ObjectsAutoSave = request.ObjectAutoSave.Value;
            }
            
            if (request.AdditionalUserOptions.HasValue)
            {
                if (request.AdditionalUserOptions.Value.IsSuitableForAllRestrictedLists.HasValue)
                {
                    userOptions.AdditionalUserOptions.IsSuitableForAllRestrictedLists =
                        request.AdditionalUserOptions.Value.IsSuitableForAllRestrictedLists.Value;
                }
                
                if (request.AdditionalUserOptions.Value.IsWithoutAllRestrictedLists.HasValue)
                {
                    userOptions.AdditionalUserOptions.IsWithoutAllRestrictedLists =
                        request.AdditionalUserOptions.Value.IsWithoutAllRestrictedLists.Value;
                }
                
                if (request.AdditionalUserOptions.Value.UserOptionsForRestrictedLists.HasValue)
                {
                    // Per-list options left out of the request are untouched. An item whose
                    // ObjectId matches no existing entry makes the whole call throw, so this
                    // method can only change per-list options, never create them.
                    foreach (var item in request.AdditionalUserOptions.Value.UserOptionsForRestrictedLists.Value)
                    {
                        // Matching here goes through RestrictedList.ObjectId, as in the
                        // single-list read.
                        var optionsForRestrictedList = additionalUserOptions.UserOptionsForRestrictedLists.FirstOrDefault(c => c.RestrictedList.ObjectId == item.ObjectId)
                                                           ?? throw DataNotFoundException.UserOptions();

                        // A null IsEnabled keeps the current setting for that list.
                        if (item.IsEnabled.HasValue)
                        {
                            optionsForRestrictedList.IsEnabled = item.IsEnabled.Value;
                        }
                    }
                }
            }

            // Maps the same userOptions instance that was just changed, so the response carries
            // the updated values.
            return UserOptionsMapper.ToUserOptions(userOptions);
        }, cancellationToken);
    }
}
