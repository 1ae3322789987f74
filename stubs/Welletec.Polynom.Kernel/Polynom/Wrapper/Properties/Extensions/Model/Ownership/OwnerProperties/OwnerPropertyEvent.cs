// Stand-in for the catalogue engine: OwnerPropertyEvent, the event an owner property emits when its value changes. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public class OwnerPropertyEvent : Event
    {
        public OwnerPropertyEvent(PropertyValueDifference difference)
        {
            Difference = difference;
        }

        /// <summary> What changed in the owner's property. </summary>
        public PropertyValueDifference Difference { get; }
    }
}
