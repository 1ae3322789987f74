/*
 * Model that the resolver's naming rule pairs with IUserOptions, holding favorites, stored
 * conditions and two view flags.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class UserOptions : AccessControlObject, IUserOptions
    {
        public IAdditionalUserOptions? AdditionalUserOptions { get; set; }
        public IIdentifiableObject? FavoritesCatalog { get; set; }
        /// <summary>
        /// Stays an empty list when the JSON omits the property.
        /// </summary>
        public List<IIdentifiableObject> StoredConditions { get; set; } = new List<IIdentifiableObject>();
        public bool ObjectsAutoSave { get; set; }
        public bool ViewApplicableOnly { get; set; }
    }
}
