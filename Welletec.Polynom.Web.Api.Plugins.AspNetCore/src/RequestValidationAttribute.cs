/*
 * Action filter that runs before each action. It validates every IWebApiRequest argument with the
 * FluentValidation validator registered for that argument's runtime type, and it flags null
 * arguments. If anything fails, it sets a 400 problem+json result built from ModelState, so the
 * action never runs. A binder failure on an action whose only argument is cancellationToken also
 * ends in that response.
 */
using Welletec.Polynom.Web.Api.Plugins.AspNetCore.Resources;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Plugins.AspNetCore;
public class RequestValidationAttribute : ActionFilterAttribute
{
    public override void OnActionExecuting(ActionExecutingContext context)
    {
        // Endpoints marked with NoValidateAttribute skip every check. The match is on the exact
        // type, so subclasses of that attribute do not count.
        if (context.ActionDescriptor.EndpointMetadata.Any(m => m.GetType() == typeof(NoValidateAttribute)))
            return;

        bool isError = false;

        foreach (var arg in context.ActionArguments)
        {
            if (arg.Value is IWebApiRequest model)
            {
                var modelType = arg.Value.GetType();
                // The validator is looked up by the runtime type of the argument. A derived
                // request with no registered IValidator passes without any checks.
                var validatorType = typeof(IValidator<>).MakeGenericType(modelType);
                if (context.HttpContext.RequestServices.GetService(validatorType) is IValidator validator)
                {
                    // Clearing here drops the binder's errors and any errors added for earlier
                    // arguments, but isError keeps its value.
                    context.ModelState.Clear();
                    var result = Validate(validator, model);
                    if (result != null && !result.IsValid && result.Errors.Any())
                    {
                        isError = true;
                        result.Errors.ForEach(error => context.ModelState.TryAddModelError(error.PropertyName, error.ErrorMessage));
                    }
                }
            }
            else if(arg.Value == null)
            {
                isError = true;
                context.ModelState.Clear();
                context.ModelState.TryAddModelError(arg.Key, AspNetCoreErrorStrings.RequestCannotBeNull);
            }
        }

        // This branch runs only when binder errors remain, no argument was flagged and
        // cancellationToken is the sole argument. The binder messages are then replaced by one
        // generic entry.
        if (!isError && !context.ModelState.IsValid && context.ActionArguments.Count == 1 
            && context.ActionArguments.TryGetValue("cancellationToken", out _))
        {
            context.ModelState.Clear();
            context.ModelState.TryAddModelError("NullRequest", AspNetCoreErrorStrings.RequestCannotBeProcessed);
            isError = true;
        }

        if (isError)
        {
            int statusCode = StatusCodes.Status400BadRequest;
            var problemDetails = new ValidationProblemDetails(context.ModelState)
            {
                Status = statusCode,
                Title = "Validation Error",
                Detail = AspNetCoreErrorStrings.ValidationErrorOccurred,
                Type = $"https://httpstatuses.com/{statusCode}",
                Instance = context.HttpContext.Request.Path,
            };

            problemDetails.Extensions["traceId"] = context.HttpContext.TraceIdentifier;
            context.Result = new BadRequestObjectResult(problemDetails)
            {
                ContentTypes = { "application/problem+json" },
            };
        }
    }

    private ValidationResult Validate(IValidator validator, IWebApiRequest model)
    {
        return validator.Validate(new ValidationContext<object>(model));
    }
}
