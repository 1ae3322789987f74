/*
 * Returns a text/plain request body as one string, read to its end.
 */
using Microsoft.AspNetCore.Mvc.Formatters;
using System.IO;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Server.Formatters
{
    internal class TextPlainInputFormatter : InputFormatter
    {
        private const string ContentType = "text/plain";

        public TextPlainInputFormatter() =>
            SupportedMediaTypes.Add(ContentType);

        public override async Task<InputFormatterResult> ReadRequestBodyAsync(InputFormatterContext context)
        {
            var request = context.HttpContext.Request;
            // With no encoding given, the StreamReader decodes as UTF-8 unless a byte order mark
            // says otherwise.
            using var sr = new StreamReader(request.Body);
            var content = await sr.ReadToEndAsync();
            return await InputFormatterResult.SuccessAsync(content);
        }

        /// <summary>
        /// The check is a prefix test on the raw Content-Type header, so "text/plain;
        /// charset=utf-8" is accepted. A request with no Content-Type header is declined.
        /// </summary>
        public override bool CanRead(InputFormatterContext context)
        {
            var contentType = context.HttpContext.Request.ContentType;
            return contentType is not null && contentType.StartsWith(ContentType); ;
        }
    }
}
