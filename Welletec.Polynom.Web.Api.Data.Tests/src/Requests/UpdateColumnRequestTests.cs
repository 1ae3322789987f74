/*
 * Builds a column update request with two identifiers, a non-Latin name, one string property value
 * and every boolean flag set. It declares the request as IUpdateColumnRequest and round-trips it
 * through the shared AssertSerialize helper.
 */
using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using ColumnType = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType;

namespace Welletec.Polynom.Web.Api.Data.Tests.Requests;

[TestFixture]
public class UpdateColumnRequestTests : SerializeBaseTests
{
    /// <summary>
    /// All five flags are true, so none of them is left at the bool default of false.
    /// </summary>
    [Test]
    public void SerializeTest()
    {
        // Non-Latin text checks that Unicode strings survive the round trip.
        IUpdateColumnRequest request = new UpdateColumnRequest
        {
            Identifier = IdentifiableObject.Create(1, ColumnType.TableColumn),
            ColumnIdentifier = IdentifiableObject.Create(10, ColumnType.StringPropertyDefinition),  
            NameInTable = "Имя таблицы",
            Values = new AblePropertyValues
            {
                StringProperties = new List<IStringPropertyValue>
                {
                    new StringPropertyValue
                    {
                        // Value and its TypeId are set independently; the test makes no check that
                        // they agree.
                        Value = "Значение",
                        ObjectId = 100,
                        TypeId = ColumnType.StringPropertyDefinition,
                    },
                },
            },
            IsDefaultIfEmpty = true,
            IsMandatory = true,
            IsIndexable = true,
            IsHidden = true,
            IsReadOnly = true,
        };
        // T is inferred as IUpdateColumnRequest from the variable's declared type, so reading back
        // needs the resolver to supply a concrete class for it.
        AssertSerialize(request);
    }
}
