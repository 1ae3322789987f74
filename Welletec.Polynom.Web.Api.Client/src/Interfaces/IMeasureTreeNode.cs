using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Узел дерева просмотра единиц измерений и физических параметров
/// </summary>
[JsonDerivedType(typeof(MeasureTreeNode))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IMeasureTreeNode : ITreeNode
{
    /// <summary>
    /// Является ли объект базовой единицей измерения
    /// </summary>
   bool? IsBasicMeasureUnit { get; set; }

}
