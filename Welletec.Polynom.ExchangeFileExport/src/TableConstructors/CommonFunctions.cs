/*
 * Shared helpers that table constructors call to turn model objects into cell text and to register
 * what those cells refer to. Writing concept codes or own concepts also passes each concept to the
 * manager's ConceptsTableConstructor, so that table gains the rows the cell refers to. Image and
 * binary values, and component library groups, are written as separate files beside the export
 * file in a "<export file name>_DATA" folder, and the cell holds a path relative to the export
 * directory. Every path is derived from the manager's Filepath, so it must be set before these
 * helpers run.
 */
using System.Drawing;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
    public class CommonFunctions
    {
        /// <summary>
        /// Source of ConceptsTableConstructor, Filepath and Session for the other methods here.
        /// </summary>
        private readonly TableConstructorsManager _tableConstructorsManager;

        public CommonFunctions(TableConstructorsManager tableConstructorsManager)
        {
            _tableConstructorsManager = tableConstructorsManager;
        }

        /// <summary>
        /// Appends in call order; a list, so a repeated head is kept as a second pair rather than
        /// replacing the first.
        /// </summary>
        public void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            values.Add(new KeyValuePair<string, string>(head, value));
        }

        /// <summary>
        /// Метод по IConceptAppointer возвращает строку содержащую
        /// коды конкептов и свойства связанные с ними для записи в ячейку
        /// </summary>
        public string? GetConceptsString(IConceptAppointer conceptAppointer)
        {
            // A null appointer gives null, not an empty string, so the caller can tell "no
            // appointer" from "no concepts".
            if (conceptAppointer == null)
                return null;

            var conceptsString = string.Empty;

            // Each concept is registered first so its row and its super concept rows exist; the
            // line is code, Separator, inheritable flag, "#", mandatory flag. Example: inheritable
            // and not mandatory gives code + Separator + "1#0" and a newline.
            foreach (var appointedConcept in conceptAppointer.AppointedConcepts.GetRange())
            {
                _tableConstructorsManager.ConceptsTableConstructor.AddContract(appointedConcept.Concept);
                conceptsString += appointedConcept.Concept.AbsoluteCode;
                conceptsString += Const.Separator + BoolToIntString(appointedConcept.IsInheritable);
                conceptsString += "#" + BoolToIntString(appointedConcept.IsMandatory);
                conceptsString += Environment.NewLine;
            }

            // Second pass over AllAppointedConcepts keeps only entries whose overlapped view for
            // this appointer is disabled.
            var disabledConcepts = new List<IOverlappedAppointedConcept>();

            foreach (var ac in conceptAppointer.AllAppointedConcepts)
            {
                var oac = ac.GetOverlappedAppointedConcept(conceptAppointer);

                if (oac.IsDisabled == false)
                {
                    continue;
                }

                disabledConcepts.Add(oac);
            }

            // Disabled entries get a third "#" flag after the two used above; since only disabled
            // entries were kept, that flag is always "1".
            foreach (var conceptDisabled in disabledConcepts)
            {
                _tableConstructorsManager.ConceptsTableConstructor.AddContract(conceptDisabled.AppointedConcept.Concept);
                conceptsString += conceptDisabled.AppointedConcept.Concept.AbsoluteCode;
                conceptsString +=
                    Const.Separator + BoolToIntString(conceptDisabled.AppointedConcept.IsInheritable);
                conceptsString += "#" + BoolToIntString(conceptDisabled.AppointedConcept.IsMandatory);
                conceptsString += "#" + BoolToIntString(conceptDisabled.IsDisabled);
                conceptsString += Environment.NewLine;
            }

            return conceptsString;
        }

        /// <summary>
        /// Joins the link definition's code and the end's code with Separator.
        /// </summary>
        public string GetLinkEndCode(ILinkDefinitionEnd linkDefinitionEnd)
        {
            return linkDefinitionEnd.Definition.Code +
                   Const.Separator + linkDefinitionEnd.Code;
        }

        public string GetPropConceptSourceId(IContractPropertySource property)
        {
            return property.Id.ToString();
        }

        /// <summary>
        /// Boolean cells throughout the export use "1" for true and "0" for false.
        /// </summary>
        public string BoolToIntString(bool flag)
        {
            return flag ? "1" : "0";
        }

        /// <summary>
        /// Lists, one per line with a trailing newline, the codes of realized contracts the element
        /// can derealize; the contract with Const.OwnConceptCode is skipped entirely.
        /// </summary>
        public string GetElementOwnConcepts(IPropertyOwner element)
        {
            var code = string.Empty;
            foreach (var concept in element.RealizedContracts.GetRange())
            {
                if (concept.Code == Const.OwnConceptCode)
                {
                    continue;
                }

                // Registration happens for every other realized contract, own or not.
                _tableConstructorsManager.ConceptsTableConstructor.AddContract(concept as IConcept);
                if (IsOwnConcept(element, concept))
                {
                    code += concept.AbsoluteCode;
                    code += Environment.NewLine;
                }
            }

            return code;
        }

        /// <summary>
        /// A contract counts as the element's own when the element can derealize it.
        /// </summary>
        public bool IsOwnConcept(IPropertyOwner element, IContract contract)
        {
            return element.CanDerealizeContract(contract);
        }

        /// <summary>
        /// Converts a property value to cell text by its runtime interface; null gives an empty
        /// string and an unlisted type throws ArgumentException.
        /// </summary>
        public string PropertyValueToString(IPropertyValue? value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            switch (value)
            {
                // для вывода текста
                case IDoublePropertyValue doubleValue:
                    // Example with Value 5, MinValue 1, MaxValue 10: Single gives "5", Interval
                    // "1..10", DimmableInterval "5%1..10", Tolerance "5:" then lower and upper
                    // tolerance joined by "..". Numbers use default ToString, so the current
                    // culture decides the decimal separator.
                    switch (doubleValue.Mode)
                    {
                        case DoublePropertyMode.Single:
                            return doubleValue.Value.ToString();
                        case DoublePropertyMode.Interval:
                            return doubleValue.MinValue + ".." + doubleValue.MaxValue;
                        case DoublePropertyMode.Tolerance:
                            return doubleValue.Value + ":" + doubleValue.LowerTolerance + ".." +
                                   doubleValue.UpperTolerance;
                        case DoublePropertyMode.DimmableInterval:
                            return doubleValue.Value + "%" + doubleValue.MinValue + ".." + doubleValue.MaxValue;
                        default:
                            return string.Empty;
                    }
                case IStringPropertyValue stringValue:
                    return stringValue.Value;
                case IBooleanPropertyValue booleanValue:
                    return booleanValue.Value ? "1" : "0";
                case IColorPropertyValue colorValue:
                    var color = colorValue.Color;
                    // Red, green and blue as two-digit uppercase hex, alpha left out; for example
                    // R 255, G 128, B 0 gives "#FF8000".
                    return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
                case IOpticPropertyValue opticValue:
                    // Six "Name:value" lines separated by newlines, with no trailing newline.
                    return string.Empty +
                           $"Ambient:{opticValue.Ambient}" + Environment.NewLine +
                           $"Diffusion:{opticValue.Diffuse}" + Environment.NewLine +
                           $"Emission:{opticValue.Emission}" + Environment.NewLine +
                           $"Shininess:{opticValue.Shininess}" + Environment.NewLine +
                           $"Specularity:{opticValue.Specularity}" + Environment.NewLine +
                           $"Transparency:{opticValue.Transparency}";

                case IDateTimePropertyValue dateTimeValue:
                    return DateTimeToString(dateTimeValue.Value, dateTimeValue.UseTime);
                // The images folder is created even when Value is null, and the relative path is
                // returned in that case too. For an export file "model.xlsx" and value Id 42 the
                // cell holds "model_DATA/images/42.jpg" (with the platform separator).
                case IImagePropertyValue imageValue:
                    var filename = Path.GetFileNameWithoutExtension(_tableConstructorsManager.Filepath);
                    var filepathImages = Path.Combine(filename + "_DATA", "images", $"{value.Id}.jpg");
                    var exportDir = Path.GetDirectoryName(_tableConstructorsManager.Filepath);
                    Directory.CreateDirectory(Path.Combine(exportDir, filename + "_DATA", "images"));
                    var expFilepathImages = Path.Combine(exportDir, filepathImages);
                    if (imageValue.Value != null)
                    {
                        // An existing file with the same Id is deleted before the bytes are
                        // written.
                        if (File.Exists(expFilepathImages))
                        {
                            File.Delete(expFilepathImages);
                        }

                        File.WriteAllBytes(expFilepathImages, imageValue.Value);
                    }

                    return filepathImages;
                case IRtfPropertyValue rtfValue:
                    return rtfValue.ToPlainText();
                case IEnumPropertyValue enumValue:
                    return enumValue.Value;
                case ISetPropertyValue setValue:
                    var setEnumValue = string.Empty;
                    // Variants joined by newlines, with none after the last; an empty set gives
                    // "".
                    for (var i = 0; i < setValue.Values.Count; i++)
                    {
                        var variant = setValue.Values[i];
                        setEnumValue += variant;
                        if (i != setValue.Values.Count - 1)
                        {
                            setEnumValue += Environment.NewLine;
                        }
                    }

                    return setEnumValue;
                case IIntegerPropertyValue intValue:
                    return intValue.Value.ToString();
                // Unlike images, a null binary returns an empty string and creates no folder;
                // files are named by Id with no extension under "files".
                case IBinaryPropertyValue binaryValue:
                    if (binaryValue.Value == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        var fileName = Path.GetFileNameWithoutExtension(_tableConstructorsManager.Filepath);
                        var filepathBinary = Path.Combine(fileName + "_DATA", "files", binaryValue.Id.ToString());
                        var exportFile = Path.GetDirectoryName(_tableConstructorsManager.Filepath);
                        Directory.CreateDirectory(Path.Combine(exportFile, fileName + "_DATA", "files"));
                        var expFilepathBinary = Path.Combine(exportFile, filepathBinary);
                        if (File.Exists(expFilepathBinary))
                        {
                            File.Delete(expFilepathBinary);
                        }

                        File.WriteAllBytes(expFilepathBinary, binaryValue.Value);
                        return filepathBinary;
                    }

                case IGuidPropertyValue guidValue:
                    return guidValue.Value.ToString();
                case IEnumBoolPropertyValue enumBoolValue:
                    // These typed enum values hold an item whose own Value is what gets printed.
                    return enumBoolValue.Value.Value.ToString();
                case IEnumDoublePropertyValue enumDoubleValue:
                    return enumDoubleValue.Value.Value.ToString();
                case IEnumIntPropertyValue enumIntValue:
                    return enumIntValue.Value.Value.ToString();
                case IEnumStringPropertyValue enumStringValue:
                    return enumStringValue.Value.Value.ToString();
                case ITablePropertyValue tableValue:
                    // Only the table value's Id is written, and only when it has at least one row.
                    return tableValue.Rows.Any() ? value.Id.ToString() : string.Empty;

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The format depends on whether the property keeps the time part.
        /// </summary>
        public string DateTimeToString(DateTime dateTime, bool useTime)
        {
            if (useTime)
            {
                return dateTime.ToString(Const.DateTimeFormatWithTime);
            }

            return dateTime.ToString(Const.DateTimeFormat);
        }

        /// <summary>
        /// Writes the group's elements to a separate workbook "&lt;group Id&gt;.xlsx" in the
        /// ComponentConstructorTableRows folder under "_DATA", using a new FactoryFileExport on the
        /// manager's session. It returns the path relative to the export directory for use in a
        /// cell.
        /// </summary>
        public string AddComponentLibraryTable(IElementFactory groupElementFactory)
        {
            var filename = Path.GetFileNameWithoutExtension(_tableConstructorsManager.Filepath);
            var exportDirectory = Path.GetDirectoryName(_tableConstructorsManager.Filepath);
            var subDirectory = Path.Combine(filename + "_DATA", Const.ComponentConstructorTableRows);
            var expSubDirectory = Path.Combine(exportDirectory, subDirectory);
            if (!Directory.Exists(expSubDirectory))
            {
                Directory.CreateDirectory(expSubDirectory);
            }

            var relativePathExportFile =
                Path.Combine(subDirectory, groupElementFactory.Group.Id + ".xlsx");
            var absolutePathExportFile = Path.Combine(expSubDirectory, groupElementFactory.Group.Id + ".xlsx");

            var factoryFileExport = new FactoryFileExport(_tableConstructorsManager.Session);
            factoryFileExport.Save(absolutePathExportFile, groupElementFactory, _tableConstructorsManager);
            return relativePathExportFile;
        }
    }
}
