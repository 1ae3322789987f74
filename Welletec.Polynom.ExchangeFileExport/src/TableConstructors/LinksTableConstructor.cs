/*
 * Builds the links table from link instances. AddLinks walks each link's LinkedInstances, and
 * AddRow writes one row per instance not yet exported. A row holds the external codes of the
 * source and destination objects, the destination link end's code, and any link property values
 * added by a PropertyOwnerTableConstructor that reports back to this instance. The destination
 * end's definition is also registered with the link-definitions constructor on the shared manager.
 * Each exported instance's Identifier is remembered so that a later call skips it.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;
using System.Collections.Generic;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
    public class LinksTableConstructor : ITableConstructor
    {
        /// <summary>
        /// Identifiers of link instances already written; List.Contains makes each check linear in
        /// the number exported.
        /// </summary>
        private IList<ApiObjectIdentifier> _exportedLinks = new List<ApiObjectIdentifier>(); 
        private readonly PropertyOwnerTableConstructor _propertyOwnerTableConstructor;

        public LinksTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            TableConstructorsManager = tableConstructorsManager;
            _propertyOwnerTableConstructor = new PropertyOwnerTableConstructor(this);
            // The sub-constructor receives this constructor as its owner and the LINKPROPERTY_
            // label before any row is added.
            _propertyOwnerTableConstructor.PropertyLabel = Const.LINKPROPERTY_;
            List<string> headers = GetHeaders();
            Table = new Table(headers, Const.LINKS, string.Empty);
        }

        public TableConstructorsManager TableConstructorsManager { get; }
        public Table Table { get ; set; }

        private void AddRow(ILinkInstance link)
        {
            // Skipping known identifiers keeps each link instance to a single row, even when
            // AddLinks is called again with overlapping links.
            if (_exportedLinks.Contains(link.Identifier))
                return;

            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();  
            string sourceLinkableObjExternalCode = string.Empty;

            ILinkable sourceLinkableItem = link.SourceLinkableItem;

            // An element is identified by its UniqueId and a factory table row by its
            // AbsoluteCode; any other linkable type leaves the code as an empty string.
            if (sourceLinkableItem is IElement sourceElement)
            {
                sourceLinkableObjExternalCode = sourceElement.UniqueId;
            }
            else if (sourceLinkableItem is IElementFactoryTableRow sourceRow)
            {
                sourceLinkableObjExternalCode = sourceRow.AbsoluteCode;
            }
            string destinationLinkableObjExternalCode = string.Empty;
            ILinkable destinationLinkableItem = link.DestinationLinkableItem;
            
            if(destinationLinkableItem is IElement destinationElement)
            {
                destinationLinkableObjExternalCode = destinationElement.UniqueId;
            }
            else if (destinationLinkableItem is IElementFactoryTableRow destinationRow)
            {
                destinationLinkableObjExternalCode = destinationRow.AbsoluteCode;
            }
            
            FillCollection(values, Const.IDEXTERNAL_OBJ1, sourceLinkableObjExternalCode);  
            // Both the link end code and the registered definition come from the destination link,
            // not the source.
            FillCollection(values, Const.LINK_END_OBJ1, TableConstructorsManager.CommonFunctions.GetLinkEndCode(link.DestinationLink.LinkDefinitionEnd));
            TableConstructorsManager.LinkDefinitionsTableConstructor.AddLinkDef(link.DestinationLink.LinkDefinitionEnd.Definition);
            FillCollection(values, Const.IDEXTERNAL_OBJ2, destinationLinkableObjExternalCode);
            // Link property values are appended to the same value list, so they end up in this
            // link's row.
            _propertyOwnerTableConstructor.AddPropertyValues(link, values); 
            Table.AddRow(values, link.Id.ToString()); 
            // The identifier is recorded only after the row is added, so if building the row
            // throws, the instance is not marked as exported.
            _exportedLinks.Add(link.Identifier);
        }

        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value) =>
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value); 

        public List<string> GetHeaders()
        {
            return new List<string> { Const.IDEXTERNAL_OBJ1, Const.CODE_OBJ1, Const.LINK_END_OBJ1, Const.IDEXTERNAL_OBJ2, Const.CODE_OBJ2 };
        }

        internal void AddLinks(IModelCollection<ILink> links)
        {
            foreach (var link in links)
            {
                foreach (var linkedInstance in link.LinkedInstances) 
                {
                    AddLink(linkedInstance);
                }
            }
        }

        private void AddLink(ILinkInstance link)
        {
            AddRow(link);
        }
    }
}
