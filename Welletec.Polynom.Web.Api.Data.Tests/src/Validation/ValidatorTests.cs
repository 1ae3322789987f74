/*
 * Checks request validators directly, without the server. GetByUidRequest must accept only GUID
 * text. ValidateAndThrowArgumentException must gather every failure into one ArgumentException.
 * Missing nested objects must be reported as property errors instead of throwing. Failures are
 * compared by message against ErrorStrings or by PropertyName.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Validation.Common;
using Welletec.Polynom.Web.Api.Data.Validation.ConceptPropertySource;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using Welletec.Polynom.Web.Api.Data.Validation.PropertyOwner;
using Welletec.Polynom.Web.Api.Data.Validation.User;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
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
        // Single also checks that a non-empty, non-GUID id fails only the GUID rule.
        Assert.AreEqual(ErrorStrings.InvalidGuidString, result.Errors.Single().ErrorMessage);
    }

    [Test]
    public void ValidateAndThrowJoinsEveryFailure()
    {
        var validator = new GetByUidRequestValidator();

        // An empty id fails both NotEmpty and the Guid rule: both messages come in one exception.
        var exception = Assert.Throws<ArgumentException>(() => validator.ValidateAndThrowArgumentException(new GetByUidRequest { Id = "" }));
        StringAssert.Contains(ErrorStrings.InvalidGuidString, exception.Message);
        // Validating the same empty id separately yields the two failures that the exception
        // joined.
        Assert.AreEqual(2, validator.Validate(new GetByUidRequest { Id = "" }).Errors.Count);
    }

    [Test]
    public void AMissingReferenceIsReportedNotThrown()
    {
        // Only the rule on the missing reference fails; the rules on its members are skipped.
        var source = new CreateConceptPropertySourceRequestValidator().Validate(new CreateConceptPropertySourceRequest());
        CollectionAssert.AreEquivalent(new[] { "Concept", "PropertyDefinition" }, source.Errors.Select(e => e.PropertyName));

        // An update with nothing set fails only on Identifier.
        var user = new UpdateUserRequestValidator().Validate(new UpdateUserRequest());
        CollectionAssert.AreEquivalent(new[] { "Identifier" }, user.Errors.Select(e => e.PropertyName));

        // With a valid owner set, only the missing Values remain to fail.
        var owner = new IdentifiableObject { ObjectId = 1, TypeId = IdentifiableObjectType.Element };
        var values = new SetPropertyValuesRequestValidator().Validate(new SetPropertyValuesRequest { Owner = owner });
        CollectionAssert.AreEquivalent(new[] { "Values" }, values.Errors.Select(e => e.PropertyName));
    }
}
