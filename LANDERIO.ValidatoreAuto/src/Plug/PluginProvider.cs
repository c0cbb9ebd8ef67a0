/*
 * Creates the worker plugin by loading its DLL from the libs folder beside this assembly into a
 * fresh PluginLoadContext, then instantiating a fixed type name. The instance is kept in a static
 * field and reused until a reload is requested.
 */
using LANDERIO.ValidatoreAuto.Commons.Interfaces;
using System;
using System.IO;
using System.Reflection;

namespace LANDERIO.ValidatoreAuto.Plug
{
    class PluginProvider
    {
        public static readonly string LIB_NAME = "LANDERIO.ValidatoreAuto.Worker.dll";
        static readonly string LIB_TYPE = @"LANDERIO.ValidatoreAuto.Worker.ValidatoreWorker";
        static readonly string LIBS_FOLDER = "libs";
        static readonly string ENV_FOLDER = Path.GetDirectoryName(typeof(PluginProvider).Assembly.Location);

        static IWorker _current = null;

        internal IWorker CurrentInstance(bool reload = false)
        {
            if (_current == null || reload)
            {
                _current = CreateInstance(LoadLibrary());
            }
            return _current;
        }

        static Assembly LoadLibrary()
        {
            var dllPath = Path.Combine(ENV_FOLDER, LIBS_FOLDER, LIB_NAME);
            var plc = new PluginLoadContext(dllPath);


            // The assembly is loaded from bytes in memory, so its Location is empty; its
            // dependencies still resolve relative to dllPath through the context.
            var stream = new MemoryStream(File.ReadAllBytes(dllPath));
            return plc.LoadFromStream(stream);
        }

        static IWorker CreateInstance(Assembly assembly)
        {
            IWorker result = null;
            var t = assembly.GetType(LIB_TYPE);
            // A missing type yields null, which IsAssignableFrom rejects, so null is returned
            // instead of an exception.
            if (typeof(IWorker).IsAssignableFrom(t))
            {
                result = Activator.CreateInstance(t) as IWorker;
            }
            return result;
        }
    }
}
