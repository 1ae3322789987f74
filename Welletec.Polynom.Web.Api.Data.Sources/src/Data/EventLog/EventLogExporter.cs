/*
 * Turns an event log tree from the wrapper into an XDocument whose elements mirror the tree: Root,
 * then EventLogRoot, session groups, transaction groups and event records, each carrying its
 * fields as attributes. Start first totals the grandchildren of the tree root for progress
 * tracking, then walks the tree recursively from its root node. AddXmlNode picks a builder method
 * by the type of the node object and recurses into the children only for the four known types.
 * Cancellation stops the walk early and leaves a partial but well-formed document in Document.
 * Times are written in the current culture, so the text depends on the machine's regional
 * settings.
 */
using System.Globalization;
using System.Xml.Linq;

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.EventLog;

/// <summary>
/// Класс экспорта журнала регистрации в xml документ.
/// </summary>
public class EventLogExporter
{
    private const string RootElementTag = "Root";
    private const string EventLogRootElementTag = "EventLogRoot";
    private const string SessionRecordsGroupElementTag = "SessionRecordsGroup";
    private const string TransactionRecordsGroupElementTag = "TransactionRecordsGroup";
    private const string EventRecordElementTag = "EventRecord";
    
    private const string ModuleNameAttributeTag = "ModuleName";
    private const string UserAttributeTag = "User";
    private const string ResultAttributeTag = "Result";
    private const string MachineNameAttributeTag = "MachineName";
    private const string OpeningTimeAttributeTag = "OpeningTime";
    private const string ClosingTimeAttributeTag = "ClosingTime";
    private const string MessageAttributeTag = "Message";
    private const string TypeAttributeTag = "Type";
    private const string TimeAttributeTag = "Time";
    private const string LoggedObjectAttributeTag = "LoggedObject";
    private const string LoggedObjectIdAttributeTag = "LoggedObjectId";
    private const string ReferenceAttributeTag = "Reference";
    
    private readonly IEventLogTree _apiTree;

    /// <summary>
    /// These two fields track progress. _maxCount holds the number of nodes two levels below the
    /// root, and _currentCount counts those nodes as each one is finished.
    /// </summary>
    private int _maxCount;
    private int _currentCount;

    /// <summary>
    /// Document is null until Start runs, and each call to Start replaces it with a new document.
    /// </summary>
    public XDocument Document { get; private set; }

    public EventLogExporter(IEventLogTree apiTree)
    {
        _apiTree = apiTree;
    }

