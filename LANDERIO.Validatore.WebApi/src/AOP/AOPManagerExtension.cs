using Microsoft.AspNetCore.Builder;

namespace LANDERIO.Validatore.WebApi.AOP
{
    public static class AOPManagerExtension
    {
        /// <summary>
        /// Metodo che estende l’interfaccia IApplicationBuilder, in modo da gestire l’AOP Exception
        /// </summary>
        /// <param name="builder"></param>
        public static IApplicationBuilder UseAOPException(this IApplicationBuilder builder)
        {
            // Only exceptions from components registered after this call are caught. ILogger must
            // be resolvable from dependency injection.
            return builder.UseMiddleware<AOPExceptionMiddleware>();
        }
    }
}
