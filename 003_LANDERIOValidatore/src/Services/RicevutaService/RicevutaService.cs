/*
 * Runs the receipt's file steps: XSLT transforms between numbered working folders, envelope
 * building, compression to Base64 and saving. Steps read paths from their input objects and from
 * state shared on this partial class, such as WorkingPath, IndexPath, instanceId and ProcessCode.
 * EsecuzioneReplace, AggiuntaContatori and Normalizzazione move CurrentPath to the file they
 * produce, and ValidazioneEnvelope and ValidazioneSchemaOUT validate whatever CurrentPath then
 * holds, so a validation must follow the step whose file it should check. WorkingPath is joined to
 * folder names without a separator, so it must end with one.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.EntityFramework;
using LANDERIO.Validatore.Services.RicevutaService.Extensions;
using LANDERIO.Validatore.Services.RicevutaService.IO;
using LANDERIO.Validatore.Services.RicevutaService.IO.Base;
using LANDERIO.Validatore.Utilities.Envelope;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace LANDERIO.Validatore.Services.RicevutaService
{
  public partial class RicevutaService : IRicevutaService
  {
    /// <summary>
    /// Applies the replace stylesheet with trusted settings, which allow document() and embedded
    /// script, then moves CurrentPath to the result.
    /// </summary>
    public EsecuzioneReplaceOutput EsecuzioneReplace(EsecuzioneReplaceInput input)
    {
      var output = new EsecuzioneReplaceOutput();

      var xslt_Replace = new XslCompiledTransform();
      xslt_Replace.Load(input.Stylesheet, XsltSettings.TrustedXslt, null);
      string pathOutput = input.XmlFileOutput;
      if (Common.Logging.Log.CurrentLog.EnableTrace)
        if (File.Exists(pathOutput))
          File.Delete(pathOutput);
      xslt_Replace.Transform(input.XmlFileInput, pathOutput);

      // Without tracing ReplaceFile stays null, so callers must not rely on it.
      if (Common.Logging.Log.CurrentLog.EnableTrace)
        output.ReplaceFile = new FileBusiness(pathOutput);

      // Reached only after a successful transform; if Transform throws, CurrentPath keeps pointing
      // at the previous file.
      CurrentPath = input.XmlFileOutput;

      return output;
    }

    /// <summary>
    /// Transforms ReplaceFile into 015_Envelope.xml inside folder 2_897_005_000_U under
    /// WorkingPath. Every exception is swallowed and the output is returned with a null Envelope,
    /// so callers must check it.
    /// </summary>
    public GenerazioneEnvelopeOutput GenerazioneEnvelope(GenerazioneEnvelopeInput input)
    {
      var output = new GenerazioneEnvelopeOutput();

      try
      {
        // The true argument enables XSLT debugging.
        var xslRuntime = new XslCompiledTransform(true);

        xslRuntime.Load(input.Stylesheet, XsltSettings.TrustedXslt, null);

        // The fixed step 2 gives folder 2_897_005_000_U; it is not created here, so if it is
        // missing XmlWriter.Create throws into the catch.
        var relativeStep = 2;
        var targetEnvelope = Path.Combine(WorkingPath, $"{relativeStep}_897_005_000_U", $"015_Envelope.xml");

        // Disposing the writer at the end of the using block completes the file before it is
        // wrapped.
        using (var writer = XmlWriter.Create(targetEnvelope))
          xslRuntime.Transform(input.ReplaceFile, null, writer);
        output.Envelope = new FileBusiness(targetEnvelope);

        return output;
      }
      catch(Exception)
      {
        return output;
      }
    }

    /// <summary>
    /// Transforms ReplaceFile with script and document() disabled into the path with every "003"
    /// turned into "004", e.g. x_003_a.xml gives x_004_a.xml; any other "003" in the path changes
    /// too, and nothing is returned.
    /// </summary>
    public void GenerazioneEnvelopeDistinta(GenerazioneEnvelopeInput input)
    {
      var xslt_Replace = new XslCompiledTransform();
      xslt_Replace.Load(input.Stylesheet, new XsltSettings(false, false), null);
      string tempPath = input.ReplaceFile.Replace("003", "004");
      if (File.Exists(tempPath))
        System.IO.File.Delete(tempPath);
      xslt_Replace.Transform(input.ReplaceFile, tempPath);
    }

    /// <summary>
    /// Ignores its input and validates the file at CurrentPath against XmlTargetNamespace.
    /// </summary>
    public ValidazioneEnvelopeOutput ValidazioneEnvelope(ValidazioneEnvelopeInput input)
    {
      return new ValidazioneEnvelopeOutput().Validate(CurrentPath, XmlTargetNamespace);
    }

    /// <summary>
    /// Loads the syntax-check stylesheet with a resolver built from the input's script object and
    /// namespace, in debug mode, transforms XmlFileInput into XmlFileOutput and then moves
    /// CurrentPath to the result.
    /// </summary>
    public AggiuntaContatoriOutput AggiuntaContatori(AggiuntaContatoriInput input)
    {
      var output = new AggiuntaContatoriOutput();

      var xslt = new XslCompiledTransform(true);
      xslt.Load(input.Stylesheet, XsltSettings.TrustedXslt, new CustomXsltResolver(input.ScriptDLL, input.RuntimeDLLNamespace));

      xslt.Transform(input.XmlFileInput, input.XmlFileOutput);

      if (Common.Logging.Log.CurrentLog.EnableTrace)
        output.OutputFile = new FileBusiness(input.XmlFileOutput);

      CurrentPath = input.XmlFileOutput;

      return output;
    }

    public NormalizzazioneOutput Normalizzazione(NormalizzazioneInput input)
    {
      var output = new NormalizzazioneOutput();

      // The "_K" is stripped, so ProcessId 7 gives folder WorkingPath + "7_897_999_999".
      var resultPath = WorkingPath + string.Format("{0}_897_999_999_K", ProcessId).Replace("_K", "");

      if (!Directory.Exists(resultPath))
        Directory.CreateDirectory(resultPath);

      var xslt = new XslCompiledTransform();
      // Code "001_0001" is used whole; any other code gives only the text before its first
      // underscore, e.g. "002_0005" loads 002.xslt.
      xslt.Load(XsltPath + "\\" + 
        (ProcessCode == "001_0001" ? ProcessCode : ProcessCode.Split('_')[0]) + ".xslt");
      xslt.Transform(IndexPath, resultPath + "\\index.xml");

      output.IndexFile = new FileBusiness(resultPath + "\\index.xml");
      // Copies go to the same path without "Temp_", and beside it to index.general.xml and
      // index.insert.xml, the last with an extra "InsertFile" argument.
      output.IndexFile.Copy(output.IndexFile.Path.Replace("Temp_", ""));
      output.IndexFile.Copy(output.IndexFile.Path.Replace(output.IndexFile.Name.Replace("Temp_", ""), "index.general.xml"));
      output.IndexFile.Copy(output.IndexFile.Path.Replace(output.IndexFile.Name.Replace("Temp_", ""), "index.insert.xml"), "InsertFile");

      // Each counter on the /ORAS node is copied into the static ElementWrapper values only when
      // non-empty, so missing ones keep the values left by earlier runs.
      var index = output.IndexFile.GetContent();
      var oras = index.Node("/ORAS");
      if (!string.IsNullOrEmpty(oras.GetProperty("numeroriga")))
        ElementWrapper.ValoreNumRiga = oras.GetIntProperty("numeroriga");
      if (!string.IsNullOrEmpty(oras.GetProperty("numerofase")))
        ElementWrapper.ValoreNumFase = oras.GetIntProperty("numerofase");
      if (!string.IsNullOrEmpty(oras.GetProperty("numerosequenziale")))
        ElementWrapper.ValoreNumSequenziale = oras.GetIntProperty("numerosequenziale");

      // CurrentPath becomes the first file Directory.GetFiles lists in the result folder, which by
      // now holds index.xml and the copies made above.
      CurrentPath = Directory.GetFiles(resultPath)[0];

      return output;
    }

    /// <summary>
    /// Validates the file at CurrentPath, passing the input's ValidationOrigin.
    /// </summary>
    public ValidazioneSchemaOUTOutput ValidazioneSchemaOUT(ValidazioneSchemaOUTInput input)
    {
      return new ValidazioneSchemaOUTOutput().Validate(CurrentPath, input.ValidationOrigin);
    }

    /// <summary>
    /// Applies the extended-checks stylesheet, scripts and document() off, to the first file of two
    /// source folders, writes each result under a target folder with the source file's name and
    /// records the paths in aemensfilecontrid and aazdmfile; the returned output stays empty.
    /// </summary>
    public AggiuntaErroriControlliEstesiOutput AggiuntaErroriControlliEstesi(AggiuntaErroriControlliEstesiInput input)
    {
      var output = new AggiuntaErroriControlliEstesiOutput();

      var xslt = new XslCompiledTransform();
      // With instanceId 5 the sources are WorkingPath + "5_897_001_0004_O" and "5_897_001_0003_O".
      var currentEM = WorkingPath + $"{instanceId}_897_001_0004_O";
      var currentDM = WorkingPath + $"{instanceId}_897_001_0003_O";

      xslt.Load(input.Stylesheet, new XsltSettings(false, false), new CustomXsltResolver(input.ScriptDLL, input.RuntimeDLLNamespace));

      // Replace acts on the whole string, WorkingPath included: CurrentFolder "5_897_001_000_M"
      // gives "5_897_001_000_O\", then "001_" becomes "004_" or "003_", e.g. "5_897_004_000_O\".
      var outputPath = WorkingPath + CurrentFolder.Replace("M", "O") + "\\";
      var outputPathEM = outputPath.Replace("001_", "004_");
      var outputPathDM = outputPath.Replace("001_", "003_");

      if (!Directory.Exists(outputPathEM))
        Directory.CreateDirectory(outputPathEM);
      if (!Directory.Exists(outputPathDM))
        Directory.CreateDirectory(outputPathDM);

      // First() throws InvalidOperationException when a source folder is empty.
      var files = Directory.EnumerateFiles(currentEM);
      var output3_0 = outputPath.Replace("001_", "004_") + Path.GetFileName(files.First());
      aemensfilecontrid = output3_0;
      xslt.Transform(files.First(), output3_0);

      files = Directory.EnumerateFiles(currentDM);
      output3_0 = outputPath.Replace("001_", "003_") + Path.GetFileName(files.First());
      aazdmfile = output3_0;
      xslt.Transform(files.First(), output3_0);

      return output;
    }

    /// <summary>
    /// Reads the first file of folder (instanceId-2)_897_001_000_O, applies the namespaces
    /// stylesheet and writes {CurrentNumber}_5_897_001_000_0_M86_{TipoRequest}.xml into folder
    /// (instanceId-1)_897_001_000_O, returning that path.
    /// </summary>
    public AggiuntaNamespacesOutput AggiuntaNamespaces(AggiuntaNamespacesInput input)
    {
      var output = new AggiuntaNamespacesOutput();

      var xslt = new XslCompiledTransform(false);
      xslt.Load(input.Stylesheet, XsltSettings.TrustedXslt, new CustomXsltResolver(input.ScriptDLL, input.RuntimeDLLNamespace));
      // With instanceId 5 this reads 3_897_001_000_O and writes into 4_897_001_000_O.
      var currentPath = Directory.GetFiles(WorkingPath + $"{instanceId - 2}_897_001_000_O");
      var outputPath = WorkingPath + $"{instanceId - 1}_897_001_000_O\\";

      // Extra files only cause a console note; the first listed is still used, and an empty folder
      // makes First() throw.
      if (currentPath.Length > 1)
        Console.WriteLine(string.Format("Il File Directory aveva {0} file.", currentPath.Length));
      if (!Directory.Exists(outputPath))
        Directory.CreateDirectory(outputPath);

      var output3_0 = outputPath + $"{CurrentNumber}_5_897_001_000_0_M86_{TipoRequest}.xml";
      xslt.Transform(currentPath.First(), output3_0);
      output.AggiuntaNamespaceFile = output3_0;
      
      return output;
    }

    /// <summary>
    /// Streams the namespaced file through the radix encoder into memory and returns the collected
    /// bytes as Base64; a missing file makes FileMode.Open throw.
    /// </summary>
    public CompressioneFileElaboratoOutput CompressioneFileElaborato(CompressioneFileElaboratoInput input)
    {
      var plainOutput = new CompressioneFileElaboratoOutput();
      byte[] output;
      using (var inputStream = new FileStream(input.AggiuntaNamespaceFile, FileMode.Open))
      {
        using (var outputStream = new MemoryStream())
        {
          var encoder = new Puzzi.Utilities.RadixEncoding.RadixOutputStream(outputStream);
          inputStream.CopyTo(encoder);
          inputStream.Close();
          // ToArray runs after the encoder is closed, so the bytes include everything the encoder
          // wrote up to and including its close.
          encoder.Close();
          output = outputStream.ToArray();
        }
      }

      string result = System.Convert.ToBase64String(output);
      plainOutput.Base64 = result;

      return plainOutput;
    }

    /// <summary>
    /// Builds an envelope with EnvelopeFactory(60360), fills the first registrar of the first
    /// envelope with the requesting user's code and the input Base64, stamps rule name, package
    /// version, product name and version, then serialises it with IndexPath.
    /// </summary>
    public ArricchimentoRicevutaOutput ArricchimentoRicevuta(ArricchimentoRicevutaInput input)
    {
      var output = new ArricchimentoRicevutaOutput();

      var creatore = new EnvelopeFactory(60360);

      creatore.Buste[0].Corpo.Documento.Registratori[0].Nome
        = RecordRequest.ApiAccessRequest.ApiAccessUser.Code;
      creatore.Buste[0].Corpo.Documento.Registratori[0].Dati
        = input.Base64;

      creatore.Buste[0].Corpo.BodyStepID.ProcessingCounter.RuleNameApplied
        = ProcessCode;

      creatore.Buste[0].Corpo.BodyStepID.ProcessingCounter.RulePackageVersion
        = Prodotto.PackageVersion;
      creatore.Buste[0].Corpo.BodyStepID.ProcessingCounter.ProductName
        = Prodotto.Name.ToString();
      creatore.Buste[0].Corpo.BodyStepID.ProcessingCounter.ProductVersion
        = Prodotto.Version.ToString().Replace("v", "");

      output.Envelope = creatore.GetString(IndexPath);

      return output;
    }

    /// <summary>
    /// Builds an envelope whose document origin is index.general.xml beside IndexPath, passes it
    /// through the password filter with recompression and a password change but no new signature,
    /// and saves it into folder (instanceId-1)_897_005_000_U.
    /// </summary>
    public CodificaRicevutaOutput CodificaRicevuta(CodificaRicevutaInput input)
    {
      var output = new CodificaRicevutaOutput();

      var creatore = new EnvelopeFactory();
      creatore.Buste[0].Corpo.Documento.Origine = $@"{IndexPath.Replace("index.xml", "index.general.xml")}";

      var producer = new EnvelopeFilterPassword();
      producer.RegenerateDigitalSignature = false;
      producer.RegenerateCompression = true;
      producer.ChangePassword = true;
      producer.OutputImpliesOriginalFileCopy = false;
      producer.Password = input.Password ?? TokenSoap.User.PIN;
      // The filter's Request result becomes the envelope XML that Save writes.
      producer.EnvelopeXml = producer.Process(creatore.GetString()).Request;

      var envelope = WorkingPath + $"{instanceId - 1}_897_005_000_U\\";
      if (!Directory.Exists(envelope))
        Directory.CreateDirectory(envelope);

      // With instanceId 5 and CurrentProcessMS 120 this is 015_5-120_Envelope.xml inside
      // 4_897_005_000_U.
      string fileEnvelope = $@"{envelope}015_{instanceId}-{CurrentProcessMS}_Envelope.xml";

      try
      {
        producer.Save(fileEnvelope);
      }
      catch (System.Xml.XmlException)
      {
        throw;
      }

      // Returns the folder, not the saved file path.
      output.UniEMPath = envelope;

      return output;
    }

    public SalvaRicevutaOutput SalvataggioRicevuta(SalvaRicevutaInput input)
    {
      var output = new SalvaRicevutaOutput();

      // Only the exact, case-sensitive "DISTINTA" selects the distinta save; any other value, null
      // included, takes the standard one.
      if (Source == "DISTINTA")
        SalvaRicevutaDistinteWindows();
      else
        SalvaRicevutaStandardWindows();

      return output;
    }

    public string VisualizzaXml(string pathVisualizzaXml)
    {
      // A missing file yields the literal "File Non Trovato" instead of an exception.
      return File.Exists(pathVisualizzaXml) ? File.ReadAllText(pathVisualizzaXml) : "File Non Trovato";
    }

    /// <summary>
    /// Loads the stylesheet with script and document() enabled and a resolver from the script
    /// object and namespace, writes the result to XmlFileOutput and returns that file's text.
    /// </summary>
    public string VisualizzaLogDistinta(string XmlFileInput, string Stylesheet, object? ScriptDLL, string XmlFileOutput, string RuntimeDLLNamespace)
    {
      var xslt = new XslCompiledTransform();

      var xsltSetting = new XsltSettings();
      xsltSetting.EnableScript = true;
      xsltSetting.EnableDocumentFunction = true;

      xslt.Load(Stylesheet, xsltSetting, new CustomXsltResolver(ScriptDLL, RuntimeDLLNamespace));
      xslt.Transform(XmlFileInput, XmlFileOutput);

      return File.ReadAllText(XmlFileOutput);
    }
  }
}
