// Stand-in for the catalogue engine: the engine-level identifier of an object. Not the real engine.
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Engine.Common.Identificable
{
    /// <summary>
    /// Type code plus id of an engine object.
    /// </summary>
    public readonly struct CoreObjectIdentifier
    {
        public readonly short TypeId;

        public readonly int ObjectId;

        private CoreObjectIdentifier(short typeId, int objectId)
        {
            TypeId = typeId;
            ObjectId = objectId;
        }

        public static CoreObjectIdentifier Empty => default;

        public bool IsEmpty => ObjectId == 0;

        public static CoreObjectIdentifier Create(short typeId, int objectId) => new(typeId, objectId);

        public static CoreObjectIdentifier Create(IIdentificable identificable) => new(identificable.TypeId, identificable.ObjectId);
    }
}
