/*
 * Builds upper-case database column names from a persistent name. The _OID and _CID association
 * names are cached per instance, while the _INDEX name is computed each time by static methods.
 * The overloads that take a runtime member pass along only its PersistentName.
 */
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Engine.DataLayer
{
    public class DerivedColumnNames
    {
        private const string Index = "INDEX";
        /// <summary>
        /// The caches are keyed by the name as given, so "Owner" and "OWNER" are separate entries
        /// with the same result.
        /// </summary>
        private readonly Dictionary<string, string> _oidCache = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _cidCache = new Dictionary<string, string>();

        public string AssociationColumnNameOid(string persistentMemberName)
        {
            // The lock covers both the lookup and the Add, because Dictionary is not safe for
            // concurrent writers. Doing them together also means a second caller cannot hit a
            // duplicate-key Add.
            lock (_oidCache)
            {
                string result;
                if (_oidCache.TryGetValue(persistentMemberName, out result)) return result;
                // For example, "owner" becomes "OWNER_OID". ToUpper follows the current culture's
                // casing rules.
                result = string.Format("{0}_OID", persistentMemberName.ToUpper());
                _oidCache.Add(persistentMemberName, result);
                return result;
            }
        }

        public string AssociationColumnNameCid(string persistentMemberName)
        {
            lock (_cidCache)
            {
                string result;
                if (_cidCache.TryGetValue(persistentMemberName, out result)) return result;
                // For example, "owner" becomes "OWNER_CID".
                result = string.Format("{0}_CID", persistentMemberName.ToUpper());
                _cidCache.Add(persistentMemberName, result);
                return result;
            }
        }

        public static string IndexColumnName(string persistentName)
        {
            // For example, "Item" becomes "ITEM_INDEX". This name is not cached, so each call
            // formats it again.
            return string.Format("{0}_{1}", persistentName.ToUpper(), Index);
        }

        public string AssociationColumnNameOid(IRunTimeClassifierMember member)
        {
            return AssociationColumnNameOid(member.PersistentName);
        }

        public string AssociationColumnNameCid(IRunTimeClassifierMember member)
        {
            return AssociationColumnNameCid(member.PersistentName);
        }

        public string AssociationColumnNameCid(IRunTimeAssociationEnd member)
        {
            return AssociationColumnNameCid(member.PersistentName);
        }

        public string AssociationColumnNameOid(IRunTimeAssociationEnd member)
        {
            return AssociationColumnNameOid(member.PersistentName);
        }

        public static string IndexColumnName(IRunTimeClassifierMember member)
        {
            return IndexColumnName(member.PersistentName);
        }

        public static string IndexColumnName(IRunTimeAssociationEnd member)
        {
            return IndexColumnName(member.PersistentName);
        }
    }
}
