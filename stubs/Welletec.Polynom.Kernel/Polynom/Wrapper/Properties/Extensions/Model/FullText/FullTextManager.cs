// Stand-in for the catalogue engine: FullTextManager, the full text index of a storage (FullText). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText
{
    /// <summary>
    /// The stand-in's index is built at once when it is loaded, so it is never busy.
    /// </summary>
    public class FullTextManager
    {
        /// <summary> Set by the one who loaded the index once it may be used. </summary>
        public bool Initialized { get; set; }

        public bool IsActive => Initialized;

        public bool Busy => false;

        /// <summary> How much of the index is loaded, in percent. </summary>
        public int Percent => Busy ? 0 : 100;
    }
}
