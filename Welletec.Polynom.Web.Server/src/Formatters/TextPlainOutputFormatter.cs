/*
 * Writes string results unchanged as text/plain, in the encoding the base class negotiates from
 * UTF-8, UTF-16 or ASCII. CanWriteType limits the formatter to strings, so other result types go
 * to other formatters.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.Net.Http.Headers;

namespace Welletec.Polynom.Web.Server.Formatters
{
    public class TextPlainOutputFormatter : TextOutputFormatter
    {
        public TextPlainOutputFormatter()
        {
            SupportedMediaTypes.Add(MediaTypeHeaderValue.Parse("text/plain"));
            SupportedEncodings.Add(Encoding.UTF8);
            SupportedEncodings.Add(Encoding.Unicode);
            SupportedEncodings.Add(Encoding.ASCII);
        }

        public override async Task WriteResponseBodyAsync(OutputFormatterWriteContext context, Encoding selectedEncoding)
        {
            var response = context.HttpContext.Response;
            var data = context.Object?.ToString();
            // A null or empty string gives an empty body, and the status and headers are still
            // sent.
            if (!string.IsNullOrEmpty(data))
            {
                // The writer from WriterFactory encodes with the selected encoding. Disposing it
                // after the write flushes the text to the response.
                await using var writer = context.WriterFactory(response.Body, selectedEncoding);
                await writer.WriteAsync(data);
            }
        }

        protected override bool CanWriteType(Type type)
        {
            return type == typeof(string);
        }
    }
}
