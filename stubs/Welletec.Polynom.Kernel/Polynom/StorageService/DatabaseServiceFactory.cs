// Stand-in for the catalogue engine: makes the runtime model of the storages. Not the real engine.
using System.Reflection;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.StorageService
{
    public static class DatabaseServiceFactory
    {
        /// <summary>
        /// Makes the runtime model of every stored class loaded in the process: each type with a static
        /// <c>RunTimeClass()</c> becomes a class of the model, with a code from the one code space, and its members
        /// are the static <c>Attribute…</c> and <c>Role…</c> properties of the type, in the order they are declared:
        /// an attribute of the data type of the type's property of its name, a role to one object. A class is its own
        /// implementor, named in the storage by its full name, its key the attribute <c>OID</c>, each role indexed.
        /// Each interface with a static <c>RunTimeInterface()</c> becomes an interface of the model, realised by the
        /// classes whose types implement it.
        /// </summary>
        public static IRunTimeModelManager CreateFullModelManager()
        {
            var classes = new List<RunTimeClass>();
            var interfaces = new List<IRunTimeInterface>();
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().SelectMany(LoadableTypes))
            {
                if (type.IsInterface && type.GetMethod("RunTimeInterface", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes) != null)
                {
                    interfaces.Add(new RunTimeInterface
                    {
                        Id = Guid.NewGuid(),
                        Type = type,
                        Name = type.Name,
                        PersistentName = type.Name,
                        ShortClassId = RunTimeModelManagerFactory.EnsureTypeId(type.FullName!)
                    });
                    continue;
                }

                if (type.GetMethod("RunTimeClass", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes) == null)
                {
                    continue;
                }

                var runTimeClass = new RunTimeClass
                {
                    Id = Guid.NewGuid(),
                    Type = type,
                    Name = type.Name,
                    PersistentName = type.FullName,
                    ShortClassId = RunTimeModelManagerFactory.EnsureTypeId(type.FullName!),
                    IsAbstract = type.IsAbstract,
                    IsPersistent = true
                };
                runTimeClass.AllMembers = MembersOf(type, runTimeClass);
                var key = new RunTimePrimitiveAttribute { Name = "Oid", PersistentName = "OID", DataType = RunTimePrimitiveDataType.Integer, IsPersistent = true };
                runTimeClass.Indexes = [new RunTimeIndex { IsPrimary = true, IsUnique = true, Members = [key] },
                    .. runTimeClass.AllMembers.OfType<IRunTimeRole>().Select(role => new RunTimeIndex { Members = [role] })];
                runTimeClass.Implementors = [runTimeClass];
                classes.Add(runTimeClass);
            }

            foreach (var runTimeInterface in interfaces.Cast<RunTimeInterface>())
            {
                runTimeInterface.Implementors = classes.Where(t => runTimeInterface.Type.IsAssignableFrom(t.Type)).ToList();
            }

            return RunTimeModelManagerFactory.Create(Guid.NewGuid(), [new RunTimeModel { Classes = classes, Interfaces = interfaces }]);
        }

        private static IReadOnlyList<IRunTimeClassifierMember> MembersOf(Type type, RunTimeClass owner)
        {
            var members = new List<IRunTimeClassifierMember>();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            {
                RunTimeClassifierMember member;
                if (property.PropertyType == typeof(IRunTimeRole) && property.Name.StartsWith("Role"))
                {
                    var name = property.Name["Role".Length..];
                    var association = new RunTimeAssociation { PersistentName = owner.Name + name, Type = RunTimeAssociationType.Association };
                    association.EndA = new RunTimeAssociationEnd { Name = name, PersistentName = name, Association = association };
                    association.EndB = new RunTimeAssociationEnd { Name = owner.Name, PersistentName = owner.Name, Association = association, IsMultiple = true };
                    member = new RunTimeRole { Owner = owner, Name = name, AssociationEnd = association.EndA };
                }
                else if (typeof(IRunTimeAttribute).IsAssignableFrom(property.PropertyType) && property.Name.StartsWith("Attribute"))
                {
                    var name = property.Name["Attribute".Length..];
                    member = new RunTimePrimitiveAttribute { Name = name, DataType = DataTypeOf(type.GetProperty(name)?.PropertyType) };
                }
                else
                {
                    continue;
                }

                member.Index = (short)members.Count;
                member.PersistentName = member.Name;
                member.IsPersistent = true;
                members.Add(member);
            }

            return members;
        }

        /// <summary> The data type that holds a value of the property's type: enumerations are held as integers. </summary>
        private static RunTimePrimitiveDataType DataTypeOf(Type type)
        {
            return type == typeof(string) ? RunTimePrimitiveDataType.StringUNICODE
                : type == typeof(bool) ? RunTimePrimitiveDataType.Boolean
                : type == typeof(DateTime) ? RunTimePrimitiveDataType.DateTime
                : RunTimePrimitiveDataType.Integer;
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
