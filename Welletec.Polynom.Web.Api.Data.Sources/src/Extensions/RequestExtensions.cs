/*
 * Turns an API object into a get-by-id request carrying its object id. The API object type is cast
 * to the client's identifiable-object type by numeric value, so the mapping holds only where both
 * enums use the same numbers.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Sources.Extensions
{
    public static class RequestExtensions
    {
        public static IGetByIdRequest ToGetByIdRequest(this IApiObject apiObject) => new GetByIdRequest
        {
            ObjectId = apiObject.ObjectId,
            TypeId = (IdentifiableObjectType)apiObject.ObjectType
        };
    }
}
