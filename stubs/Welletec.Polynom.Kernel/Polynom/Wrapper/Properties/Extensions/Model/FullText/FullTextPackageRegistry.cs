// Stand-in for the catalogue engine: FullTextPackageRegistry, the full text index of a storage's catalogue (FullText). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText
{
    /// <summary>
    /// The full text index of the storage's catalogue and tickets: its groups, elements and tickets, found by the words of
    /// their names and descriptions. The index is the catalogue as it is when searched.
    /// </summary>
    public class FullTextPackageRegistry : IFullTextPackageRegistry
    {
        private readonly IPropertiesModelRegistry _propertiesModelRegistry;
        private readonly ITicketsModelRegistry _ticketsModelRegistry;
        private readonly FullTextManager _fullTextManager = new FullTextManager();

        public FullTextPackageRegistry(IPropertiesModelRegistry propertiesModelRegistry, ITicketsModelRegistry ticketsModelRegistry)
        {
            _propertiesModelRegistry = propertiesModelRegistry;
            _ticketsModelRegistry = ticketsModelRegistry;
        }

        public FullTextManager LoadFullTextManager()
        {
            return _fullTextManager;
        }

        /// <summary> The groups, elements and tickets whose name or description holds <paramref name="searchText"/>, whatever its case. </summary>
        public IPropertyOwnerScope CreateFullTextSearchScope(FullTextManager fullTextManager, string searchText)
        {
            var references = _propertiesModelRegistry.StandardReferencesPackageRegistry.AllStandardReferences.AllStandardReferencesOrderedCollection;
            var found = references.SelectMany(reference => reference.Catalogs).SelectMany(catalog => GroupsAndElements(catalog.FilteredGroups))
                .Concat(_ticketsModelRegistry.TicketsManager.AllTickets)
                .Where(owner => Holds((owner as IAbleToHaveName)?.Name, searchText) || Holds((owner as IAbleToHaveDescription)?.Description, searchText));
            return new FullTextSearchScope(found, _ticketsModelRegistry.TicketConcept);
        }

        private static IEnumerable<IPropertyOwner> GroupsAndElements(IEnumerable<IGroup> groups)
        {
            return groups.SelectMany(group => new IPropertyOwner[] { group }.Concat(GroupsAndElements(group.FilteredGroups)).Concat(group.Elements));
        }

        private static bool Holds(string text, string searchText)
        {
            return !string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(searchText) && text.Contains(searchText, StringComparison.OrdinalIgnoreCase);
        }
    }
}
