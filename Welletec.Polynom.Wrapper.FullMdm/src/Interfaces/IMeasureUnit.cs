using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс единицы измерений.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IMeasureUnit : IDeleteableApiObject, ICodeableApiObject, IAbleToHaveChangeableName
{
    string Description { get; }
    Guid Id { get; }
    #region Свойства

    /// <summary>
    /// Свойство, которое показывает, является ли данная единица исходной в соответствии с установленными отношениями между единицами.
    /// </summary>
    [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
    bool IsBasic { get; }
    
    /// <summary>
    /// Обозначение.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string Designation { get; set; }

    /// <summary>
    /// Из основной единицы в эту множитель.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    double FromBasicFactor { get; set; }
    
    /// <summary>
    /// Из основной единицы в эту смещение.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    double FromBasicOffset { get; set; }
    
    /// <summary>
    /// Измерение.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    IMeasureEntity MeasureEntity { get; }
    
    /// <summary>
    /// Код в соответствии с Общероссийским классификатором единиц измерения.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string CodeOkei { get; set; }

    /// <summary>
    /// Международное обозначение Общероссийского классификатора единиц измерения.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string InternationalDesignationOkei { get; set; }

    /// <summary>
    /// Международное буквенное обозначение.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string InternationalLiteralDesignation { get; set; }

    /// <summary>
    /// Буквенное обозначение.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string LiteralDesignation { get; set; }

    /// <summary>
    /// Статистика использования.
    /// </summary>
    IReadOnlyList<IStatisticItem> Statistic { get; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit WrapperMeasureUnit { get; }

    #endregion
    
    #region Методы

    /// <summary>
    /// Конвертировать в заданную единицу.
    /// </summary>
    /// <param name="dstUnit">Конечная единица измерения.</param>
    /// <param name="value">Значение.</param>
    /// <returns>Число с конечной единицей измерения.</returns>
    double ConvertTo(IMeasureUnit dstUnit, double value);

    /// <summary>
    /// Конвертировать в основную единицу.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Число с основной единицей измерения.</returns>
    double ConvertToBasicUnit(double value);

    /// <summary>
    /// Конвертировать из основной единицы в данную.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Число с данной как конечной единицей измерения.</returns>
    double ConvertFromBasicUnit(double value);

    #endregion
}
