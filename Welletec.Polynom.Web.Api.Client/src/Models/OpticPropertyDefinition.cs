using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Визуальный параметр вариативного SOLID-объекта
/// </summary>
public class OpticPropertyDefinition : PropertyDefinition, IOpticPropertyDefinition;
