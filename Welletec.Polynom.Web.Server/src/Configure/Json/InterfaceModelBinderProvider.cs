/*
 * Picks a binder for interface-typed parameters: query-bound ones get
 * InterfaceFormQueryModelBinder and body-bound ones get InterfaceFormBodyModelBinder. Returning
 * null lets the other registered providers handle everything else.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System;

namespace Welletec.Polynom.Web.Server.Configure.Json
{
    public class InterfaceModelBinderProvider : IModelBinderProvider
    {
        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (context.BindingInfo.BindingSource == BindingSource.Query)
            {
                var type = context.Metadata.ModelType;
                // Concrete types fall back to the framework's default binders.
                if (!type.IsInterface)
                {
                    return null;
                }

                return new InterfaceFormQueryModelBinder();
            }

            if (context.BindingInfo.BindingSource == BindingSource.Body)
            {
                var type = context.Metadata.ModelType;
                if (!type.IsInterface)
                {
                    return null;
                }

                return new InterfaceFormBodyModelBinder();
            }

            // Other binding sources, such as route or header, are not handled here.
            return null;
        }
    }
}
