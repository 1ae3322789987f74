/*
 * Validation helpers: one runs a validator and turns any failures into an ArgumentException, the
 * other reports whether a string parses as a Guid.
 */
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Extensions;

public static class ValidatorExtensions
{
    public static void ValidateAndThrowArgumentException<T>(this IValidator<T> validator, T instance)
    {
        var result = validator.Validate(instance);

        if (!result.IsValid)
        {
            // Failure messages are joined with single spaces.
            throw new ArgumentException(string.Join(" ", result.Errors));
        }
    }

    public static bool TryParseValidGuid(this string input)
    {
        return Guid.TryParse(input, out _);
    }
}
