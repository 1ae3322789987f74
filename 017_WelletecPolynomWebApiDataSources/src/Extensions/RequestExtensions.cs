using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Requests.Base;

namespace Welletec.Polynom.Web.Api.Data.Sources.Extensions
{
    public static class RequestExtensions
    {
        /// <summary>
        /// Builds a by-id request from the object's own id and type, so the object can be fetched
        /// again by identifier.
        /// </summary>
        public static IGetByIdRequest ToGetByIdRequest(this IApiObject apiObject) => new GetByIdRequest
        {
            ObjectId = apiObject.ObjectId,
            TypeId = apiObject.ObjectType
        };
    }
}
