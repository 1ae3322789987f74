/*
 * Exception type for product kit validation errors, with an empty constructor and a message
 * constructor.
 */
namespace Welletec.Polynom.Web.Sso.Exceptions
{
    internal class ProductsKitValidationException : Exception
    {
        public ProductsKitValidationException()
        {
        }

        public ProductsKitValidationException(string? message)
            : base(message)
        {
        }
    }
}
