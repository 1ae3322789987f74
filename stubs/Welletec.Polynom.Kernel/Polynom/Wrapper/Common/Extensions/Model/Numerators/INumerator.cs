// Stand-in for the catalogue engine: a numerator, which gives the next number of a counter by a template. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators
{
    public interface INumerator : IModelObject
    {
        INumeratorOwner Owner { get; }

        ulong Counter { get; }

        ulong CounterStartNumber { get; set; }

        string NumberTemplate { get; set; }

        /// <summary> Sets the counter back to its start number. </summary>
        void ResetCounter();
    }
}
