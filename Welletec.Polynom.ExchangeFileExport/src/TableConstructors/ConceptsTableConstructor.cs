/*
 * Builds the concepts table, one row per concept keyed by absolute code. A concept is added
 * together with any of its super concepts still missing, with ancestors first. Each newly added
 * concept also sends its property sources to the manager's ConceptPropertiesTableConstructor.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors;

public class ConceptsTableConstructor : ITableConstructor
{
    public Table Table { get; set; }

    public ConceptsTableConstructor(TableConstructorsManager tableConstructors)
    {
        TableConstructorsManager = tableConstructors;
        Table = new Table(GetHeaders(), Const.CONCEPTS, Const.CODE);
    }

    public TableConstructorsManager TableConstructorsManager { get; }

    /// <summary>
    /// Walks up SuperConcept until it reaches null or a code already in the table, then reverses
    /// the list. Example: for C under B under A with A already present, the list [C, B] becomes [B,
    /// C], so B's row precedes C's.
    /// </summary>
    public void AddContract(IConcept concept)
    {
        if (!Table.Contains(concept.AbsoluteCode))
        {
            var contracts = new List<IConcept>();
            IConcept c = concept;
            while (c != null && !Table.Contains(c.AbsoluteCode))
            {
                contracts.Add(c);
                c = c.SuperConcept;
            }

            contracts.Reverse();
            foreach (var cont in contracts)
            {
                AddRow(cont);
                // Property sources are exported in the same ancestor-first order as the rows.
                TableConstructorsManager.ConceptPropertiesTableConstructor.AddRowsConceptPropertiesPublic(
                    cont.ConceptPropertySources);
            }
        }
    }

    /// <summary>
    /// The code check repeats AddContract's so a direct call cannot add a second row for the same
    /// code.
    /// </summary>
    private void AddRow(IConcept concept)
    {
        if (Table.Contains(concept.AbsoluteCode))
        {
            return;
        }

        var headerValues = new List<KeyValuePair<string, string>>();
        FillCollection(headerValues, Const.CONCEPT, concept.Name);
        // A root concept has no super concept, so this cell gets null.
        FillCollection(headerValues, Const.SUPERCONCEPT_CODE, concept.SuperConcept?.AbsoluteCode);
        FillCollection(headerValues, Const.CODE, concept.AbsoluteCode);
        FillCollection(headerValues, Const.DESCRIPTION, concept.Description.ToPlainText());
        Table.AddRow(headerValues);
    }

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
    {
        TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
    }

    public List<string> GetHeaders()
    {
        return new List<string>()
        {
            Const.CONCEPT, Const.SUPERCONCEPT_CODE, Const.CODE, Const.DESCRIPTION
        };
    }
}
