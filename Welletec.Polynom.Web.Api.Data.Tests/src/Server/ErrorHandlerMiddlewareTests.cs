/*
 * Runs the error-handling middleware directly, without a server, around a next delegate that
 * throws. Each exception must become a response whose status code matches the status in its JSON
 * body and whose detail carries the expected text.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Server.Middlewares.ErrorHandler;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class ErrorHandlerMiddlewareTests
{
    /// <summary>
    /// Each case pairs a thrown exception with the expected status and detail; SetName keeps the
    /// cases apart in the test output.
    /// </summary>
    private static IEnumerable<TestCaseData> Failures()
    {
        yield return new TestCaseData(new NotFoundException("No such group"), 404, "No such group").SetName("{m}(NotFound)");
        // A session the engine no longer knows: unauthorized, with the session-terminated text.
        yield return new TestCaseData(new FaultException<InvalidObjectFault>(), 401, ErrorStrings.SessionTerminatedError).SetName("{m}(SessionEnded)");
        // An aggregate wrapping an unrelated error gives 500, with the inner exception's message
        // rather than the aggregate's as the detail.
        yield return new TestCaseData(new AggregateException(new InvalidOperationException("Broken")), 500, "Broken").SetName("{m}(Other)");
        // A not-found error wrapped by a task keeps its own status.
        yield return new TestCaseData(new AggregateException(new NotFoundException("No such group")), 404, "No such group").SetName("{m}(WrappedNotFound)");
    }

    [TestCaseSource(nameof(Failures))]
    public async Task AnExceptionBecomesAProblemWithItsStatus(Exception exception, int status, string detail)
    {
        var context = new DefaultHttpContext();
        // A DefaultHttpContext response body does not keep what is written to it, so a
        // MemoryStream is put in to read the problem document back.
        context.Response.Body = new MemoryStream();
        var middleware = new ErrorHandlerMiddleware(_ => throw exception);

        await middleware.Invoke(context);

        Assert.AreEqual(status, context.Response.StatusCode);
        var problem = JsonDocument.Parse(((MemoryStream)context.Response.Body).ToArray()).RootElement;
        Assert.AreEqual(status, problem.GetProperty("status").GetInt32());
        Assert.AreEqual(detail, problem.GetProperty("detail").GetString());
    }
}
