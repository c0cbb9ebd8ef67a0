/*
 * Loads a plugin and its dependencies in an isolated load context, finding managed and native
 * files through the plugin's dependency manifest. Managed paths that are found are cached by full
 * assembly name, and names the resolver cannot place fall back to the default context.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Loader;

namespace LANDERIO.ValidatoreAuto.Plug
{
    class PluginLoadContext : AssemblyLoadContext
    {
        private AssemblyDependencyResolver _resolver;
        /// <summary>
        /// Maps full assembly names to resolved paths; only successful lookups are stored, so a
        /// name that failed once goes to the resolver again.
        /// </summary>
        Dictionary<string, string> percorsiRisolti = new Dictionary<string, string>();


        public PluginLoadContext(string pluginPath)
        {
            _resolver = new AssemblyDependencyResolver(pluginPath);
        }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            string assemblyPath = null;
            if (percorsiRisolti.ContainsKey(assemblyName.FullName))
            {
                assemblyPath = percorsiRisolti[assemblyName.FullName];
            }
            else
            {
                assemblyPath = _resolver.ResolveAssemblyToPath(assemblyName);
            }

            if (assemblyPath != null)
            {
                if (!percorsiRisolti.ContainsKey(assemblyName.FullName)) percorsiRisolti.Add(assemblyName.FullName, assemblyPath);
                return LoadFromAssemblyPath(assemblyPath);
            }



            // Returning null hands the request to the default context, which supplies the
            // assemblies shared with the host.
            return null;

        }

        /// <summary>
        /// Native libraries of the plugin's packages (runtimes/&lt;rid&gt;/native) are resolved the same way.
        /// </summary>
        protected override IntPtr LoadUnmanagedDll(string unmanagedDllName)
        {
            string libraryPath = _resolver.ResolveUnmanagedDllToPath(unmanagedDllName);
            return libraryPath != null ? LoadUnmanagedDllFromPath(libraryPath) : IntPtr.Zero;
        }
    }
}
