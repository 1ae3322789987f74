// Stand-in for the catalogue engine: lookups of a classifier's own members. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel;

public static class RunTimeClassifierExtensions
{
    /// <summary>
    /// The classifier's own member that stands for <paramref name="member"/> (a member of a superclass or an
    /// interface of it): the member of the same name.
    /// </summary>
    public static IRunTimeClassifierMember GetValidRunTimeClassifierMember(this IRunTimeClassifier classifier, IRunTimeClassifierMember member)
    {
        return classifier[member.Name];
    }

    /// <summary>
    /// The classifier's role that leads to <paramref name="end"/>.
    /// </summary>
    public static IRunTimeRole GetRole(this IRunTimeClassifier classifier, IRunTimeAssociationEnd end)
    {
        return classifier.AllMembers.OfType<IRunTimeRole>().FirstOrDefault(t => t.AssociationEnd == end)
               ?? throw new KeyNotFoundException($"{classifier.Name} has no role to {end.Name}.");
    }
}
