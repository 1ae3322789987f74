using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Информация об использовании формул в составном свойстве
/// </summary>
/// <remarks>
/// Специальное представление, выводится в таблицу кэша formulas
/// </remarks>
[JsonDerivedType(typeof(PropertyFormulaInfo))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyFormulaInfo
{
    /// <summary>
    /// Формула
    /// </summary>
   IIdentifiableObject FormulaInfo { get; set; }

    /// <summary>
    /// Формула в столбце
    /// </summary>
   ITablePropertyColumnFormula? TablePropertyColumnFormula { get; set; }

    /// <summary>
    /// Формула в строке
    /// </summary>
   ITablePropertyRowFormula? TablePropertyRowFormula { get; set; }

}
