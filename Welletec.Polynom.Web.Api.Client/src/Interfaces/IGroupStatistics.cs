/*
 * Four int counters: all objects, groups, objects and subgroups. JSON writes GroupStatistics by
 * its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GroupStatistics))]
public interface IGroupStatistics
{
    int AllObjectsCount { get; set; }
    int GroupsCount { get; set; }
    int ObjectsCount { get; set; }
    int SubGroupsCount { get; set; }
}
