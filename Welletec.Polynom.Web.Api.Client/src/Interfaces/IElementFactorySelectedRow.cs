/*
 * Identifies a table row chosen in the element designer by two absolute codes, one for the table
 * and one for the row inside it.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Строка таблицы, заданная в конструкторе элемента.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementFactorySelectedRow))]
public interface IElementFactorySelectedRow
{
    string AbsoluteCodeTable { get; set; }
    string AbsoluteCodeRow { get; set; }
}
