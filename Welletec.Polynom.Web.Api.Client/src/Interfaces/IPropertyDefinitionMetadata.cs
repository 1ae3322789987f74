using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Метаданные
/// </summary>
[JsonDerivedType(typeof(PropertyDefinitionMetadata))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyDefinitionMetadata
{
   /// <summary>
   /// Metadata of the comparison operations listed for this property type. The list is declared
   /// non-nullable, so an empty list, not null, means no operations are listed. It sits alongside
   /// IsComparable and PropertyType below.
   /// </summary>
   System.Collections.Generic.List<ICompareOperationMetadata> CompareOperationsMetadata { get; set; }

    /// <summary>
    /// Отображаемое имя.
    /// </summary>
   string DisplayName { get; set; }

    /// <summary>
    /// Может ли быть экземпляр данного типа
    /// </summary>
    /// <remarks>
    /// сравнен с другим экземпляром.
    /// </remarks>
   bool IsComparable { get; set; }

    /// <summary>
    /// Тип свойства.
    /// </summary>
   PropertyType PropertyType { get; set; }

}
