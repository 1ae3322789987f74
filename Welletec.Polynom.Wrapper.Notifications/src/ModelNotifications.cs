/*
 * Marks a static model class with IsModelClass and gives it Deploy and OpenObjectSpace entry
 * points that receive the object manager.
 */
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Metamodel.StandardStereotypes;

namespace Welletec.Polynom.Wrapper.Notifications
{
    [IsModelClass]
    public static class ModelNotifications
    {
        public static void Deploy(ICoreObjectManager objectManager)
        {
        }

        public static void OpenObjectSpace(ICoreObjectManager objectManager)
        {
        }
    }
}
