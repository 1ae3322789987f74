/*
 * Reads an application/json request body as raw text, without parsing it as JSON. The constructor
 * registers the media type and the UTF-8 and UTF-16 little-endian encodings. The base class
 * matches the request charset against these and passes the chosen encoding to
 * ReadRequestBodyAsync. CanReadType limits the formatter to string targets.
 */
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.Net.Http.Headers;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Server.Formatters
{
    public class ApplicationJsonInputFormatter : TextInputFormatter
    {
        public ApplicationJsonInputFormatter()
        {
            SupportedMediaTypes.Add(MediaTypeHeaderValue.Parse("application/json"));
            SupportedEncodings.Add(UTF8EncodingWithoutBOM);
            SupportedEncodings.Add(UTF16EncodingLittleEndian);
        }

        public override async Task<InputFormatterResult> ReadRequestBodyAsync(InputFormatterContext context,
            Encoding encoding)
        {
            using var reader = new StreamReader(context.HttpContext.Request.Body, encoding);
            var data = await reader.ReadToEndAsync();
            return await InputFormatterResult.SuccessAsync(data);
        }

        protected override bool CanReadType(Type type)
        {
            return type == typeof(string);
        }
    }
}
