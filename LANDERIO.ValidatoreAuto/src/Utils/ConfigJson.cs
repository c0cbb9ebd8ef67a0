/*
 * Reads single values from a JSON file embedded in this assembly, parsing the resource afresh on
 * every call.
 */
using Newtonsoft.Json.Linq;

namespace LANDERIO.ValidatoreAuto.Utils
{
    class ConfigJson
    {
        static readonly string _nomeRisorsa = @"LANDERIO.ValidatoreAuto.Resources.Config.json";

        internal string Get(string key)
        {
            string result = null;
            try
            {
                using var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(_nomeRisorsa);
                using var reader = new StreamReader(stream);
                var json = JObject.Parse(reader.ReadToEnd());

                // Any failure, such as a missing resource, an absent path or a non-scalar token,
                // is swallowed and yields null.
                result = (json.SelectToken(key) as JValue).Value.ToString();
            }
            catch
            {
            }
            return result;
        }
    }
}