    private int CalculateMaxCount(CancellationToken cancellationToken = default)
    { 
        // Sums the child counts of each node directly under the root; for example, two session
        // groups with 3 and 5 children give 8. The sum is added to whatever value the field
        // already holds.
        var level = _apiTree.RootNode.Children.ToList();
        foreach (var group in level)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                break;
            }
            var count = group.Children.Count;
            _maxCount += count;
        }

        return _maxCount;
    }
    public void Start(CancellationToken cancellationToken = default)
    {
        CalculateMaxCount(cancellationToken);
        
        Document = new XDocument();
        var root = new XElement(RootElementTag);
        Document.Add(root);

        var apiNode = _apiTree.RootNode;
        // The root node is passed with depth 0, so depth 2 matches the children of the first-level
        // groups counted by CalculateMaxCount.
        AddXmlNode(root, apiNode, 0, cancellationToken);
    }

    private void AddXmlNode(XElement currentXmlNode, ITreeNode apiCurrentNode, int depth, CancellationToken cancellationToken=default)
    {
        var currentObject = apiCurrentNode.NodeObject;

        XElement xmlNode = null;
        switch (currentObject)
        {
            case IEventLogRoot:
                xmlNode = AddEventLogRootXmlNode(currentXmlNode);
                break;
            case ISessionRecordsGroup apiSessionRecordsGroup: 
                xmlNode = AddSessionRecordsGroupXmlNode(currentXmlNode, apiSessionRecordsGroup);
                break;
            case ITransactionRecordsGroup apiTransactionRecordsGroup:
                xmlNode = AddTransactionRecordsGroupXmlNode(currentXmlNode, apiTransactionRecordsGroup);
                break;
            case IEventRecord apiEventRecord:
                xmlNode = AddEventRecordXmlNode(currentXmlNode, apiEventRecord);
                break;
        }

        // A node of any other type produces no element, and its whole subtree is skipped.
        if (xmlNode == null)
        {
            return;
        }

        var childrenNodes = apiCurrentNode.Children.ToList();

        foreach (var node in childrenNodes)
        {
            // A cancellation request stops adding further siblings, while elements already added
            // stay in the document.
            if (cancellationToken.IsCancellationRequested)
            {
                break;
            }
            AddXmlNode(xmlNode, node, depth+1, cancellationToken);
        }

        // The count is taken after the node's subtree is complete, so _currentCount reaches
        // _maxCount only when every depth-2 node has been fully exported.
        if (depth == 2)
        {
            _currentCount++;
        }
    }

    private XElement AddEventLogRootXmlNode(XElement currentXmlNode)
    {
        var root = new XElement(EventLogRootElementTag);
        currentXmlNode.Add(root);
        return root;

    }

    private XElement AddSessionRecordsGroupXmlNode(XElement currentXmlNode, ISessionRecordsGroup apiSessionRecordsGroup)
    {
        var root = new XElement(SessionRecordsGroupElementTag);
        currentXmlNode.Add(root);

        var moduleName = apiSessionRecordsGroup.ModuleName;
        root.Add(new XAttribute(ModuleNameAttributeTag, moduleName));

        // User is optional; when it is null, the User attribute is left out.
        if (apiSessionRecordsGroup.User is { } user)
        {
            var nameUser = user.DisplayName;
            root.Add(new XAttribute(UserAttributeTag, nameUser));
        }
        
        var result = apiSessionRecordsGroup.SessionResult;
        root.Add(new XAttribute(ResultAttributeTag, result));

        var machine = apiSessionRecordsGroup.MachineName;
        root.Add(new XAttribute(MachineNameAttributeTag, machine));

        var opening = apiSessionRecordsGroup.OpeningDateTime;
        root.Add(new XAttribute(OpeningTimeAttributeTag, DateTimeToString(opening)));

        var closing = apiSessionRecordsGroup.ClosingDateTime;
        // A default DateTime, which is DateTime.MinValue, is treated as having no closing time,
        // and the attribute is omitted.
        if (closing != default)
        {
            root.Add(new XAttribute(ClosingTimeAttributeTag, DateTimeToString(closing)));
        }

        return root;
    }

    private XElement AddTransactionRecordsGroupXmlNode(XElement currentXmlNode, ITransactionRecordsGroup apiTransactionRecordsGroup)
    {
        var root = new XElement(TransactionRecordsGroupElementTag);
        currentXmlNode.Add(root);
        
        if (apiTransactionRecordsGroup.User is { } user)
        {
            var nameUser = user.DisplayName;
            root.Add(new XAttribute(UserAttributeTag, nameUser));
        }
        
        var result = apiTransactionRecordsGroup.Result;
        root.Add(new XAttribute(ResultAttributeTag, result));

        var opening = apiTransactionRecordsGroup.OpeningDateTime;
        root.Add(new XAttribute(OpeningTimeAttributeTag, DateTimeToString(opening)));

        var closing = apiTransactionRecordsGroup.ClosingDateTime;
        if (closing != default)
        {
            root.Add(new XAttribute(ClosingTimeAttributeTag, DateTimeToString(closing)));
        }

        return root;
    }

    private XElement AddEventRecordXmlNode(XElement currentXmlNode, IEventRecord apiEventRecord)
    {
        var root = new XElement(EventRecordElementTag);
        currentXmlNode.Add(root);

        #region Атрибуты

        var message = apiEventRecord.Message;
        root.Add(new XAttribute(MessageAttributeTag, message));

        if (apiEventRecord.User is { } user)
        {
            var nameUser = user.DisplayName;
            root.Add(new XAttribute(UserAttributeTag, nameUser));
        }
        
        var result = apiEventRecord.Result;
        root.Add(new XAttribute(ResultAttributeTag, result));

        var type = apiEventRecord.Type;
        root.Add(new XAttribute(TypeAttributeTag, type));

        var time = apiEventRecord.DateTime;
        root.Add(new XAttribute(TimeAttributeTag, DateTimeToString(time)));
        
        if (apiEventRecord.LoggedObject is { } loggedObject)
        {
            var nameLoggedObject = loggedObject.GetName();
            root.Add(new XAttribute(LoggedObjectAttributeTag, nameLoggedObject));
        }
        
        var idLoggedObject = apiEventRecord.LoggedObjectId;
        // An identifier equal to ApiObjectIdentifier.Empty means there is no logged object id, so
        // no attribute is written.
        if (!idLoggedObject.Equals(ApiObjectIdentifier.Empty))
        {
            root.Add(new XAttribute(LoggedObjectIdAttributeTag, idLoggedObject.ToString() ?? string.Empty));
        }
        
        if (apiEventRecord.Reference is { } reference)
        {
            root.Add(new XAttribute(ReferenceAttributeTag, reference.Name));
        }
        
        #endregion
        
        return root;
    }

    private string DateTimeToString(DateTime dateTime)
    {
        // Uses the current culture, so the same instant is written differently on machines with
        // different regional settings, and parsing the text back requires the same culture.
        return dateTime.ToString(CultureInfo.CurrentCulture);
    }
}
