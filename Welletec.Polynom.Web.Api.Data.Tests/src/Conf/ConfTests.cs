/*
 * Checks that the server configuration survives a round trip. A configuration file written beside
 * the test assembly is read by ConfFactory.Create, and the identifier that EnsureServerIdentifier
 * makes must be a GUID that a fresh Create reads back.
 */
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Env;

namespace Welletec.Polynom.Web.Api.Data.Tests.Conf;

[TestFixture]
public class ConfTests
{
    [Test]
    public void TheServerConfigurationIsReadFromItsFileAndKeepsTheIdentifierItMade()
    {
        // The file goes into the application base directory under the default file name. Its SSO
        // section has a public URL and an empty private one, and the test expects the effective
        // URL to be the public one.
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, ConfConst.ServerConfFileName()),
            """{ "Sso": { "Url": "http://localhost:5090", "PrivateUrl": "" }, "Authentication": { "TokenExpires": 600 } }""");
        // EnsureServerIdentifier writes into the shared application data folder: leave it as it was found.
        var written = Path.Combine(WebServerEnvironment.WebServerApplicationDataPath, ConfConst.ServerConfFileName(WebServerEnvironment.IsDevelopment));
        // Null means the file was absent, so the finally block deletes it rather than restoring
        // its text.
        var before = File.Exists(written) ? File.ReadAllText(written) : null;
        try
        {
            var configuration = ConfFactory.Create();

            var sso = configuration.GetSsoConf();
            Assert.IsTrue(sso.HasUrl);
            Assert.AreEqual("http://localhost:5090", sso.EffectiveUrl);
            Assert.AreEqual(600, configuration.GetAuthenticationConf().TokenExpires);

            configuration.EnsureServerIdentifier();
            var identifier = configuration.GetServerConf().Identifier;
            Assert.IsTrue(Guid.TryParse(identifier, out _));
            // A configuration built anew reads the same identifier, which shows that it was
            // written to the file and not only held in memory.
            Assert.AreEqual(identifier, ConfFactory.Create().GetServerConf().Identifier);
        }
        finally
        {
            if (before == null)
                File.Delete(written);
            else
                File.WriteAllText(written, before);
        }
    }
}
