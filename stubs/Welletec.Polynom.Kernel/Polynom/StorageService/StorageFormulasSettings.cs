// Stand-in for the catalogue engine: the formulas a storage of the stand-in's settings holds. Not the real engine.
namespace Welletec.Polynom.StorageService
{
    /// <summary>
    /// The formulas a storage holds from its first opening, as the storage's <c>Formulas</c> section of the settings lists
    /// them: a <c>Group</c> of the formula catalog and its <c>Formulas[]</c>, each of <c>Name</c>, <c>Code</c> and <c>Body</c>.
    /// </summary>
    public class StorageFormulasSettings
    {
        public string Group { get; set; }

        public List<StorageFormulaSettings> Formulas { get; set; } = [];
    }
}
