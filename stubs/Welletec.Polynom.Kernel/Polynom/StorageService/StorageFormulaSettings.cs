// Stand-in for the catalogue engine: a formula of a storage in the stand-in's settings. Not the real engine.
namespace Welletec.Polynom.StorageService
{
    public class StorageFormulaSettings
    {
        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary> What the formula computes: an expression of System.Data's expression language over the owner's other properties, each named by its definition's code ("[WIDTH] * [HEIGHT]"). </summary>
        public string Body { get; set; }
    }
}
