/*
 * Builds the formulas table: one row per formula, holding the target it is attached to plus its
 * folder, name, description, code, body and parameters. Each public or internal entry point turns
 * its context into a FormulaStringOption and calls AddRow. AddRow also follows
 * EvaluateFormula('code') calls in the body and parameters, adding the called formulas with empty
 * options. The _formulasBeingExpanded set is shared across that recursion and stops cycles.
 * AddValues is handed to the table to merge the target cell of an existing row.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System.Text;
using System.Text.RegularExpressions;
using Welletec.Polynom.Common;
using Environment = System.Environment;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
    public class FormulasTableConstructor : ITableConstructor
    {
        #region Params

        public Table Table { get; set; }
        public FormulasTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            TableConstructorsManager = tableConstructorsManager;
            var headers = GetHeaders();
            Table = new Table(headers, Const.FORMULAS, Const.CODE);
            Table.InitDelegate(AddValues);
        }
        /// <summary>
        /// Merges a new target into an existing row, where targets are stored one per line. A cell
        /// holding A and B stays unchanged for new value B; for C it becomes A, B, C on three
        /// lines. Other cells of the old row are left as they were.
        /// </summary>
        private void AddValues(List<KeyValuePair<string, string>> values, List<string> oldRow)
        {
            var epidIndex = Table.Headers.FindIndex(h => h == Const.ELEMENTSCONCEPTSPROPERTIES);
            var old = oldRow.ElementAt(epidIndex);
            var oldKeys = old.Split([Environment.NewLine], StringSplitOptions.None);
            var newValue = values.Find(h => h.Key == Const.ELEMENTSCONCEPTSPROPERTIES).Value;
            if (!oldKeys.Contains(newValue))
            {
                old += Environment.NewLine + newValue;
                oldRow[epidIndex] = old;
            }
        }
        public TableConstructorsManager TableConstructorsManager { get; }

        /// <summary>
        /// Holds only the codes on the current AddRow call chain. Entries leave when their
        /// expansion ends, so a formula called from two unrelated places is expanded each time.
        /// </summary>
        private readonly HashSet<string> _formulasBeingExpanded = new HashSet<string>();

        #endregion //Params

        #region AddRow

        private void AddRow(IFormula formula, FormulaStringOption options)
        {
            var values = new List<KeyValuePair<string, string>>();
            FillCollection(values, Const.ELEMENTSCONCEPTSPROPERTIES, GetElementPropertyString(options));
            FillCollection(values, Const.FOLDER, GetPathString(formula));
            FillCollection(values, Const.NAME, formula.Name);
            FillCollection(values, Const.DESCRIPTION, formula.Description.ToPlainText());
            FillCollection(values, Const.CODE, formula.Code);
            FillCollection(values, Const.BODY, formula.Body);
            FillCollection(values, Const.PARAMETERS, GetFormulaParameters(formula.Parameters));
            Table.AddRow(values);
            // The row is added before this guard, which stops only expansion. For A calling B and
            // B calling A: A is added and expanded, then B, then A is added again and returns
            // here.
            if (!_formulasBeingExpanded.Add(formula.Code))
                return;
            try
            {
                AddEvaluatorFormulaItems(formula.Body);
                foreach (var p in formula.Parameters)
                {
                    AddEvaluatorFormulaItems(p.Body);
                }
            }
            finally
            {
                _formulasBeingExpanded.Remove(formula.Code);
            }
        }

        private void AddEvaluatorFormulaItems(string body)
        {
            const string evaluateFormula = "EvaluateFormula";
            if (body.Contains(evaluateFormula))
            {
                // Line breaks and tabs are removed so a call split as EvaluateFormula( on one line
                // and 'code') on the next still matches, because the pattern needs (' adjacent.
                var bodyOneLine = AsOneLine(body);
                var names = GetFunctionBody(bodyOneLine, evaluateFormula);
                foreach (var name in names)
                {
                    // Codes with no matching formula in the session are skipped without error.
                    var evFormula = TableConstructorsManager.Session.Objects.GetByCode<IFormula>(name);
                    if (evFormula is not null)
                    {
                        // A called formula is added with empty options, so its target cell holds
                        // only the separator. Two formulas that call each other are stopped in
                        // AddRow, which skips expanding a formula already being expanded.
                        AddRow(evFormula, new FormulaStringOption());
                    }
                }
            }
        }

        /// <summary>
        /// Lazily yields the text between (' and ') of each call, once per occurrence. E.g.
        /// EvaluateFormula('F1') + EvaluateFormula('F2') yields F1, then F2. The captured text
        /// cannot contain ), and the function name enters the pattern unescaped.
        /// </summary>
        public static IEnumerable<string> GetFunctionBody(string body, string function)
        {
            var r = new Regex(function + @"\('([^)]*)'\)");
            var matches = r.Matches(body);
            foreach (Match m in matches)
            {
                yield return m.Groups[1].Value;
            }
        }
        
        /// <summary>
        /// Removes every \n, \t and \r rather than replacing them, so text on either side of a
        /// break is joined; null gives an empty string.
        /// </summary>
        private static string AsOneLine(string source)
        {
            if (source is null)
                return string.Empty;
            var denied = new [] { '\n', '\t', '\r'};
            var sb = new StringBuilder();
            foreach (var x in source.Where(ch => !denied.Contains(ch)))
            {
                sb.Append(x);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gives one Name=Body line per parameter: x with body 1 and y with body 2 give x=1 and y=2
        /// on two lines. No parameters give an empty string.
        /// </summary>
        private string GetFormulaParameters(IEnumerable<IFormulaParameter> parameters)
        {
            var par = string.Empty;
            var first = true;
            foreach (var parameter in parameters)
            {
                if (!first)
                {
                    par += Environment.NewLine;
                }
                else
                {
                    first = false;
                }
                par += $"{parameter.Name}={parameter.Body}";
            }
            return par;
        }

        /// <summary>
        /// Builds the path from the owning group up to the root, so group Sub inside Root gives
        /// Root/Sub. The formula must have an owning group, since its name is read before the loop.
        /// </summary>
        private string GetPathString(IFormula formula)
        {
            var parent = formula.OwnerGroup;
            var path = string.Empty;
            path = parent.Name;
            parent = parent.ParentGroup;
            while (parent is not null)
            {
                path = $"{parent.Name}/{path}";
                parent = parent.ParentGroup;
            }
            return path;
        }

        /// <summary>
        /// Element code, Const.Separator and property code, then $column for table formulas, $row
        /// when RowNumber is not 0, and # for group or overlapped formulas. E.g. E, P, column 7,
        /// row 2 give E, separator, P$7$2. Null codes add nothing.
        /// </summary>
        private string GetElementPropertyString(FormulaStringOption options)
        {
            var path = string.Empty;
            path += options.ElementCode + Const.Separator;
            path += options.ConceptPropertyCode;
            if (options.IsTableFormula)
            {
                path += "$" + options.TableColumnCode;
            }
            if (options.RowNumber is not 0)
            {
                path += "$" + options.RowNumber;
            }
            if (options.IsGroupPropFormula || options.FormulaOverlapped)
            {
                path += "#";
            }
            return path;
        }

        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }
        #endregion //AddRow

        #region GetHeaders
        public List<string> GetHeaders()
        {
            return new List<string>() { Const.ELEMENTSCONCEPTSPROPERTIES, Const.FOLDER, Const.NAME, Const.DESCRIPTION, Const.CODE, Const.BODY, Const.PARAMETERS };
        }

        #endregion //GetHeaders

        #region Add
        internal void AddEvaluationPropertyInfo(IProperty property)
        {
            // With UsePropertyValue set, the appointed formula serves as fallback; nothing is
            // added when neither formula exists.
            if (property.EvaluationPropertyInfo.Formula is null && !property.EvaluationPropertyInfo.UsePropertyValue)
                return;
            var options = GetOptions(property);
            var formula= property.EvaluationPropertyInfo.Formula ?? property.EvaluationPropertyInfo.AppointedFormula?.Formula;
            if (formula is null)
                return;
            AddRow(formula, options);
        }

        /// <summary>
        /// Distinguishes three owners: an element factory table row, using its AbsoluteCode; a
        /// table property row, targeting one cell; and any other owner, using UniqueId if
        /// available, else Id.
        /// </summary>
        private FormulaStringOption GetOptions(IProperty property)
        {
            var options = new FormulaStringOption();
            var info = property.EvaluationPropertyInfo;
            options.FormulaOverlapped = info.UsePropertyValue;
            if (property.Owner is IElementFactoryTableRow elRow)
            {
                options.ConceptPropertyCode = GetConceptPropertySourceCode(property);
                options.ElementCode = elRow.AbsoluteCode;
            }
            else if (property.Owner is ITablePropertyRow trow)
            {
                options.IsTableFormula = true;
                var owner = trow.Owner;
                var value = trow.OwningValue;
                var qualifier = value.Qualifier;
                // Element and property come from the table property owning the row, found by the
                // value's qualifier, while the column is the row property's own source.
                var tableProperty = owner.GetProperty(qualifier);
                options.ElementCode = ((IAbleToHaveUniqueId)owner).UniqueId;
                options.ConceptPropertyCode = GetConceptPropertySourceCode(tableProperty);
                options.TableColumnCode = property.ContractPropertySource.Id.ToString();
                if (owner is not IElement)
                {
                    options.IsGroupPropFormula = true;
                }
                // The row number is 1-based. A row not found gives -1 + 1 = 0, so no row part is
                // written.
                options.RowNumber = GetTablePropertyValueRowIndex(value, trow) + 1;
            }
            else
            {
                options.ConceptPropertyCode = GetConceptPropertySourceCode(property);
                options.ElementCode = property.Owner is IAbleToHaveUniqueId ? ((IAbleToHaveUniqueId)property.Owner).UniqueId : ((IAbleToHaveId)property.Owner).Id.ToString();
                if (property.Owner is not IElement)
                {
                    options.IsGroupPropFormula = true;
                }
            }
            return options;
        }

        /// <summary>
        /// Returns the 0-based position by Equals, or -1 when no row matches.
        /// </summary>
        public static int GetTablePropertyValueRowIndex(ITablePropertyValue tablePropertyValue, ITablePropertyRow tablePropertyRow)
        {
            var index = 0;
            foreach (var row in tablePropertyValue.Rows)
            {
                if (tablePropertyRow.Equals(row))
                    return index;
                index++;
            }
            return -1;
        }

        private static string GetConceptPropertySourceCode(IProperty tableProperty)
        {
            switch (tableProperty.Qualifier)
            {
                case IPropertyDefinition definition:
                    return definition.Code;
                case IContractPropertySource source:
                    return source.Id.ToString();
            }
            return string.Empty;
        }

        internal void AddAppointedFormulas(IFormulaAppointer formulaAppointer)
        {
            foreach (var appointedFormula in formulaAppointer.AppointedFormulas)
            {
                // Appointed formulas whose appointer is another object, by reference, are skipped.
                if (!ReferenceEquals(appointedFormula.FormulaAppointer, formulaAppointer))
                    continue;
                AddAppointedFormula(appointedFormula);
            }
        }

        /// <summary>
        /// The appointer Id becomes the element code. A nested source wrapper targets a table
        /// column; any other non-plain target throws. RowNumber stays 0.
        /// </summary>
        public void AddAppointedFormula(IAppointedFormula appointedFormula)
        {
            var options = new FormulaStringOption();
            var formula = appointedFormula.Formula;
            var appointer = appointedFormula.FormulaAppointer;
            options.ElementCode = appointer.Id.ToString();
            switch (appointedFormula.FormulaTargetQualifier)
            {
                case IContractPropertySource source:
                    options.ConceptPropertyCode = source.Id.ToString();
                    break;
                case INestedContractPropertySourceWrapper nestedSource:
                    options.ConceptPropertyCode = nestedSource.ContainingItem.Id.ToString();
                    options.TableColumnCode = nestedSource.NestedItem.Id.ToString();
                    options.IsTableFormula = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            AddRow(formula, options);
        }

        public void AddColumnFormula(ITablePropertyValueColumn column, IContractPropertySource contractPropertySource)
        {
            var options = new FormulaStringOption();
            // When the column's table owner is not an element, ElementCode is null and the target
            // starts with the separator.
            options.ElementCode = (column.OwnerValue.Owner as IElement)?.UniqueId;
            options.ConceptPropertyCode = contractPropertySource.Id.ToString();
            options.TableColumnCode = column.TablePropertyDefinitionColumn.Id.ToString();
            options.IsTableFormula = true;
            var formula = column.Formula;
            AddRow(formula, options);
        }
        private struct FormulaStringOption
        {
            public bool FormulaOverlapped;
            public string ConceptPropertyCode;
            public string ElementCode;
            public bool IsGroupPropFormula;
            public bool IsTableFormula;
            public string TableColumnCode;
            public int RowNumber;
        }

        #endregion
    }
}
