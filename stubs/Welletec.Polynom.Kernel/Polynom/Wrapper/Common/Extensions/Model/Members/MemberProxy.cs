// Stand-in for the catalogue engine: one member of a model object, as a publisher of its changes. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

/// <summary>
/// Stands for the member <see cref="MemberName"/> of <see cref="Owner"/> where a publisher is expected, so
/// that a subscriber hears of that member's changes only.
/// </summary>
public class MemberProxy : IPublisher
{
    public MemberProxy(IModelObject owner, string memberName)
    {
        Owner = owner;
        MemberName = memberName;
    }

    public IModelObject Owner { get; }

    public string MemberName { get; }
}
