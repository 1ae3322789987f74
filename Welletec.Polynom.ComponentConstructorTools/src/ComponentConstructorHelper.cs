/*
 * Turns element-factory selections into stored library elements and their viewpoints. A selection
 * arrives as a constructor location string, an old library location, or a mapping from row to
 * values. Each is resolved into a ConstructorLocation that holds the group, the location text, the
 * chosen rows and the values picked for each row. An element is then found or created under a GUID
 * converted from a location text. It is filled from row, location and group properties in that
 * order, evaluated, and finished with a material link, 2D and 3D viewpoints and row links. Most
 * steps run in nested session transactions, and several are rolled back on purpose so names or
 * GUIDs can be computed without keeping changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.ComponentConstructor;
using Welletec.Polynom.ComponentConstructorTools.Resources;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Api;

namespace Welletec.Polynom.ComponentConstructorTools;

/// <summary>
/// Apart from the lock object, every static field below is a read-only table or a compiled regex,
/// and all callers share them.
/// </summary>
public static class ComponentConstructorHelper
{
    /// <summary>
    /// Prefix of absolute row codes built in GetConstructorLocationByConstructorLocationString. It
    /// is joined with the factory code, the table prefix and the row id to find a stored row.
    /// </summary>
    private const string Ef = "ef::";
    private const char BracketBegin = '[';
    /// <summary>
    /// Closes the parameter block. Trim uses it together with BracketBegin to strip the outer
    /// brackets before splitting.
    /// </summary>
    private const char BracketEnd = ']';
    /// <summary>
    /// Separates parameters inside the brackets, and in GetPartLocation it joins core values.
    /// </summary>
    private const char ParamSeparator = ';';
    /// <summary>
    /// Separates location parts such as factory code, prefix and id. It also splits one bracket
    /// parameter into its definition code and its value.
    /// </summary>
    private const char LocationSeparator = ':';

    private static readonly Regex LocationRegex = new("(\\w+):([0-9a-fA-F\\-]+)(\\[@[^:]+\\:[^;]+(;@[^:]+\\:[^;]+)*\\])?", RegexOptions.Compiled);

    /// <summary>
    /// Group property codes that AssignGroupPropertyValues never copies onto a new element. Lookups
    /// use the default string comparer, so they are exact and case-sensitive.
    /// </summary>
    private static readonly HashSet<string> SkipPropertyCodesGroupHashSet = new()
    {
        "@Name",
        "@Description", 
        "@DateCreated",
        "@Creator", 
        "@DateModified",
        "@Applicability"
    };
        
    /// <summary>
    /// Only Transaction takes this lock. CreateViewpointsInternal runs its wide operation through
    /// Transaction, so it also runs under this lock.
    /// </summary>
    private static readonly object Locker = new();
        
    /// <summary>
    /// The three row property codes that GetViewpointName reads as view, detail and draw-axes. The
    /// extra-property loops leave them out so they are not added a second time.
    /// </summary>
    private static readonly HashSet<string> CoreViewpointPropDefCodes = new()
    {
        "@B1D4_0BCB250BAC304E87",
        "@B1D4_176A3FC790C04A01",
        "@A86A9_3B123C4E6E6D49A9"
    };

    /// <summary>
    /// Parses the constructor string, looks for an element under the GUID of the parsed Location,
    /// and either creates the element or only adds viewpoints to it. It returns that element's
    /// default location. Location here is the input text as given, so the GUID is derived from
    /// exactly that text.
    /// </summary>
    public static string CreateObjectByConstructorLocation(
        ISession session,
        string componentConstructorLocation,
        PartLibView partLibView = PartLibView.Specification)
    {
        // Parsing happens before the transaction opens, so a malformed string or an unknown row
        // throws without any transaction to undo.
        var constructorLocation = GetConstructorLocationByConstructorLocationString(session, componentConstructorLocation);
            
        var plElementGuid = GuidParse.ConvertPartLibGuid(constructorLocation.Location);
            
        // A null result means no element has this GUID yet, and the creation branch runs.
        var plElement = session.Objects.Get<IElement>(plElementGuid);
            
        // Specification requests both 2D and 3D.
        bool isCreate2dViewpoints = partLibView is PartLibView.Specification or PartLibView.Type2D;
        bool isCreate3dViewpoints = partLibView is PartLibView.Specification or PartLibView.Type3D;
            
        // Creation and viewpoint building share this transaction, so a failure in either rolls
        // both back.
        var transaction = session.Objects.StartTransaction();
        try
        {
            if (plElement == null)
            {
                // With the first false, CreateTempElement does not move the element to an
                // old-location GUID, so the element keeps the GUID of this string. Since an extra
                // location is only written on that move, the last false has no effect here.
                // CreateTempElement also opens and commits its own inner transaction.
                plElement = CreateTempElement(session, constructorLocation, false, 
                    out _, out _, false);
                FinishCreatingTempElement(session, plElement, constructorLocation, 
                    isCreate2dViewpoints, isCreate3dViewpoints);
            }
            else
            {
                // An existing element only gets viewpoints. Its properties, material link and row
                // links are not assigned again.
                CreateViewpointsInternal(session, constructorLocation, plElement, 
                    isCreate2dViewpoints, isCreate3dViewpoints);
            }
            transaction.Commit();
        }
        catch (Exception)
        {
            transaction.Rollback();
            throw;
        }

        // The default location is read after the commit, from the element that was found or
        // created.
        return plElement.GetDefaultLocation();
    }
        
    /// <summary>
    /// Resolves an old library location to factory rows, then creates the element or adds
    /// viewpoints to it. It returns an empty string when the resolution yields null, which happens
    /// when the group has no factory or no table has rows.
    /// </summary>
    public static string CreateObjectByOldLocation(
        ISession session, 
        string inPartLibLocation, 
        PartLibView partLibView = PartLibView.Specification)
    {
        var constructorLocation = GetConstructorLocationByOldLocation(session, inPartLibLocation);

        if (constructorLocation == null)
            return string.Empty;
            
        // The lookup uses the GUID of the rebuilt constructor location. That location text is
        // ordered by table prefix in GetConstructorLocationNewElement.
        var plElementGuid = GuidParse.ConvertPartLibGuid(constructorLocation.Location);

        var plElement = session.Objects.Get<IElement>(plElementGuid);
            
        bool isCreate2dViewpoints = partLibView is PartLibView.Specification or PartLibView.Type2D;
        bool isCreate3dViewpoints = partLibView is PartLibView.Specification or PartLibView.Type3D;
            
        // This transaction encloses both branches, and Commit is reached only when both succeed.
        var transaction = session.Objects.StartTransaction();
        if (plElement == null)
        {
            // A new element takes its GUID from the old location string itself.
            var guid = GuidParse.ConvertPartLibGuid(inPartLibLocation);
            // This overload finds or creates the element with its own inner transaction. It also
            // writes the element's "@plOldPartLibLocation" value, when present, as an extra
            // location.
            plElement = CreateElement(session, guid, constructorLocation);
            FinishCreatingTempElement(session, plElement, constructorLocation, 
                isCreate2dViewpoints, isCreate3dViewpoints);
        }
        else
        {
            CreateViewpointsInternal(session, constructorLocation, plElement, 
                isCreate2dViewpoints, isCreate3dViewpoints);
        }
            
        transaction.Commit();

        return plElement.GetDefaultLocation();
    }
        
    /// <summary>
    /// Public wrapper that returns only the rebuilt location text.
    /// </summary>
    public static string GetComponentConstructorLocationByOldLocation(ISession session, string oldPartLibLocation)
    {
        var constructorLocation = GetConstructorLocationByOldLocation(session, oldPartLibLocation);
        // The result is empty when the group has no factory or no table had rows.
        return constructorLocation?.Location ?? string.Empty;
    }
        
    /// <summary>
    /// Reads an old location of the form "lib:GROUP[v1;v2;...]". It finds the group by the GUID of
    /// GROUP, maps each positional value to a location contract source, picks one row for each
    /// table that has rows, and builds a fresh constructor location from those rows.
    /// </summary>
    private static ConstructorLocation GetConstructorLocationByOldLocation(ISession session, string inPartLibLocation)
    {
        // RepairLocation may change the text, so every index below refers to the repaired string
        // and not to the input.
        var partLibLocation = session.Objects.RepairLocation(inPartLibLocation);
            
        // When ':' is missing, IndexOf gives -1, the start becomes 0, and the group code is all
        // the text before '['.
        var indexColon = partLibLocation.IndexOf(LocationSeparator);
            
        // When '[' is missing, the length passed to Substring below is negative, and Substring
        // throws ArgumentOutOfRangeException.
        var indexBracketBegin = partLibLocation.IndexOf(BracketBegin);
            
        // The group code is the text between the first ':' and the first '['. For example
        // "lib:G1[a;b]" gives "G1". The old location needs both characters in that order.
        var groupGuid = GetGuidGroup(partLibLocation.Substring(indexColon + 1, indexBracketBegin - indexColon - 1));
            
        // The group is found by the GUID converted from its code text, not by the code itself.
        var group = session.Objects.Get<IGroup>(groupGuid);
            
        if (group == null)
        {
            // A missing group stops resolution with an exception instead of returning null, so
            // callers that check for null still see this failure.
            throw new Exception(ResourceStrings.ClassGroupInRepositoryNotCreated);
        }

        // Parameters are positional. Index i pairs with the factory's i-th location contract
        // source, so the two counts must be equal.
        var paramValues = GetArrParamValues(partLibLocation, indexBracketBegin);
        // For example "lib:G1[10;20]" gives the values "10" and "20", so length is 2. Empty
        // brackets "[]" still give one empty value, so length is 1 and never 0.
        int length = paramValues.Length;

        // The parameters are parsed before this check, so a group without a factory still needs a
        // well-formed bracket block.
        var elementFactory = group.ElementFactory;
        if (elementFactory == null)
        {
            return null;
        }
            
        // The list is built once so IndexOf below can give each source its position. The order of
        // LocationContractPropertySources therefore fixes the order of the parameters.
        var lstContractPropertySource = elementFactory.LocationContractPropertySources.ToList();
        // For example three sources with "[10;20]" give 3 against 2, and the exception below
        // reports both counts.
        int count = lstContractPropertySource.Count;
            
        if (count != length)
        {
            throw new Exception(string.Format(ResourceStrings.CpsCountNotEqualValueCountInLocation, count, length));
        }
            
        // Gets one entry for each table that has rows. The key is the chosen row and the value
        // holds the values matched to it.
        var rowSelectedValueMapping = new Dictionary<IElementFactoryTableRow, List<IPropDefValue>>();
        foreach (var elementFactoryTable in elementFactory.ElementFactoryTables)
        {
            var listPropDefValue = new List<IPropDefValue>();
            // Tables without rows contribute nothing to the selection.
            if (elementFactoryTable.ElementFactoryTableRows.Any())
            {
                // Only core sources of this table that are also location contract sources get a
                // value. Any other core source of the table is left out of the match.
                foreach (var contractPropertySource in elementFactoryTable.CoreContractPropertySources.Where(cps => lstContractPropertySource.Contains(cps)).ToList())
                {
                    // The position of the source in the factory list picks the parameter. For
                    // example the second source takes paramValues[1].
                    var indexOfContractPropertySource = lstContractPropertySource.IndexOf(contractPropertySource);
                    var propertyValueString = paramValues[indexOfContractPropertySource];
                    // false marks a value taken from the table, which is not a free value.
                    var propertyDefValue = new PropDefValue(contractPropertySource.GetPropertyDefinition(), 
                        propertyValueString, false);
                    listPropDefValue.Add(propertyDefValue);
                }
                    
                IElementFactoryTableRow row;
                // This picks the first row whose every core property equals a selected value in
                // its string form. First throws when no row fits.
                if (listPropDefValue.Any())
                    row = elementFactoryTable.ElementFactoryTableRows.First(f => f.CoreProperties.All(fcp => listPropDefValue.Any(a => a.Definition == fcp.Definition && a.Value == fcp.Value.ValueAsString(true))));
                else
                    row = elementFactoryTable.ElementFactoryTableRows.First();

                // Only the chosen row is kept for each table, together with the values used to
                // pick it.
                rowSelectedValueMapping[row] = listPropDefValue;
            }
        }

        // null means no table produced a row. Callers treat this as "nothing to create".
        if (!rowSelectedValueMapping.Any())
            return null;

        // The constructor location is rebuilt from the chosen rows, so its text follows the sorted
        // canonical form and not the old location text.
        return GetConstructorLocationNewElement(elementFactory, rowSelectedValueMapping);
    }

        
    /// <summary>
    /// Adds viewpoints to an existing element. When the element stores a constructor location, that
    /// location is used. Otherwise its old location is resolved, and the element is left untouched
    /// when that text is empty or resolves to null.
    /// </summary>
    public static void CreateViewpoints(ISession session, IElement element, 
        PartLibView partLibView = PartLibView.Specification)
    {
        // Without a stored constructor location, the old library location is resolved. The result
        // is written to the element before viewpoints are built.
        var constructorLocationString = element.GetConstructorLocationString();

        if (string.IsNullOrEmpty(constructorLocationString))
        {
            // The old location is read as a property of the element itself.
            var oldLocationPropertyValue = element.GetPropertyValue("@plOldPartLibLocation");
            var oldLocationString = oldLocationPropertyValue?.ValueAsString();
            if (string.IsNullOrEmpty(oldLocationString))
                return;
                
            // Resolution runs before the transaction opens. Its exceptions, such as a missing
            // group, a count mismatch or no matching row, pass straight through.
            var constructorLocation = GetConstructorLocationByOldLocation(session, oldLocationString);
            if (constructorLocation == null)
                return;
                
            bool isCreate2dViewpoints = partLibView is PartLibView.Specification or PartLibView.Type2D;
            bool isCreate3dViewpoints = partLibView is PartLibView.Specification or PartLibView.Type3D;
                
            var transaction = session.Objects.StartTransaction();
            try
            {
                // The location and the viewpoints share one transaction, so a failure while
                // building viewpoints also removes the location just written.
                AssignPropertyConstructorLocation(session, element, constructorLocation);
                CreateViewpointsInternal(session, constructorLocation, element, 
                    isCreate2dViewpoints, isCreate3dViewpoints);
                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                throw;
            }
        }
        else
        {
            // In this branch the stored string is parsed as it is, and nothing is written back to
            // the element.
            var constructorLocation = GetConstructorLocationByConstructorLocationString(session, constructorLocationString);
                
            bool isCreate2dViewpoints = partLibView is PartLibView.Specification or PartLibView.Type2D;
            bool isCreate3dViewpoints = partLibView is PartLibView.Specification or PartLibView.Type3D;
                
            var transaction = session.Objects.StartTransaction();
            try
            {
                // Only viewpoints are created, so element properties are left unchanged on this
                // path.
                CreateViewpointsInternal(session, constructorLocation, element, isCreate2dViewpoints, isCreate3dViewpoints);
                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                throw;
            }
        }
    }
        
    /// <summary>
    /// Splits the string into a factory code and a text of row entries. Each entry is resolved to a
    /// stored row by its absolute code, and its bracket parameters are collected as free values.
    /// The returned Location is the input string, and Rows keep the order in which they appear in
    /// that string.
    /// </summary>
    public static ConstructorLocation GetConstructorLocationByConstructorLocationString(ISession session, string constructorLocationString)
    {
        // Index 0 of the result is used as the factory code and index 1 as the text holding the
        // row entries.
        var locationResult = ComponentConstructorFunctions.GetCodeAndSubstringsInConstructorLocationString(constructorLocationString);
        if (!ComponentConstructorFunctions.IsLocationParsingResultValid(locationResult))
        {
            throw new Exception(ResourceStrings.ComponentConstructorCodeNotMatchTemplate);
        }

        var listRows = new List<IElementFactoryTableRow>();
        var rowSelectedValueMapping = new Dictionary<IElementFactoryTableRow, List<IPropDefValue>>();

        // For example a code "F" with the entries "A:1f:B:2e" gives the rows "ef::F:A:1f" and
        // "ef::F:B:2e". The regex scans for non-overlapping matches from the left.
        string code = locationResult[0];
        // Text between regex matches is skipped, so only pieces shaped like "prefix:id[...]"
        // become rows.
        foreach (var locationMatchResult in ParseLocationSubstrings(locationResult[1]))
        {
            string prefix = locationMatchResult.Prefix;
            string guid = locationMatchResult.Guid;
            string additional = locationMatchResult.Additional;

            // A row is looked up by "ef::" + code + ":" + prefix + ":" + id. This must match the
            // way factory rows are coded.
            string rowAbsoluteCode = $"{Ef}{code}:{prefix}:{guid}";
                
            // The row is looked up by its absolute code, not by a GUID.
            var row = session.Objects.Get<IElementFactoryTableRow>(rowAbsoluteCode);
            if (row == null)
            {
                // The error message carries the full code that was looked up, which shows which
                // entry failed.
                throw new Exception(string.Format(ResourceStrings.NotFoundRowWithCodeIs, rowAbsoluteCode));
            }

            var listPropDefValue = new List<IPropDefValue>();
            if (!string.IsNullOrEmpty(additional))
            {
                // Trim removes the outer brackets. For example "[@W:10;@H:20]" splits into "@W:10"
                // and "@H:20".
                var paramValues = additional
                    .Trim(BracketBegin, BracketEnd)
                    .Split(ParamSeparator);
                    
                foreach (var paramValue in paramValues)
                {
                    var keyValue = paramValue
                        .Split(LocationSeparator);
                    var defCode = keyValue[0];
                    // Only the first two pieces are read. "@W:10" gives the code "@W" and the
                    // value "10", and a value that itself contains ':' is cut at that character.
                    var value = keyValue[1];

                    // A definition code that is not found is dropped without an error, so its
                    // value is lost from the selection.
                    var propertyDefinition = session.Objects.GetByCode<IPropertyDefinition>(defCode);
                    if (propertyDefinition != null)
                    {
                        // true marks the value as free. Free values are what
                        // AssignPropertyConstructorLocation writes back as params, and they drive
                        // naming in CalcNameNewElementDefault.
                        var defValue = new PropDefValue(propertyDefinition, value, true);
                        listPropDefValue.Add(defValue);
                    }
                }
            }

            // When an entry repeats, its row is added to listRows twice, while the mapping keeps
            // only the values of the last entry.
            listRows.Add(row);
            rowSelectedValueMapping[row] = listPropDefValue;
            
        }
            
        // At least one substring must match; otherwise First throws. The group comes from the
        // first parsed row.
        return new ConstructorLocation(listRows.First().OwnerGroup, constructorLocationString, listRows, rowSelectedValueMapping);
    }

    /// <summary>
    /// Builds the canonical location "factoryCode:prefix:id[params]:prefix:id..." from the chosen
    /// rows. It returns the text together with the rows in sorted order and the caller's mapping.
    /// </summary>
    public static ConstructorLocation GetConstructorLocationNewElement(IElementFactory elementFactory, Dictionary<IElementFactoryTableRow, List<IPropDefValue>> rowSelectedValueMapping)
    {
        var sb = new StringBuilder();
        // The factory's absolute code starts the text, and every row then adds its own
        // ":prefix:id" part.
        sb.Append(elementFactory.AbsoluteCode);

        // Rows are sorted by table prefix so the same selection always builds the same location
        // string. The element GUID is derived from that string, so a different order would create
        // a second element for the same selection.
        var rows = rowSelectedValueMapping.Keys
            .OrderBy(o => o.ElementFactoryTable.Prefix)
            .ToList();

        foreach (var row in rows)
        {
            var elementFactoryTable = row.ElementFactoryTable;
            // A new builder is made for each row, so the parameters of one row never mix with
            // those of the next.
            var sbParams = new StringBuilder();
            // Only number-in-range core values can carry parameters. They are sorted by definition
            // code so the bracket text is stable.
            List<IProperty> listCoreProperties =
                row.CoreProperties.Where(cp => cp.Value is IDoublePropertyValue
                        && ((IDoublePropertyValue)cp.Value).Mode == DoublePropertyMode.NumberInRange).OrderBy(cp => cp.Value.Definition.Code).ToList();

            // Brackets are written only when the row has at least one number-in-range core value.
            if (listCoreProperties.Any() && rowSelectedValueMapping.TryGetValue(row, out var propDefValues))
            {
                foreach (var coreProperty in listCoreProperties)
                {
                    var corePropDef = coreProperty.Definition;
                    // Only a free value replaces the row's value. A value taken from a table, with
                    // IsFreeValue false, is ignored here. For example a free @W of 10 gives
                    // "[@W:10]", and with no free value the row's value is written as text.
                    var propDefValue = propDefValues.Find(f => f.IsFreeValue && f.Definition == corePropDef);
                    // The first parameter opens with '[' and every later one with ';'.
                    sbParams.Append(sbParams.Length == 0 ? $"{BracketBegin}" : $"{ParamSeparator}");
                    sbParams.Append($"{corePropDef.Code}{LocationSeparator}");
                    if (propDefValue != null)
                        sbParams.Append(propDefValue.Value);
                    else
                        sbParams.Append(coreProperty.Value);
                }
                    
                // One closing bracket follows the last parameter.
                sbParams.Append($"{BracketEnd}");
            }

            // Each row appends ":prefix:id", for example "F:A:1f-2e", followed by any bracket
            // params.
            sb.Append($"{LocationSeparator}{elementFactoryTable.Prefix}{LocationSeparator}{row.Guid}");
            if (sbParams.Length != 0)
            {
                sb.Append(sbParams);
            }
        }
            
        // For example factory "F" with rows A:1f carrying "[@W:10]" and B:2e without parameters
        // gives "F:A:1f[@W:10]:B:2e".
        var location = sb.ToString();

        // The group comes from the factory. Rows is the sorted list, and the mapping is the
        // caller's dictionary passed on as it is.
        return new ConstructorLocation(elementFactory.Group, location, rows, rowSelectedValueMapping);
    }

    public static string GetOldPartLibLocation(ConstructorLocation constructorLocation)
    {
        var customRow = constructorLocation.Rows.FirstOrDefault(
            s => s.GetProperties().GetRange(0, int.MaxValue).Any(
                f => f.Definition.Code.Equals("@plOldPartLibLocation")));
            
        if (customRow == null)
        {
            return string.Empty;
        }

        // The value comes from the same property code that picked customRow above.
        var oldPartLibLocation = customRow.GetProperties().GetRange(0, int.MaxValue).First(
            f => f.Definition.Code.Equals("@plOldPartLibLocation")).Value.ValueAsString();

        // An empty stored value is returned at once, with no replacing.
        if (string.IsNullOrEmpty(oldPartLibLocation))
            return oldPartLibLocation;
            
        string result = oldPartLibLocation;

        foreach (var row in constructorLocation.Rows)
        {
            var elementFactoryTable = row.ElementFactoryTable;
            var candidateRow = row;
            // The table's first row is treated as the standard row. The old location text is
            // assumed to contain its core values.
            var standardRow = elementFactoryTable.ElementFactoryTableRows.First();

            // For example, standard row values "10;20", selected row values "12;20" and old text
            // "lib:G[10;20]". The standard text is found, the selected text is not, and the result
            // becomes "lib:G[12;20]".
            var location = GetPartLocation(candidateRow);
            var standardLocation = GetPartLocation(standardRow);
            // True when the selected row's values already appear in the old text, so no
            // replacement is needed for this row.
            var isLocationOld = oldPartLibLocation.Contains(location);
                
            // If neither the standard values nor the candidate values appear in forward order,
            // both are retried in reversed order.
            if (!(oldPartLibLocation.Contains(standardLocation) || isLocationOld))
            {
                location = GetPartLocation(candidateRow, true);
                standardLocation = GetPartLocation(standardRow, true);
                isLocationOld = oldPartLibLocation.Contains(location);
            }
                
            // Both operands are plain booleans computed earlier, so the single | gives the same
            // result as ||. Nothing is replaced when the selected row equals the standard row or
            // its values are already in the text.
            var isSameLocation = location.Equals(standardLocation) | isLocationOld;

            // string.Replace changes every occurrence of the standard text, and the changes build
            // up from row to row in result.
            if (!isSameLocation)
            {
                // The standard row's values are swapped for the selected row's values inside the
                // old path.
                result = result.Replace(standardLocation, location);
            }
        }

        return result;
    }
        
    /// <summary>
    /// Finds or creates the element for a selection and commits it, with viewpoints and links,
    /// returning data that wraps the stored element.
    /// </summary>
    public static IFantomElementData CreateElement(ICreateConstructorElementParams parameters)
    {
        return EnsureFantomData(parameters, true);
    }

    /// <summary>
    /// Runs the same lookup but rolls back what it created, so it returns only the name, the GUID
    /// and whether an element already exists.
    /// </summary>
    public static IFantomElementData GetFantomData(ICreateConstructorElementParams parameters)
    {
        return EnsureFantomData(parameters, false);
    }

    /// <summary>
    /// Handles three cases. An element already stored gets a recomputed name. A new element is
    /// either kept and finished, or created only to read its name and GUID and then rolled back.
    /// needCreateElement chooses between keeping and rolling back.
    /// </summary>
    private static IFantomElementData EnsureFantomData(ICreateConstructorElementParams parameters, bool needCreateElement)
    {
        var session = parameters.Session;
        var group = parameters.Group;
        var guid = parameters.Guid;
        // Guid.Empty means the GUID comes from a location text rather than from the caller.
        bool shouldUseExplicitGuid = guid != Guid.Empty;
        var rowSelectedValueMapping = parameters.RowSelectedValueMapping;
        var elementFactory = group.ElementFactory;
            
        // Without a factory an empty data object is returned, before any transaction is opened.
        if (elementFactory == null) 
            return new FantomElementData();
            
        // The location is built first, because both the GUID lookup and the creation below depend
        // on it.
        var constructorLocation = GetConstructorLocationNewElement(elementFactory, rowSelectedValueMapping);

        ITransaction plTransaction;

        // Without an explicit GUID, identity comes from the location string, so equal selections
        // resolve to the same stored element.
        var plGuid = shouldUseExplicitGuid ? guid : GuidParse.ConvertPartLibGuid(constructorLocation.Location);
        // A found element skips all creation, and only its name is recomputed.
        var plElement = session.Objects.Get<IElement>(plGuid);
        if (plElement != null)
        {
            // Computing the name clears and re-evaluates the existing element's Name. The
            // transaction is rolled back so this read leaves the stored element unchanged.
            plTransaction = session.Objects.StartTransaction();
            var name = GetOriginalNameExistedObject(plElement, group, rowSelectedValueMapping);
            plTransaction.Rollback();
            // The stored element is returned with the name computed from this selection, not
            // necessarily the name it has in storage.
            return new FantomElementData(plElement) { Name = name };
        }

        plTransaction = session.Objects.StartTransaction();
        try
        {
            IElement element;
            if (shouldUseExplicitGuid)
            {
                // With an explicit GUID, the private CreateElement opens and commits an inner
                // transaction and adds the old location as an extra location. The recreation
                // checks below do not apply to this branch.
                element = CreateElement(session, guid, constructorLocation);
            }
            else
            {
                // When only data is requested, the extra location is not written, which keeps
                // database changes minimal.
                element = CreateTempElement(session, constructorLocation, true, 
                    out var wasRecreationBkGuid, out var wasCreated, 
                    !needCreateElement);
                
                // True when CreateTempElement moved the element to the GUID of its
                // "@plOldPartLibLocation".
                if (wasRecreationBkGuid)
                {
                    if (!wasCreated)
                    {
                        // The element already existed under the old-location GUID. The transaction
                        // is undone and the element is re-read, so nothing new is kept.
                        plGuid = element.Id;
                        plTransaction.Rollback();
                        plElement = session.Objects.Get<IElement>(plGuid);
                        return new FantomElementData(plElement);
                    }

                    if (needCreateElement == false)
                    {
                        // Если нужно создать временную структуру WorkMap, то необходимо удалить запись в 
                        // БД о создании BkGuid-объекта, полученного из PL. При получении параметров должно быть 
                        // минимальное изменение в БД, поэтому отменяем транзакцию.
                        var name = element.Name;
                        // The name and id are read before the rollback, because the rollback
                        // discards the element that was just created.
                        guid = element.Id;
                        plTransaction.Rollback();
                        plElement = session.Objects.Get<IElement>(guid);
                        // When nothing is stored under that GUID, only the name and GUID are
                        // returned, and IsExisted is false.
                        var fantomData = plElement != null ?
                            new FantomElementData(plElement) { Name = name, Guid = guid } :
                            new FantomElementData(name, guid) { IsExisted = false };
                        return fantomData;
                    }
                }
            }

            // Reached without recreation, or with recreation when the element is to be kept.
            if (needCreateElement)
            {
                // The name is set before finishing, because viewpoint names end with element.Name
                // and the material message uses it.
                CalcNameNewElement(group, element, rowSelectedValueMapping);
                // 2D and 3D viewpoints are always both built here.
                plElement = FinishCreatingTempElement(session, element, constructorLocation, true, true);
                plTransaction.Commit();
                return new FantomElementData(plElement);
            }
            else
            {
                // Only the name is wanted, so everything created to compute it is rolled back.
                string name = CalcNameNewElement(group, element, rowSelectedValueMapping);
                plTransaction.Rollback();
                return new FantomElementData(name);
            }
            
        }
        catch (Exception)
        {
            // A failure anywhere in creation, naming or finishing undoes this transaction before
            // the exception continues.
            plTransaction.Rollback();
            throw;
        }
    }

    /// <summary>
    /// Returns the name a new element with this selection would get, computed on the existing
    /// element.
    /// </summary>
    private static string GetOriginalNameExistedObject(IElement existedApiObject, IGroup group, 
        Dictionary<IElementFactoryTableRow, List<IPropDefValue>> rowSelectedValueMapping)
    {
        // Clearing Name forces CalcNameNewElement to evaluate or compose a fresh name. Callers
        // must run this inside a transaction they roll back.
        existedApiObject.Name = string.Empty;
        return CalcNameNewElement(group, existedApiObject, rowSelectedValueMapping);
    }

    /// <summary>
    /// Returns empty for a null element. Otherwise it returns the name after Evaluate, or the
    /// default composition, which is also written to the element.
    /// </summary>
    public static string CalcNameNewElement(IGroup group, IElement element,
        Dictionary<IElementFactoryTableRow, List<IPropDefValue>> rowSelectedValueMapping)
    {
        if (element == null)
            return string.Empty;

        // Evaluate may fill Name from rules. The default is composed only when Name is still
        // empty.
        element.Evaluate();
        var nameElement = element.Name;
        if (!string.IsNullOrEmpty(nameElement))
            return nameElement;

        nameElement = CalcNameNewElementDefault(group, rowSelectedValueMapping);
        // The name is written back, so it stays only if the caller's transaction is committed.
        element.Name = nameElement;
        return nameElement;
    }

    /// <summary>
    /// The default name is the group name followed by one space per value. A "*" adds only the
    /// space, so "Bolt" with values M10 and * gives "Bolt M10 ".
    /// </summary>
    private static string CalcNameNewElementDefault(IGroup group, 
        Dictionary<IElementFactoryTableRow, List<IPropDefValue>> rowSelectedValueMapping)
    {
        string mainName = group.Name;

        // The words of the name follow the order in which the mapping enumerates its rows.
        foreach (var dicRow in rowSelectedValueMapping)
        {
            var row = dicRow.Key;
            var paramsList = dicRow.Value;
            // Rows with any free value name themselves from the selected values; other rows use
            // their core properties.
            if (paramsList.Any(a => a.IsFreeValue))
            {
                // Once any value of the row is free, all its values are written, including those
                // taken from tables.
                foreach (var propDefValue in paramsList)
                {
                    mainName += " ";
                    string value = propDefValue.Value;
                    if (!"*".Equals(value)) mainName += value;
                }
                continue;
            }
            // A row without free values contributes its core properties, so an empty selection
            // still adds words.
            foreach (var prop in row.CoreProperties)
            {
                mainName += " ";
                string value = prop.Value.ValueAsString();
                if (!"*".Equals(value)) mainName += value;
            }
        }
        return mainName;
    }

    /// <summary>
    /// Result of resolving a selection: the group, the location text, the rows and the values
    /// chosen for each row. Rows and the mapping are the objects passed in and are not copied.
    /// </summary>
    public sealed class ConstructorLocation
    {
        public ConstructorLocation(
            IGroup group, 
            string location, 
            List<IElementFactoryTableRow> sortedRows, 
            Dictionary<IElementFactoryTableRow, List<IPropDefValue>> rowSelectedValueMapping)
        {
            Group = group;
            Location = location;
            // The order depends on the builder. It follows table prefix from
            // GetConstructorLocationNewElement and the order of the string from the
            // constructor-string parser.
            Rows = sortedRows;
            RowSelectedValueMapping = rowSelectedValueMapping;
        }

        public IGroup Group { get; }
        
        public string Location { get; }

        public List<IElementFactoryTableRow> Rows { get; }

        public Dictionary<IElementFactoryTableRow, List<IPropDefValue>> RowSelectedValueMapping { get; }
    }

    /// <summary>
    /// A property definition with its selected value as text. IsFreeValue separates values typed
    /// into location brackets from values taken from a table.
    /// </summary>
    public interface IPropDefValue
    {
        IPropertyDefinition Definition { get; }

        string Value { get; }

        bool IsFreeValue { get; }
    }

    /// <summary>
    /// Value type used in selection lists. Equality covers the definition, the value and the free
    /// flag.
    /// </summary>
    public sealed class PropDefValue : IPropDefValue
    {
        public PropDefValue(IPropertyDefinition definition, string value, bool isFreeValue)
        {
            Definition = definition;
            Value = value;
            IsFreeValue = isFreeValue;
        }

        public IPropertyDefinition Definition { get; }

        public string Value { get; }

        public bool IsFreeValue { get; }

        /// <summary>
        /// Values are compared as strings, so "10" and "10.0" are different, and a free and a
        /// non-free value with the same text are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is PropDefValue other &&
                   EqualityComparer<IPropertyDefinition>.Default.Equals(Definition, other.Definition) &&
                   Value == other.Value &&
                   IsFreeValue == other.IsFreeValue;
        }

        /// <summary>
        /// The hash leaves out IsFreeValue. Objects that are equal still produce equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(Definition, Value);
        }
    }

    private static IElement CreateElement(ISession session, Guid guid, ConstructorLocation constructorLocation)
    {
        var transaction = session.Objects.StartTransaction();
        var element = CreateElement(session, guid, constructorLocation, out _, false);
        var oldPartLibLocation = element.GetPropertyValue("@plOldPartLibLocation")?.ValueAsString();
        if (!string.IsNullOrEmpty(oldPartLibLocation))
        {
            element.CreateExtraLocation(oldPartLibLocation);
        }
        // This commits only the inner transaction, and the caller's outer transaction still
        // decides the final result.
        transaction.Commit();
        return element;
    }

    /// <summary>
    /// Converts the location text to a GUID and delegates, so equal texts lead to the same element.
    /// </summary>
    private static IElement CreateElement(ISession session, string guidStringForConvertGuid, ConstructorLocation constructorLocation, out bool wasCreated, bool skipGetExistedObject = false)
    {
        var guid = GuidParse.ConvertPartLibGuid(guidStringForConvertGuid);

        return CreateElement(session, guid, constructorLocation, out wasCreated, skipGetExistedObject);
    }
        
    /// <summary>
    /// Returns an existing element with wasCreated false, or creates, fills and evaluates a new one
    /// with wasCreated true.
    /// </summary>
    private static IElement CreateElement(
        ISession session, Guid guid, 
        ConstructorLocation constructorLocation, 
        out bool wasCreated, 
        bool skipGetExistedObject = false)
    {
        // When skipGetExistedObject is true the lookup is skipped, and a new element is always
        // created with this GUID.
        if (!skipGetExistedObject)
        {
            var element = session.Objects.Get<IElement>(guid);
            if (element != null)
            {
                wasCreated = false;
                return element;
            }   
        }

        var group = constructorLocation.Group;
        var rows = constructorLocation.Rows;
            
        // The element is created with an empty name. Its name comes later from Evaluate or
        // CalcNameNewElement.
        var classElement = group.CreateElement(string.Empty, id: guid);
        // The group's PartLibCode selects which method-location contracts AssignRowPropertyValues
        // skips.
        var propertyElementFactoryPartLibCode = classElement.OwnerGroup.GetPropertyValue("@PartLibCode");
        // Without a group PartLibCode the suffix is empty, and the contract codes become
        // "@MethodLocations2d_" and "@MethodLocations3d_".
        var groupPartLibCode = propertyElementFactoryPartLibCode != null
            ? propertyElementFactoryPartLibCode.ValueAsString()
            : string.Empty;

        // Row values go first and the constructor location second. Group values come afterwards
        // and only fill properties the element still lacks. Evaluate then runs on the complete
        // set.
        AssignRowPropertyValues(session, rows, classElement, groupPartLibCode, constructorLocation.RowSelectedValueMapping);
            
        AssignPropertyConstructorLocation(session, classElement, constructorLocation);

        AssignGroupPropertyValues(session, classElement);

        // Evaluate runs only after all three assignment passes, so evaluated properties see row,
        // location and group values.
        classElement.Evaluate();
        // Reaching this line means creation succeeded, and callers use the flag to tell a new
        // element from a found one.
        wasCreated = true;
        return classElement;
    }

    /// <summary>
    /// Builds a location with no free values from the given rows and returns the element for it,
    /// creating it if needed. It returns null when the group has no factory.
    /// </summary>
    public static IElement CreateTempElement(ISession session, IGroup group, List<IElementFactoryTableRow> rows)
    {
        var elementFactory = group.ElementFactory;
        if (elementFactory == null)
        {
            return null;
        }

        // An empty selection per row means no free values, so the location holds only row ids and
        // table values.
        var rowSelectedValueMapping = rows.ToDictionary(row => row, _ => new List<IPropDefValue>());
        var constructorLocation = GetConstructorLocationNewElement(elementFactory, rowSelectedValueMapping);
            
        var guid = GuidParse.ConvertPartLibGuid(constructorLocation.Location);
        var plClass = session.Objects.Get<IElement>(guid);
        // A found element is returned as it is. Only a miss goes on to creation, which may move
        // the element to an old-location GUID.
        if (plClass != null)
        {
            return plClass;
        }

        // true allows the move to the old-location GUID, and the final false lets the extra
        // location be written.
        return CreateTempElement(session, constructorLocation, true, out _, out _, false);
    }

    public static IElement CreateTempElement(ISession session, ConstructorLocation constructorLocation, bool isNeedAddOldPartLibLocationToExtraLocation, out bool wasRecreationBkGuid, out bool wasCreated, bool skipSetExtraLocation = false)
    {
        var plTransaction = session.Objects.StartTransaction();
        IElement plElement;
        try
        {
            // The element is found or created under the GUID of the location string. wasCreated is
            // false when it already existed.
            plElement = CreateElement(session, constructorLocation.Location, constructorLocation, out wasCreated);

            if (isNeedAddOldPartLibLocationToExtraLocation)
            {
                // Read from the element after its properties were assigned, so the text comes from
                // the row values or from the group fallback.
                string bkLocationHistory = plElement.GetPropertyValue("@plOldPartLibLocation")?.ValueAsString();
                if (!string.IsNullOrEmpty(bkLocationHistory))
                {
                    // The row carries an old library location. The first creation is discarded,
                    // and the element is created again under the GUID derived from that old
                    // location, so old paths keep their identity.
                    plTransaction.Rollback();
                    plTransaction = session.Objects.StartTransaction();
                    // Passing true skips the existing-object lookup, so this call always creates
                    // and wasCreated is true.
                    plElement = CreateElement(session, bkLocationHistory, constructorLocation, out wasCreated, true);
                    // wasCreated is always true after the call above, so in practice only
                    // skipSetExtraLocation decides whether the extra location is written.
                    if (wasCreated && !skipSetExtraLocation)
                    {
                        plElement.CreateExtraLocation(bkLocationHistory);
                    }
                    wasRecreationBkGuid = true;
                }
                else
                {
                    wasRecreationBkGuid = false;
                }
            }
            else 
                wasRecreationBkGuid = false;
                
            // Commits whichever transaction is current, which is the replacement transaction when
            // the element was recreated.
            plTransaction.Commit();
        }
        catch (Exception)
        {
            plTransaction.Rollback();
            throw;
        }
        return plElement;
    }

    /// <summary>
    /// Completes a new element. It links the material from the handle, marks the element allowed,
    /// builds viewpoints from the main row's 2D and 3D tables, then creates the rows' links. It
    /// returns the same element it was given.
    /// </summary>
    public static IElement FinishCreatingTempElement(ISession session, IElement element, 
        ConstructorLocation constructorLocation, 
        bool isCreate2dViewpoints, 
        bool isCreate3dViewpoints)
    {
        CreateLinkPartLibMaterial(session, element);
        // Marked allowed before viewpoints are built, so the element already has this state when
        // its viewpoints evaluate.
        element.Applicability = Applicability.Allowed;

        var elementFactory = element.OwnerGroup.ElementFactory;
        // The main table is the first one. Only the main row's viewpoint tables are used here.
        var mainElementFactoryTable = elementFactory.ElementFactoryTables.First();
        var rows = constructorLocation.Rows;
        // Without a main row no viewpoints are built, but material and row links are still
        // created.
        var mainRow = rows.FirstOrDefault(f => f.ElementFactoryTable.Equals(mainElementFactoryTable));
        if (mainRow != null)
        {
            if (isCreate2dViewpoints)
            {
                var viewpoint2dFactoryTable = mainRow.Viewpoint2dFactoryTable;
                // Empty or missing tables are skipped, so EnsureViewpointGroup, and its check for
                // a viewpoint catalog, runs only when there are rows to build.
                if (viewpoint2dFactoryTable != null && viewpoint2dFactoryTable.ViewpointFactoryTableRows.Any())
                {
                    CreateViewpointsInternal(session, viewpoint2dFactoryTable, 
                        constructorLocation, element, true, false);
                }
            }

            if (isCreate3dViewpoints)
            {
                var viewpoint3dFactoryTable = mainRow.Viewpoint3dFactoryTable;
                if (viewpoint3dFactoryTable != null && viewpoint3dFactoryTable.ViewpointFactoryTableRows.Any())
                {
                    CreateViewpointsInternal(session, viewpoint3dFactoryTable, 
                        constructorLocation, element, false, true);
                }
            }
        }

        // Links come last, after the viewpoints, and are created for every row of the location.
        CreateLinks(element, rows);
        return element;
    }

    /// <summary>
    /// Copies each row's properties to the element and skips three kinds: properties under the
    /// dynamic-value contract, "plOldPartLibDefaultLocation", and method-location contracts for
    /// this PartLibCode. An empty value falls back to the group. A number-in-range value with a
    /// selected value is rebuilt. A linked property copies its linkable item, and any other value
    /// is assigned under the element's own contract.
    /// </summary>
    private static void AssignRowPropertyValues(
        ISession session, IEnumerable<IElementFactoryTableRow> rows, IElement element, string groupPartLibCode, 
        Dictionary<IElementFactoryTableRow, List<IPropDefValue>> rowSelectedValueMapping)
    {
        // Параметры для bpl-координат, пересчитываются специальным методом при загрузке объекта
        string propertyMethodLocations2dCode = "@MethodLocations2d_" + groupPartLibCode;
        // For example PartLibCode "X" gives the contract codes "@MethodLocations2d_X" and
        // "@MethodLocations3d_X".
        string propertyMethodLocations3dCode = "@MethodLocations3d_" + groupPartLibCode;

        // концепт для динамических полей
        var conceptDynamicValueInDimensionType = session.Objects.GetByCode<IConcept>("@DynamicValueElementFactoryTableRow");
            
        foreach (var row in rows)
        {
            // Properties whose contract is the dynamic-value concept are never copied. When the
            // concept is not found, the filter compares against null.
            foreach (var property in row.Properties.Where(p => p.Contract != conceptDynamicValueInDimensionType))
            {
                bool assigned = false;
                var propertyDefinition = property.Definition;

                var isOldPartLibDefaultLocation = (propertyDefinition.Code == "plOldPartLibDefaultLocation");
                if (isOldPartLibDefaultLocation)
                    continue;

                var contract = property.Contract;
                var isMethodLocation = (contract.Code == propertyMethodLocations2dCode) || 
                                       (contract.Code == propertyMethodLocations3dCode);
                if (isMethodLocation)
                    continue;

                var propertyValue = property.Value;
                // A null value and a value with empty text both count as empty.
                bool isPropertyValueNullOrEmpty = string.IsNullOrEmpty(propertyValue?.ValueAsString());
                // An empty row value falls back to the value on the owner group.
                if (isPropertyValueNullOrEmpty)
                {
                    // The group value replaces the row value only when it exists. Otherwise the
                    // empty row value goes on as it is.
                    var propertyOnGroup = element.OwnerGroup.GetPropertyValue(propertyDefinition.Code);
                    if (propertyOnGroup != null)
                    {
                        propertyValue = propertyOnGroup;
                    }
                }

                // A number-in-range property with a selected value keeps the row's min and max and
                // takes the parsed selected value.
                if (propertyValue is IDoublePropertyValue propertyValueAsDouble 
                    && propertyValueAsDouble.Mode == DoublePropertyMode.NumberInRange 
                    && rowSelectedValueMapping.TryGetValue(row, out var propDefValues))
                {
                    // Values are matched on definition alone, so both free values and table values
                    // count here.
                    var propDefValue = propDefValues.FirstOrDefault(f => f.Definition == propertyDefinition);
                    if (propDefValue != null)
                    {
                        var cDoublePropertyDefinition = (IDoublePropertyDefinition) propertyDefinition;
                            
                        // For example a selected "12" with a row range of 10 to 20 stores 12 with
                        // min 10 and max 20.
                        var val = propDefValue.Value.ToDouble();
                        var min = propertyValueAsDouble.MinValue;
                        var max = propertyValueAsDouble.MaxValue;
                        var data = cDoublePropertyDefinition.CreateDoublePropertyValueNumberInRangeData(val, min, max);
                        element.AssignPropertyValue(propertyDefinition, contract, data);
                        assigned = true;
                    }
                }

                // Reached for every property that was not rebuilt above, including number-in-range
                // values without a selected value.
                if (!assigned)
                {
                    var linkedPropertyInfo = property.LinkedPropertyInfo;
                        
                    // для связанных свойств
                    if (linkedPropertyInfo != null)
                    {
                        var propertyContractPropertySource = property.ContractPropertySource;
                        // The element property is found by the same contract property source, and
                        // only the linked item is set on it, not a value.
                        var elementProperty = element.GetProperty(propertyContractPropertySource);
                        elementProperty.LinkedPropertyInfo.LinkableItem = linkedPropertyInfo.LinkableItem;
                    }
                    else
                    {
                        var ownElementProperty = element.GetProperty(propertyDefinition.Code);
                        // The element's own contract is preferred so the value lands on the
                        // property the class already defines.
                        var ownContract = ownElementProperty != null ? ownElementProperty.Contract : property.Contract;
                        // When the element has no property with this code, the row's own contract
                        // is used.
                        element.AssignPropertyValue(propertyDefinition, ownContract, propertyValue);
                    }
                }
            }
        }
    }

    private static void AssignPropertyConstructorLocation(ISession session, IElement element, ConstructorLocation constructorLocation)
    {
        //write in element
        var propertyDefinition = session.Objects.GetByCode<ITablePropertyDefinition>("@ElementFactoryCode");
        // When the session has no "@ElementFactoryCode" definition, nothing is written and no
        // error is raised.
        if (propertyDefinition is null)
        {
            return;
        }

        var contract = session.Objects.GetKnownConcept(KnownConceptKind.ElementClassification);
        // Each factory row adds one table row holding its absolute code. Only free values are
        // appended as params, for example "code[@W:10;@H:20]".
        var tablePropertyValue = propertyDefinition.EnsurePropertyValue(contract, element);

        var stringPropDef = session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.General_PartLibLocation);
        foreach (var row in constructorLocation.Rows)
        {
            // Unlike the viewpoint overload, rows already present are not checked before a new one
            // is added.
            var tablePropertyRow = tablePropertyValue.AddRow();
            var stringPropertyDefinition = (IStringPropertyDefinition) stringPropDef;
            var sbValue = new StringBuilder();
            // Every row entry starts with the row's absolute code. Parameters follow only when the
            // row has free values.
            sbValue.Append(row.AbsoluteCode);
            if (constructorLocation.RowSelectedValueMapping.TryGetValue(row, out var listPropDefValue))
            {
                var sbParams = new StringBuilder();
                foreach (var propDefValue in 
                         listPropDefValue.Where(w => w.IsFreeValue)) 
                {
                    var value = propDefValue.Value;
                    var corePropDef = propDefValue.Definition;
                        
                    sbParams.Append(sbParams.Length == 0 ? $"{BracketBegin}" : $"{ParamSeparator}");
                    sbParams.Append($"{corePropDef.Code}{LocationSeparator}{value}");
                }
                if (sbParams.Length != 0)
                {
                    sbParams.Append($"{BracketEnd}");
                    sbValue.Append(sbParams);
                }
            }
            var location = sbValue.ToString();
            var dataValue = stringPropertyDefinition.CreateStringPropertyValueData(location);
            stringPropertyDefinition.AssignPropertyValue(tablePropertyRow, propertyDefinition, dataValue);
        }
    }

    /// <summary>
    /// Writes one row holding the absolute code of the viewpoint factory row, without parameters,
    /// under the viewpoint classification concept.
    /// </summary>
    private static void AssignPropertyConstructorLocation(ISession session, IViewpoint viewpoint, IViewpointFactoryTableRow viewpointFactoryTableRow)
    {
        var propertyDefinition = session.Objects.GetByCode<ITablePropertyDefinition>("@ElementFactoryCode");
        if (propertyDefinition is null)
        {
            return;
        }

        var contract = session.Objects.GetKnownConcept(KnownConceptKind.ViewpointClassification);
        var tablePropertyValue = propertyDefinition.EnsurePropertyValue(contract, viewpoint);
        // A viewpoint that already has location rows is left alone, so repeated runs do not add
        // duplicates.
        if (tablePropertyValue.Rows.Any())
        {
            return;
        }

        var stringPropDef = session.Objects.GetKnownPropertyDefinition(KnownPropertyDefinitionKind.General_PartLibLocation);
        var tablePropertyRow = tablePropertyValue.AddRow();
        var stringPropertyDefinition = (IStringPropertyDefinition) stringPropDef;

        var dataValue = stringPropertyDefinition.CreateStringPropertyValueData(viewpointFactoryTableRow.AbsoluteCode);
        stringPropertyDefinition.AssignPropertyValue(tablePropertyRow, propertyDefinition, dataValue);
    }

    /// <summary>
    /// Copies a group property to the element only when its code is not in the skip set, the
    /// element has no value for it yet, and the element's class defines it.
    /// </summary>
    private static void AssignGroupPropertyValues(ISession session, IElement element)
    {
        // свойства для помещения в ЭК из ПГруппы
        foreach (var groupProperty in element.OwnerGroup.Properties)
        {
            var groupPropDef = groupProperty.Definition;
            string groupPropDefCode = groupPropDef.Code;
            // System properties such as name and dates are never copied from the group.
            if (SkipPropertyCodesGroupHashSet.Contains(groupPropDefCode)) 
                continue;

            var ownProperty = element.GetPropertyValue(groupPropDefCode);
            // Values already set from rows or from the location take precedence over the group.
            if (ownProperty is not null)
                continue;
                
            // Only properties that the element's class defines receive group values.
            var forPropertyClass = element.GetProperty(groupPropDefCode);
            if (forPropertyClass == null)
                continue;
                
            var propertyValueData = groupProperty.Value;
            // The value goes under the contract of the element's own property, not under the
            // group's contract.
            element.AssignPropertyValue(groupPropDef, forPropertyClass.Contract, propertyValueData);
        }
    }

    /// <summary>
    /// Runs the action in a new transaction. It commits on success, and on any exception it rolls
    /// back and rethrows.
    /// </summary>
    public static void Transaction(ISession session, Action action)
    {
        // The static lock serializes these transactions across every session in the process.
        lock (Locker)
        {
            var transaction = session.Objects.StartTransaction();
            try
            {
                action();
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }
    }

    /// <summary>
    /// Picks the first row of any table that has a 2D table, and likewise for 3D. Unlike
    /// FinishCreatingTempElement it neither prefers the main row nor skips empty tables.
    /// </summary>
    private static void CreateViewpointsInternal(ISession session, 
        ConstructorLocation constructorLocation, 
        IElement element, 
        bool isCreate2dViewpoints, 
        bool isCreate3dViewpoints)
    {
        if (isCreate2dViewpoints)
        {
            // Here the first row that has a 2D table is used, in any table.
            var rowViewpoint2d = constructorLocation.Rows.FirstOrDefault(r => r.Viewpoint2dFactoryTable != null);
            if (rowViewpoint2d != null)
            {
                // The flags true and false restrict the table to its 2D rows, and the 3D call
                // below does the reverse.
                CreateViewpointsInternal(session, rowViewpoint2d.Viewpoint2dFactoryTable, 
                    constructorLocation, element, true, false);
            }
        }

        if (isCreate3dViewpoints)
        {
            var rowViewpoint3d = constructorLocation.Rows.FirstOrDefault(r => r.Viewpoint3dFactoryTable != null);
            if (rowViewpoint3d != null)
            {
                CreateViewpointsInternal(session, rowViewpoint3d.Viewpoint3dFactoryTable, 
                    constructorLocation, element, false, true);
            }
        }
    }

    /// <summary>
    /// For each row of the table it finds or creates a viewpoint under the mirrored group tree,
    /// copies the row's properties, and writes its location. It then links all viewpoints to the
    /// element, evaluates them and runs the queued wide work.
    /// </summary>
    private static void CreateViewpointsInternal(ISession session, 
        IViewpointFactoryTable viewpointFactoryTable, 
        ConstructorLocation constructorLocation, 
        IElement element, 
        bool isCreate2dViewpoints,
        bool isCreate3dViewpoints)
    {
        // Work queued on the wide operation runs at the end, in its own locked transaction.
        var wide = session.Objects.CreateWideOperation();

        // Throws when the viewpoint catalog cannot be used, and a null group ends the method
        // before any viewpoint is made.
        var viewpointGroup = EnsureViewpointGroup(session, element.OwnerGroup);
        if (viewpointGroup == null)
            return;

        var listViewpoint = new List<IViewpoint>();
        foreach (var viewpointFactoryTableRow in viewpointFactoryTable.ViewpointFactoryTableRows)
        {
            var typePresentationProperty = viewpointFactoryTableRow.GetProperty("@TypePresentationProp");
            // The type text may be null, for example when the row has no value.
            var typePresentationString = typePresentationProperty.Value?.ToValueData()?.ValueAsString();

            // Rows whose type is neither "2D" nor "3D", including null, pass both filters.
            if (!isCreate2dViewpoints && typePresentationString == "2D")
                continue;

            if (!isCreate3dViewpoints && typePresentationString == "3D")
                continue;
                
            // Viewpoints are grouped under a sub-group named by presentation type, created on
            // first use.
            var viewpointSubGroup = viewpointGroup.ViewpointGroups.FirstOrDefault(g => g.Name == typePresentationString) ?? viewpointGroup.CreateViewpointGroup(typePresentationString);
            try
            {
                // The out properties are reused by GetViewpointGuid, so the row is read only once.
                var viewpointName = GetViewpointName(viewpointFactoryTableRow, typePresentationString, 
                    out var propertyView, out var propertyDetalization, out var propertyDrawAxes, element);
                    
                // Viewpoints are reused by name. The name ends with the element name, so reuse
                // stays per element.
                var viewpoint = viewpointSubGroup.Viewpoints.FirstOrDefault(g => g.Name == viewpointName);
                if (viewpoint == null)
                {
                    // A GUID is computed only for a new viewpoint. A reused one keeps its own.
                    var guid = GetViewpointGuid(session, element, viewpointSubGroup, viewpointName,
                        typePresentationProperty,
                        propertyView, propertyDetalization,
                        propertyDrawAxes, viewpointFactoryTableRow, constructorLocation);

                    viewpoint = viewpointSubGroup.CreateViewpoint(viewpointName, guid);
                }
                // New and reused viewpoints are both collected for linking and evaluation.
                listViewpoint.Add(viewpoint);
                    
                // Row properties are assigned to reused viewpoints too, so on each run their
                // values follow the table.
                foreach (var property in viewpointFactoryTableRow.Properties)
                {
                    var propertyDefinition = property.Definition;
                    bool isOldPartLibDefaultLocation = (property.Definition.Code == "plOldPartLibDefaultLocation");
                    if (isOldPartLibDefaultLocation)
                        continue;

                    var contract = property.Contract;
                    var propertyValueData = property.Value;
                    viewpoint.AssignPropertyValue(propertyDefinition, contract, propertyValueData);
                }
                // For a viewpoint that already has location rows this returns without writing.
                AssignPropertyConstructorLocation(session, viewpoint, viewpointFactoryTableRow);
            }
            catch (Exception) 
            { 
                throw;
            }
        }

        // All viewpoints are linked in one call, before any is evaluated.
        if (listViewpoint.Any())
        {
            element.LinkViewpoints(listViewpoint);
        }
            
        // Evaluation comes after linking, so each viewpoint is already linked to the element.
        foreach (var item in listViewpoint)
            item.Evaluate();
            
        listViewpoint.Clear();
        // The queued wide work runs in its own transaction under the static lock.
        Transaction(session, () => wide.Run());
    }
    
    /// <summary>
    /// Works out a viewpoint GUID by evaluating a trial viewpoint. It takes the evaluated method
    /// location first, then the location plus the row code, and falls back to the row's absolute
    /// code when evaluation throws.
    /// </summary>
    private static Guid GetViewpointGuid(
        ISession session,
        IElement element, 
        IViewpointGroup viewpointGroup, 
        string viewpointName,
        IProperty propertyTypePresentation,
        IProperty propertyView, 
        IProperty propertyDetalization, 
        IProperty propertyDrawAxes,
        IViewpointFactoryTableRow viewpointFactoryTableRow, 
        ConstructorLocation constructorLocation)
    {
        // The trial viewpoint exists only to evaluate its method-location property. The finally
        // block always rolls it back, on success and on failure.
        var transaction = session.Objects.StartTransaction();
        try
        {
            // The trial viewpoint is created without an explicit GUID, and only its evaluated
            // property is used.
            var viewpoint = viewpointGroup.CreateViewpoint(viewpointName);

            var propertyValue = CalculateOldPartLibMethodLocationPropertyValue(element, 
                propertyTypePresentation, viewpoint, 
                propertyView, propertyDetalization, propertyDrawAxes, viewpointFactoryTableRow);
                
            // The GUID is taken from the evaluated "@plOldPartLibMethodLocation" when present.
            // Otherwise it comes from the location plus ":viewpoint[rowCode]", so each row of each
            // element gets a stable id.
            var methodLocation = propertyValue?.ValueAsString() ??
                                 $"{constructorLocation.Location}:viewpoint[{viewpointFactoryTableRow.Code}]";
                
            // For example Location "F:A:1f" with row code "R1" and no evaluated value gives
            // "F:A:1f:viewpoint[R1]".
            return GuidParse.ConvertPartLibGuid(methodLocation);
        }
        catch
        {
            // If evaluation fails, the GUID falls back to the row's absolute code alone.
            return GuidParse.ConvertPartLibGuid(viewpointFactoryTableRow.AbsoluteCode);
        }
        finally
        {
            // The rollback runs after the return value has been computed, so the GUID survives
            // while the trial viewpoint and its link do not.
            transaction.Rollback();
        }
    }

    private static IPropertyValue CalculateOldPartLibMethodLocationPropertyValue(
        IElement element,
        IProperty propertyTypePresentation,
        IViewpoint viewpoint,
        IProperty propertyView,
        IProperty propertyDetalization,
        IProperty propertyDrawAxes,
        IViewpointFactoryTableRow row)
    {
        if (propertyTypePresentation?.Value is not null)
        {
            viewpoint.AssignPropertyValue(
                propertyTypePresentation.Definition,
                propertyTypePresentation.Contract,
                propertyTypePresentation.Value);
        }

        if (propertyView?.Value is not null)
        {
            viewpoint.AssignPropertyValue(
                propertyView.Definition,
                propertyView.Contract,
                propertyView.Value);
        }

        if (propertyDetalization?.Value is not null)
        {
            viewpoint.AssignPropertyValue(
                propertyDetalization.Definition,
                propertyDetalization.Contract,
                propertyDetalization.Value);
        }

        if (propertyDrawAxes?.Value is not null)
        {
            viewpoint.AssignPropertyValue(
                propertyDrawAxes.Definition,
                propertyDrawAxes.Contract,
                propertyDrawAxes.Value);
        }

        // This uses the same filter as GenerateViewpointName, so the extra string properties that
        // shape the name also shape the evaluated location.
        foreach (var rowProperty in row.GetProperties().ToList())
        {
            if (rowProperty.Value is not null
                && !CoreViewpointPropDefCodes.Contains(rowProperty.Definition.Code)
                && rowProperty.Definition is IStringPropertyDefinition)
            {
                viewpoint.AssignPropertyValue(
                    rowProperty.Definition,
                    rowProperty.Contract,
                    rowProperty.Value);
            }
        }

        // The viewpoint is linked before Evaluate, so the element is attached when the location is
        // computed.
        element.LinkViewpoint(viewpoint);
        viewpoint.Evaluate();

        // The result is null when evaluation does not produce this property, and the caller then
        // uses the fallback text.
        return viewpoint.GetPropertyValue("@plOldPartLibMethodLocation");
    }
        
    /// <summary>
    /// Reads the three core row properties and hands them back through out parameters, then builds
    /// the name. Without an element the name has no " - name" suffix.
    /// </summary>
    public static string GetViewpointName(
        IViewpointFactoryTableRow row, 
        string typePresentationString, 
        out IProperty propertyView,
        out IProperty propertyDetalization,
        out IProperty propertyDrawAxes,
        IElement element = null)
    {
        // A missing property gives a null out parameter, and its part of the name is then left
        // out.
        propertyView = row.GetProperty("@B1D4_0BCB250BAC304E87", null);
        propertyDetalization = row.GetProperty("@B1D4_176A3FC790C04A01",null);
        propertyDrawAxes = row.GetProperty("@A86A9_3B123C4E6E6D49A9", null);

        string typeViewString = propertyView?.Value?.ToValueData()?.ValueAsString();
        string typeDetailString = propertyDetalization?.Value?.ToValueData()?.ValueAsString();
        string drawAxesString = propertyDrawAxes?.Value?.ToValueData()?.ValueAsString();

        return GenerateViewpointName(row, typePresentationString, drawAxesString, typeViewString, 
            typeDetailString, element);
    }

    /// <summary>
    /// For example type "3D", axes "Yes", view "Front", detail "Low", extra "Cut" and element
    /// "Bolt" give "3D, Yes, Front, Low, Cut - Bolt". An empty detail gives "3D, Yes, Front, , Cut
    /// - Bolt".
    /// </summary>
    private static string GenerateViewpointName(
        IViewpointFactoryTableRow viewpointFactoryTableRow,
        string typePresentationString,
        string drawAxesString,
        string typeViewString,
        string typeDetailString,
        IElement element)
    {
        var sb = new StringBuilder();
        sb.Append(typePresentationString);

        if (!string.IsNullOrEmpty(drawAxesString)) 
        { 
            sb.Append(", "); 
            sb.Append(drawAxesString); 
        }
        if (!string.IsNullOrEmpty(typeViewString)) 
        { 
            sb.Append(", "); 
            sb.Append(typeViewString); 
        }

        // The detail text is always appended, even when empty. The result reads like "type, axes,
        // view, detail, extra - element name".
        sb.Append(", ");
        sb.Append(typeDetailString);
            
        // Extra row properties are added in the order the row returns them, so a change in that
        // order changes the name and breaks reuse by name.
        foreach (var rowProperty in viewpointFactoryTableRow.GetProperties().ToList())
        {
            if (rowProperty.Value is not null
                && !CoreViewpointPropDefCodes.Contains(rowProperty.Definition.Code)
                && rowProperty.Definition is IStringPropertyDefinition)
            {
                var value = rowProperty.Value.ValueAsString();
                if (!string.IsNullOrEmpty(value))
                {
                    sb.Append(", ");
                    sb.Append(value);
                }
            }
        }
            
        // Without an element the name stays generic and is the same for every element.
        if (element == null) 
            return sb.ToString();
            
        sb.Append(" - ");
        sb.Append(element.Name);

        return sb.ToString();
    }
        
    /// <summary>
    /// Mirrors the group's catalog and its parent chain into the viewpoint catalog, creating
    /// missing levels by name, and returns the viewpoint group for the group itself. For example
    /// catalog "Lib", parents "A" and "B", and group "C" give Lib/A/B/C.
    /// </summary>
    public static IViewpointGroup EnsureViewpointGroup(ISession session, IGroup group)
    {
        // A missing or invalid viewpoint catalog stops the whole viewpoint creation with an
        // exception.
        var viewpointCatalog = group.ParentCatalog.Reference.ViewpointCatalog;
        if (viewpointCatalog == null || !viewpointCatalog.IsValid())
        {
            throw new Exception(ResourceStrings.NoAccessViewpointCatalog);
        }

        // The hierarchy starts at the root. The tree is built from the catalog name down to the
        // element's own group.
        var hierarchyGroups = GetGroupHierarchy(group.ParentGroup);
        var equipmentType = session.Objects.GetKnownConcept(KnownConceptKind.ViewpointClassification);
        var assemblyType = session.Objects.GetKnownConcept(KnownConceptKind.AssemblyClassification);
        var partType = session.Objects.GetKnownConcept(KnownConceptKind.PartClassification);
        IViewpointGroup result;

        var parentGroup = hierarchyGroups.FirstOrDefault();
        if (parentGroup != null)
        {
            // The root level takes its name from the top parent's catalog and is created when
            // missing.
            var rootPLGroup = viewpointCatalog.ViewpointGroups.FirstOrDefault(g => g.Name == parentGroup.ParentCatalog.Name) ??
                              viewpointCatalog.CreateViewpointGroup(parentGroup.ParentCatalog.Name);

            // Root groups get the part, assembly and viewpoint concepts appointed as inheritable
            // and mandatory, so sub-groups inherit them.
            CheckExistSysConceptViewpointGroup(rootPLGroup, partType);
            CheckExistSysConceptViewpointGroup(rootPLGroup, assemblyType);
            CheckExistSysConceptViewpointGroup(rootPLGroup, equipmentType);

            // Levels are matched by name only, so two source groups with the same name under one
            // parent share a viewpoint group.
            foreach (var hGroup in hierarchyGroups)
            {
                var subPLGroup = rootPLGroup.ViewpointGroups.FirstOrDefault(g => g.Name == hGroup.Name) ??
                                 rootPLGroup.CreateViewpointGroup(hGroup.Name);
                rootPLGroup = subPLGroup;
                // Descriptions are recopied on every call, so they follow the source groups.
                rootPLGroup.Description = hGroup.Description;
            }
                
            var subGroup = rootPLGroup.ViewpointGroups.FirstOrDefault(g => g.Name == group.Name) ??
                           rootPLGroup.CreateViewpointGroup(group.Name);
                
            result = subGroup;
            // The description of the group's own level is copied. The root level gets none.
            result.Description = group.Description;
        }
        else
        {
            // Without parents there are only two levels, the catalog root and the group, and no
            // description is copied in this branch.
            var rootPLGroup = viewpointCatalog.ViewpointGroups.FirstOrDefault(g => g.Name == group.ParentCatalog.Name) ??
                              viewpointCatalog.CreateViewpointGroup(group.ParentCatalog.Name);
                
            CheckExistSysConceptViewpointGroup(rootPLGroup, partType);
            CheckExistSysConceptViewpointGroup(rootPLGroup, assemblyType);
            CheckExistSysConceptViewpointGroup(rootPLGroup, equipmentType);

            var subPLGroup = rootPLGroup.ViewpointGroups.FirstOrDefault(g => g.Name == group.Name) ??
                             rootPLGroup.CreateViewpointGroup(group.Name);
            result = subPLGroup;
        }

        return result;
    }

    /// <summary>
    /// Makes sure the concept is appointed, adding it when missing, and sets both flags. A flag
    /// that is already true is not written again.
    /// </summary>
    private static void CheckExistSysConceptViewpointGroup(IViewpointGroup viewpointGroup, IConcept concept)
    {
        var appointedConcept =
            viewpointGroup.GetAppointedConcept(concept) ?? viewpointGroup.AddAppointedConcept(concept);

        if (appointedConcept.IsInheritable == false)
            appointedConcept.IsInheritable = true;

        if (appointedConcept.IsMandatory == false)
            appointedConcept.IsMandatory = true;
    }

    /// <summary>
    /// Holds one parsed row entry. Additional is an empty string when the entry has no brackets.
    /// </summary>
    private sealed class LocationMatchResult
    {
        public LocationMatchResult(string prefix, string guid, string additional)
        {
            Prefix = prefix;
            Guid = guid;
            Additional = additional;
        }

        public string Prefix { get; }

        public string Guid { get; }

        public string Additional { get; }

        /// <summary>
        /// Equality covers all three parts as strings, so a different bracket text makes two
        /// entries different.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is LocationMatchResult result &&
                   Prefix == result.Prefix &&
                   Guid == result.Guid &&
                   Additional == result.Additional;
        }

        public override int GetHashCode()
        {
            // This combines the three fields with the usual 17 and 23 multipliers; null fields
            // contribute 0.
            return ((17 * 23 + (Prefix?.GetHashCode() ?? 0)) * 23 + (Guid?.GetHashCode() ?? 0)) * 23 + (Additional?.GetHashCode() ?? 0);
        }

        public override string ToString()
        {
            // Shows the three parts for reading, for example while debugging.
            return $"LocationMatchResult {{ Prefix = {Prefix}, Guid = {Guid}, Additional = {Additional} }}";
        }
    }
        
    /// <summary>
    /// Iterator method: matching runs only when the caller enumerates. Group 3 gives an empty
    /// string when no bracket block follows the id.
    /// </summary>
    private static IEnumerable<LocationMatchResult> ParseLocationSubstrings(string substrings)
    {
        var matches = LocationRegex.Matches(substrings);

        foreach (Match match in matches)
        {
            if (match.Success)
            {
                yield return new LocationMatchResult(match.Groups[1].Value,
                    match.Groups[2].Value,
                    match.Groups[3].Value);
            }
        }
    }
        
    /// <summary>
    /// For each link of each row, creates a link instance from the element to every linked item
    /// through the link's definition end. ToList takes a snapshot of the items before any instance
    /// is created.
    /// </summary>
    private static void CreateLinks(IElement element, IEnumerable<IElementFactoryTableRow> rows)
    {
        foreach (var row in rows)
        {
            foreach (var link in row.Links)
            {
                foreach (var linkedItem in link.LinkedItems.ToList())
                {
                    link.LinkDefinitionEnd.CreateLinkInstance(element, linkedItem);
                }
            }
        }
    }

    private static void CreateLinkPartLibMaterial(ISession session, IElement plElement)
    {
        string partName = plElement.Name;
        string materialName = string.Empty;

        try
        {
            // The value is cast to string data, so a handle value of another type throws
            // InvalidCastException, which is rethrown below.
            var handleValue = ((IStringPropertyValueData)plElement.Properties.GetRange(0, int.MaxValue)
                .FirstOrDefault(item => item.Definition.Code == "@Handle")?.Value)?.Value;

            if (!string.IsNullOrEmpty(handleValue))
            {
                // The handle needs text on both sides of "Material:". The second piece is read as
                // the material id.
                var materialsGuidString = handleValue.Split(new[] { "Material:" },
                    StringSplitOptions.RemoveEmptyEntries);
                // "abc Material:1234" splits into "abc " and "1234". A handle that starts with
                // "Material:" yields one piece, because the empty first piece is removed, so no
                // link is made.
                if (materialsGuidString.Length > 1 && !string.IsNullOrEmpty(materialsGuidString[1]))
                {
                    var guid = GuidParse.ConvertMaterialsGuid(materialsGuidString[1]);

                    var material = session.Objects.Get<IElement>(guid);
                    if (material != null)
                    {
                        materialName = material.Name;

                        var linkDefinition = session.Objects.GetByCode<ILinkDefinition>("MATERIALPARTLINK");
                        // A missing link definition only skips the link, while the material name
                        // has already been read for the message.
                        linkDefinition?.Source.CreateLinkInstance(plElement, material);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A write-access fault is replaced by a message naming the part and the material.
            if (ex is FaultException<AccessWriteFault>)
                throw new Exception(string.Format(ResourceStrings.UnableLinkItemWithMaterialNotExistAccessToMaterial, partName, materialName));

            // Any other exception is rethrown unchanged.
            throw;
        }
    }

    /// <summary>
    /// Для Location вида [@P1:V1;@P2:V2;...]
    /// </summary>
    /// <param name="location"></param>
    /// <param name="idxBracketBegin"></param>
    /// <returns>Массив строк параметров, без квадратных скобок</returns>
    private static string[] GetArrParamValues(string location, int idxBracketBegin = -1)
    {
        // -1 means search for the first '['.
        int indexBracketBegin = idxBracketBegin == -1 ? location.IndexOf(BracketBegin) : idxBracketBegin;
        // Trim strips every leading '[' and trailing ']' before the split.
        return location.Substring(indexBracketBegin).Trim(BracketBegin, BracketEnd)
            .Split(ParamSeparator);
    }

    /// <summary>
    /// Получает полный путь в библиотеке для строки
    /// </summary>
    /// <param name="row">Строка с данными</param>
    /// <param name="inverted">Флаг, указывающий, что значения перечисляются в обратном порядке</param>
    /// <returns>Полный путь</returns>
    private static string GetPartLocation(IElementFactoryTableRow row, bool inverted = false)
    {
        // The result is empty when the row has no core properties.
        var res = string.Empty;
        if (!inverted)
        {
            foreach (var prop in row.CoreProperties)
            {
                // Core values are joined with ';'. For example values 10 and 20 give "10;20", or
                // "20;10" when inverted.
                if (!string.IsNullOrEmpty(res)) res += ";";
                // An empty value adds no separator while the result is still empty. For example
                // values "" and "5" give "5", and "1", "" and "2" give "1;;2".
                res += prop.Value.ValueAsString();
            }
        }
        else
        {
            // The array allows walking the core values backwards, from the last to the first.
            var arrProp = row.CoreProperties.ToArray();
            for (int i = arrProp.Length - 1; i >= 0; i--)
            {
                var prop = arrProp[i];
                if (!string.IsNullOrEmpty(res)) res += ";";
                res += prop.Value.ValueAsString();
            }
        }
        return res;
    }

    /// <summary>
    /// Returns the chain from the topmost ancestor down to the given group, both included, or an
    /// empty list for null. For example with A above B and B as input, the result is [A, B].
    /// </summary>
    public static IEnumerable<IGroup> GetGroupHierarchy(IGroup parentGroup)
    {
        if (parentGroup == null)
            return new List<IGroup>();

        var list = new List<IGroup>();
        do
        {
            // Inserting at 0 keeps the root first in the list.
            list.Insert(0, parentGroup);
            parentGroup = parentGroup.ParentGroup;
        } while (parentGroup != null);

        return list;
    }
        
    /// <summary>
    /// The group GUID comes from the group code text through the same conversion used for
    /// locations.
    /// </summary>
    private static Guid GetGuidGroup(string groupPartLibCode)
    {
        return GuidParse.ConvertPartLibGuid(groupPartLibCode);
    }
}
