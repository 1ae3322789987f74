/*
 * Builds one populated property search request and checks it both with the shared round trip and
 * with a web-style reader. The second test writes the request with default options, strips every
 * typeDiscriminator member from the text, then reads it back with camel-case, case-insensitive
 * options and the polymorphic resolver, so nested concrete types come only from the resolver
 * rather than from discriminators.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Requests;

[TestFixture]
public class PropertySearchRequestTests : SerializeBaseTests
{
    /// <summary>
    /// Returns a new request on each call, mixing interface-typed lists with concrete items and
    /// identifiable-object references so nested interface members are exercised.
    /// </summary>
    private PropertySearchRequest CreatePropertySearchRequest()
    {
        return new PropertySearchRequest
        {
            Values = new AblePropertyValuesRequest
            {
                StringProperties = new List<IStringPropertyValueRequest>
                {
                    new StringPropertyValueRequest
                    {
                        ObjectId = 1,
                        TypeId = IdentifiableObjectType.StringPropertyValue,
                        Value = "Test search string",
                    }
                }
            },
            Condition = new ComplexConditionRequest
            {
                SimpleConditions = new List<ISimpleConditionRequest>{
                    new SimpleConditionRequest
                    {
                        Value = new IdentifiableObject
                        {
                            ObjectId = 1,
                            TypeId = IdentifiableObjectType.StringPropertyValue,
                        },
                        Options = 0,
                        Operation = ConditionOperation.Like,
                        Enabled = true,
                        SearchConditionTargetQualifier = new IdentifiableObject
                        {
                            ObjectId = 37,
                            TypeId = IdentifiableObjectType.DomainClass,
                        },
                    },
                }
            },
            OwnerScope = new IdentifiableObject
            {
                ObjectId = 1,
                TypeId = IdentifiableObjectType.Mapping,
            },
            PageNumber = 1,
            PageSize = 100,
        };
    }

    /// <summary>
    /// Deletes each typeDiscriminator member, matched case-insensitively, by cutting from its name
    /// through the next comma; for {"typeDiscriminator":"X","objectId":1} the cut leaves
    /// {"objectId":1}. The search restarts from the start after each cut because the text has
    /// shifted.
    /// </summary>
    private string ClearTypeDiscriminator(string jsonText)
    {
        var i = jsonText.IndexOf("\"typeDiscriminator\"", StringComparison.InvariantCultureIgnoreCase);
        // A match is never at index 0, because the serialized text opens with a brace, so testing
        // above zero is enough.
        while (i > 0)
        {
            var separatorIndex = jsonText.IndexOf(",", i, StringComparison.InvariantCultureIgnoreCase);
            jsonText = jsonText.Remove(i, separatorIndex - i + 1);
            i = jsonText.IndexOf("\"typeDiscriminator\"", StringComparison.InvariantCultureIgnoreCase);
        }

        jsonText = jsonText.Replace("\"typeDiscriminator\":\"AblePropertyValues\",", "");
        return jsonText;
    }

    [Test]
    public void AddTypeDiscriminatorTest()
    {
        var request = CreatePropertySearchRequest();
        // Written with default options, so member names keep their declared casing; the
        // case-insensitive reader below still matches them.
        var jsonString = System.Text.Json.JsonSerializer.Serialize(request);
        jsonString = ClearTypeDiscriminator(jsonString);

        // Web
        var webOptions = new JsonSerializerOptions()
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
            TypeInfoResolver = new PolymorphicTypeResolver(),
        };
        // Reading as the concrete request while its members are interface-typed means each nested
        // interface value is created through PolymorphicTypeResolver.
        var data = JsonSerializer.Deserialize<PropertySearchRequest>(jsonString, webOptions);
        Assert.IsNotNull(data);
    }

    [Test]
    public void SerializeTest()
    {
        var request = CreatePropertySearchRequest();

        AssertSerialize<IPropertySearchRequest>(request);
    }
}
