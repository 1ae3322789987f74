/*
 * Declares a records group bounded by opening and closing times, which System.Text.Json serializes
 * polymorphically, with TimedRecordsGroup as its one registered derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Временная (транзакционная или нет) категория записей
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TimedRecordsGroup))]
public interface ITimedRecordsGroup : IIdentifiableObject, IHaveWriteAccess
{
    /// <summary>
    /// Plain DateTime, not nullable, so a group always carries some closing time and null cannot
    /// mark a group as open.
    /// </summary>
    DateTime ClosingDateTime { get; set; }
    DateTime OpeningDateTime { get; set; }
}
