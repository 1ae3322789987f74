// Stand-in for the catalogue engine: the event of a property of a model object that got another value. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;

/// <summary>
/// Emitted after the property <see cref="PropertyEvent.PropertyName"/> of the publisher got another value.
/// </summary>
public class PropertyChangedEvent : PropertyEvent
{
    public PropertyChangedEvent(string propertyName)
        : base(propertyName)
    {
    }
}
