/*
 * Catches any exception thrown further down the request pipeline, logs it, and answers with a JSON
 * problem-details body. For the status and the application code, the exception is first unwrapped
 * from an AggregateException. GetDetail does its own unwrapping for the text. Exceptions that no
 * mapping covers fall back to 500 and the unknown code.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Log;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Welletec.Polynom.Web.Server.Middlewares.ErrorHandler
{
    /// <summary>
    /// Обработчик ошибок.
    /// </summary>
    public class ErrorHandlerMiddleware
    {
        /// <summary>
        /// Делегат запросов.
        /// </summary>
        private readonly RequestDelegate _next;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="next">Делегат запросов</param>
        public ErrorHandlerMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        /// <summary>
        /// Разбивает AggregateException на элементарные виды исключений и возвращает последнее в цепочке исключение.
        /// </summary>
        /// <param name="e">Экземпляр исключения для обработки</param>
        /// <returns>Последний по цепочке экземпляр исключения</returns>
        public Exception? AggregateExceptionHandler(Exception? e)
        {
            if (e is AggregateException aggregateException)
            {
                // Handle calls the predicate on each inner exception in order. Every call returns
                // true, so nothing is rethrown, and e ends up as the last inner exception.
                // Example: inner exceptions [KeyNotFoundException, JsonException] leave
                // JsonException. Nested aggregates are not flattened, and an aggregate with no
                // inner exceptions is returned as it is.
                aggregateException.Handle(i =>
                {
                    e = i;
                    return true;
                });
            }

            return e;
        }

        /// <summary>
        /// Возвращает текстовое описацние исключения. Обрабатывает особые случаи.
        /// </summary>
        /// <param name="ex">Обрабатываемое исключение</param>
        /// <returns>Описательное сообщение</returns>
        public string GetDetail(Exception? ex)
        {
            // A null exception yields the generic localized internal-error text.
            if (ex == null)
            {
                return ErrorStrings.InternalServerError;
            }
            ex = AggregateExceptionHandler(ex);
            // An InvalidObjectFault is reported with the localized session-terminated text. Any
            // other exception contributes its own Message.
            if (ex is not FaultException<InvalidObjectFault>)
            {
                return ex.Message;
            }
            return ErrorStrings.SessionTerminatedError;
        }

        /// <summary>
        /// Возвращает http-код ошибки. Обрабатывает особые случаи.
        /// </summary>
        /// <param name="ex">Обрабатываемое исключение</param>
        /// <returns>Http-код ошибки</returns>
        public int GetStatusCode(Exception? ex)
        {
            if (ex == null)
            {
                return StatusCodes.Status500InternalServerError;
            }
            // Arms are tested in order and the first match wins. ApiException supplies its own
            // status, and the other arms map fixed types. For example, a KeyNotFoundException
            // becomes 404 and an InvalidObjectFault becomes 401.
            return ex switch
            {
                ApiException apiException => (int)apiException.Status,
                NotFoundException or KeyNotFoundException or DataNotFoundException => StatusCodes.Status404NotFound,
                FaultException<InvalidObjectFault> => StatusCodes.Status401Unauthorized,
                AccessDeniedException => StatusCodes.Status403Forbidden,
                JsonException => StatusCodes.Status400BadRequest,
                FaultException<StorageVersionFault> => StatusCodes.Status501NotImplemented,
                _ => StatusCodes.Status500InternalServerError
            };
        }

        /// <summary>
        /// Возвращает код ошибки. Обрабатывает особые случаи.
        /// </summary>
        /// <param name="ex">Обрабатываемое исключение</param>
        /// <returns>Код ошибки</returns>
        public int GetCode(Exception? ex)
        {
            if (ex == null)
            {
                return ErrorCodes.Unknown;
            }
            // An AppException carries its own code. A StorageVersionFault maps to the
            // invalid-storage-version code, and everything else maps to unknown.
            return ex switch
            {
                AppException appException => appException.Code,
                FaultException<StorageVersionFault> => ErrorCodes.InvalidStorageVersion,
                _ => ErrorCodes.Unknown
            };
        }

        /// <summary>
        /// Реализация Middleware-компонента.
        /// </summary>
        /// <param name="context">Контекст сообщения</param>
        public async Task Invoke(HttpContext context)
        {
            try
            {
                await _next(context);
            }
            catch (Exception e)
            {
                // The original, still-wrapped exception is what gets logged.
                Logger.LogError(e);
                // The status comes from the unwrapped exception, so a 404-type exception wrapped
                // in an AggregateException is still answered with 404 rather than 500.
                var statusCode = GetStatusCode(AggregateExceptionHandler(e));
                var problemDetails = new ProblemDetails
                {
                    Status = statusCode,
                    Title = "Error",
                    Detail = GetDetail(e),
                    Instance = $"{context.Request.Path}",
                    Type = $"https://httpstatuses.com/{statusCode}"
                };
                // The application error code is added as an extension field. The trace identifier
                // is added only when the context has one.
                problemDetails.Extensions["code"] = GetCode(AggregateExceptionHandler(e));
                if (!string.IsNullOrEmpty(context.TraceIdentifier))
                {
                    problemDetails.Extensions["traceId"] = context.TraceIdentifier;
                }
                var jsonSerializerOptions = new JsonSerializerOptions
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                };
                var problemJson = JsonSerializer.Serialize(problemDetails, jsonSerializerOptions);
                var response = context.Response;
                // The problem+json content type tells clients the body follows the problem-details
                // shape.
                response.ContentType = "application/problem+json; charset=utf-8";
                // Status was set from an int just above, so reading Value here cannot fail.
                response.StatusCode = problemDetails.Status.Value;
                await response.WriteAsync(problemJson);
            }
        }
    }
}
