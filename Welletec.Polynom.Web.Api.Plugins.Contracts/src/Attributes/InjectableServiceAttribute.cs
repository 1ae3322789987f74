namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes
{
    /// <summary>
    /// Marks a class as the implementation of the given service type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InjectableServiceAttribute : Attribute
    {
        public InjectableServiceAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }
}
