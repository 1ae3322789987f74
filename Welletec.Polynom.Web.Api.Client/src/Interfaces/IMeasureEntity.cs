using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Физический параметр
/// </summary>
[JsonDerivedType(typeof(MeasureEntity))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IMeasureEntity : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveCode, IHaveId, INamedObject, IHaveName
{
    /// <summary>
    /// Универсальный идентификатор
    /// </summary>
   System.Guid Uid { get; set; }

    /// <summary>
    /// Единица СИ для данного параметра
    /// </summary>
   IIdentifiableObject? BasicUnit { get; set; }

}
