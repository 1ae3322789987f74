using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Validation.Common;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Api.Data.Tests.Validation;

[TestFixture]
public class ValidatorTests
{
    [Test]
    public void GetByUidRequestAcceptsAGuidOnly()
    {
        var validator = new GetByUidRequestValidator();

        Assert.IsTrue(validator.Validate(new GetByUidRequest { Id = Guid.NewGuid().ToString() }).IsValid);

        var result = validator.Validate(new GetByUidRequest { Id = "not-a-guid" });
        Assert.IsFalse(result.IsValid);
        Assert.AreEqual(ErrorStrings.InvalidGuidString, result.Errors.Single().ErrorMessage);
    }

    [Test]
    public void ValidateAndThrowJoinsEveryFailure()
    {
        var validator = new GetByUidRequestValidator();

        // An empty id fails both NotEmpty and the Guid rule: both messages come in one exception.
        var exception = Assert.Throws<ArgumentException>(() => validator.ValidateAndThrowArgumentException(new GetByUidRequest { Id = "" }));
        StringAssert.Contains(ErrorStrings.InvalidGuidString, exception.Message);
        Assert.AreEqual(2, validator.Validate(new GetByUidRequest { Id = "" }).Errors.Count);
    }
}
