using HtmlAgilityPack;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Business.ViewModel;
using LANDERIO.Validatore.Common.Log;
using LANDERIO.Validatore.Common.RuleManager;
using LANDERIO.Validatore.Common.RuleManager.Elements;
using LANDERIO.Validatore.Entities;
using LANDERIO.Validatore.Manager.RwDMA;
using LANDERIO.Validatore.Manager.RwDMA.Model;
using LANDERIO.Validatore.Manager.RwDMA.Retriever;
using LANDERIO.Validatore.Manager.RwDMA.Retriever.Source;
using LANDERIO.Validatore.Manager.RwOut;
using LANDERIO.Validatore.Manager.RwTCTL;
using LANDERIO.Validatore.Manager.RwTCTL.Model;
using LANDERIO.Validatore.Manager.RWWithControlDLL;
using LANDERIO.Validatore.Manager.RWWithControlDLL.Model;
using LANDERIO.Validatore.Manager.Utility;
using LANDERIO.Validatore.Manager.Utility.Entities;
using LANDERIO.Validatore.Services.ControlliService.IO;
using Microsoft.Data.Sqlite;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using System.IO.Compression;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace LANDERIO.Validatore.Services.ControlliService 
{
    public partial class ControlliService : IControlliService
    {
    }
}
