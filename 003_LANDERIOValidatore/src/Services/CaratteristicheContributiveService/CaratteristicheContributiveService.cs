using HtmlAgilityPack;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Log;
using LANDERIO.Validatore.Common.RuleManager;
using LANDERIO.Validatore.Common.RuleManager.Elements;
using LANDERIO.Validatore.DataManager;
using LANDERIO.Validatore.Entities;
using LANDERIO.Validatore.Manager.RwDMA;
using LANDERIO.Validatore.Manager.RwDMA.Model;
using LANDERIO.Validatore.Manager.RWWithControlDLL;
using LANDERIO.Validatore.Manager.RWWithControlDLL.Model;
using LANDERIO.Validatore.Manager.Utility;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO;
using System.IO.Compression;
using System.Xml.XPath;
using System.Xml.Xsl;
using LANDERIO.Validatore.Common.RuleManager.Model;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService
{
    public partial class CaratteristicheContributiveService : ICaratteristicheContributiveService
    {
    }
}
