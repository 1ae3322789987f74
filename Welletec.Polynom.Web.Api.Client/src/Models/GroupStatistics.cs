/*
 * Plain counters describing a group's contents, each defaulting to zero.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGroupStatistics" />
public class GroupStatistics : IGroupStatistics
{
    /// <summary>
    /// No relation between this total and the other three counts is enforced here.
    /// </summary>
    public int AllObjectsCount { get; set; }
    public int GroupsCount { get; set; }
    public int ObjectsCount { get; set; }
    public int SubGroupsCount { get; set; }
}
