// Stand-in for the catalogue engine: the event of a change of one property of a model object. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;

/// <summary>
/// Emitted when the property <see cref="PropertyName"/> of the publisher changes.
/// </summary>
public class PropertyEvent : Event
{
    public PropertyEvent(string propertyName)
    {
        PropertyName = propertyName;
    }

    public string PropertyName { get; }
}
