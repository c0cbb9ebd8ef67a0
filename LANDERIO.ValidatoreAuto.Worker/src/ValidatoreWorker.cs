/*
 * Runs the worker. Run parses the arguments through Parameters and, for the interface or flat
 * command, starts the matching FlussoLogico flow, returning an Exit that tells which outcome
 * happened. The exit starts as the parameter-check code, is replaced by the flow's result when a
 * handler runs, and turns into the wrong-parameters code when parsing reports failure. Version
 * reads the Version field from the embedded Config.json resource.
 */
using System;
using System.IO;
using System.CommandLine.Invocation;
using LANDERIO.ValidatoreAuto.Commons.Interfaces;
using Newtonsoft.Json.Linq;
using System.Reflection;

namespace LANDERIO.ValidatoreAuto.Worker
{
    public class ValidatoreWorker : IWorker
    {
        private string _version;

        public string Version
        {
            get
            {
                // The resource is read again on every get. Any failure, such as a missing resource
                // giving a null stream or JSON without a $.Version token, lands in the catch and
                // yields null.
                try
                {
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("LANDERIO.ValidatoreAuto.Worker.Resources.Config.json"))
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {

                            JObject o = JObject.Parse(reader.ReadToEnd());
                            _version = (((JValue)o.SelectToken("$.Version"))).Value.ToString();
                        }
                    }
                    return _version;
                }
                catch
                {
                    _version = null;
                    return _version;
                }
            }

            set
            {
                _version = value;
            }
        }

        public Exit Run(string[] args)
        {
            // Stays this value when no handler runs, for example when help is printed.
            Exit ret = Exit.Get(ProgramExitCodes.WORKER_ParametersCheck);

            // An empty argument list is reported here without building the parser, so Process's
            // own help fallback for zero arguments is not reached from this path.
            if (args.Length == 0)
                ret = Exit.Get(ProgramExitCodes.ENV_NoParameters);
            else
            {
                Parameters parameters = new Parameters();

                int lastProcessResult = parameters.Process(
                    args, 
                    delegate (FileInfo fileInterfaccia, InvocationContext ctx) { ret = new FlussoLogico().StartInterfaceFlow(fileInterfaccia.FullName); },
                    delegate (Parameters.FileDaElaborareArgument fileDaElaborare, Parameters.AmbienteArgument ambiente, Parameters.ProxyArgument proxy, InvocationContext ctx)
                    {
                        ret = new FlussoLogico().StartFlatFlow(fileDaElaborare, ambiente, proxy);
                    });

                // On a parse error Invoke returns a positive code without calling a handler, so
                // ret still holds the initial value and becomes ENV_WrongParameters. When help is
                // printed the code is 0 and ret keeps WORKER_ParametersCheck.
                if (ret.Is(ProgramExitCodes.WORKER_ParametersCheck) && lastProcessResult > 0)
                    ret = Exit.Get(ProgramExitCodes.ENV_WrongParameters);
            }

            return ret;
        }
    }
}
