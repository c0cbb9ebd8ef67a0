using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.DataProvider;
using LANDERIO.Validatore.Services.LogService.IO;

namespace LANDERIO.Validatore.Services.LogService
{
    public partial class LogService : ILogService
    {
    }
}
