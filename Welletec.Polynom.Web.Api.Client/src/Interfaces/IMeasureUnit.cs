using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Единица измерения
/// </summary>
[JsonDerivedType(typeof(MeasureUnit))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IMeasureUnit : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveCode, IHaveId, INamedObject, IHaveName
{
    /// <summary>
    /// Полное обозначение
    /// </summary>
   string Designation { get; set; }

    /// <summary>
    /// Литературное обозначение
    /// </summary>
   string LiteralDesignation { get; set; }

    /// <summary>
    /// Международное литературное обозначение
    /// </summary>
   string InternationalLiteralDesignation { get; set; }

    /// <summary>
    /// Код ОКЕИ
    /// </summary>
   string? CodeOkei { get; set; }

    /// <summary>
    /// Условное обозначение ОКЕИ
    /// </summary>
   string? InternationalDesignationOkei { get; set; }

    /// <summary>
    /// Коэффициент масштабирования относительно эквивалентной единицы измерения в СИ
    /// </summary>
   double FromBasicFactor { get; set; }

    /// <summary>
    /// Смещение от значения в эквивалентной единице измерения в СИ
    /// </summary>
   double FromBasicOffset { get; set; }

    /// <summary>
    /// Единица измерения основная
    /// </summary>
    /// <remarks>
    /// Является ли данная единица измерения базовой для набора единиц измерения, описывающих данный физический параметр
    /// </remarks>
   bool IsBasic { get; set; }

    /// <summary>
    /// Физический параметр, к которому принадлежит данная единица
    /// </summary>
   IIdentifiableObject MeasureEntity { get; set; }

    /// <summary>
    /// Универсальный идентификатор
    /// </summary>
   System.Guid Uid { get; set; }

}
