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
        /// are the static <c>Attribute…</c> and <c>Role…</c> properties of the type, in the order they are declared.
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
                    PersistentName = type.Name,
                    ShortClassId = RunTimeModelManagerFactory.EnsureTypeId(type.FullName!),
                    IsAbstract = type.IsAbstract,
                    IsPersistent = true
                };
                runTimeClass.AllMembers = MembersOf(type, runTimeClass);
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
                    member = new RunTimeRole { Owner = owner, Name = property.Name["Role".Length..] };
                }
                else if (typeof(IRunTimeAttribute).IsAssignableFrom(property.PropertyType) && property.Name.StartsWith("Attribute"))
                {
                    member = new RunTimePrimitiveAttribute { Name = property.Name["Attribute".Length..] };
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
