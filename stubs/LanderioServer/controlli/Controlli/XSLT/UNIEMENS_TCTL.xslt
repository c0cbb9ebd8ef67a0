<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's TCTL transform of a UniEmens declaration: the declaration as the controls read it, values trimmed and codes in upper case.
     Its script block holds the functions every UniEmens stylesheet calls on the runtime namespace. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:msxsl="urn:schemas-microsoft-com:xslt" xmlns:rt="urn:landerio-runtime" exclude-result-prefixes="msxsl rt">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:strip-space elements="*"/>

  <msxsl:script language="C#" implements-prefix="rt">
    <msxsl:using namespace="System.Globalization"/>
    <![CDATA[
    public string Maiuscolo(string valore) { return (valore ?? "").Trim().ToUpperInvariant(); }

    // Tax code of a person (16 characters, check letter) or of a company (11 digits, check digit).
    public bool CodiceFiscaleValido(string cf)
    {
        cf = Maiuscolo(cf);
        if (Regex.IsMatch(cf, "^[0-9]{11}$"))
        {
            int somma = 0;
            for (int i = 0; i < 10; i++) { int c = cf[i] - '0'; if (i % 2 == 1) { c *= 2; if (c > 9) c -= 9; } somma += c; }
            return (10 - somma % 10) % 10 == cf[10] - '0';
        }
        if (!Regex.IsMatch(cf, "^[A-Z]{6}[0-9LMNPQRSTUV]{2}[A-Z][0-9LMNPQRSTUV]{2}[A-Z][0-9LMNPQRSTUV]{3}[A-Z]$")) return false;
        int[] dispari = { 1, 0, 5, 7, 9, 13, 15, 17, 19, 21, 2, 4, 18, 20, 11, 3, 6, 8, 12, 14, 16, 10, 22, 25, 24, 23 };
        int totale = 0;
        for (int i = 0; i < 15; i++)
        {
            int v = char.IsDigit(cf[i]) ? cf[i] - '0' : cf[i] - 'A';
            totale += i % 2 == 0 ? dispari[v] : v;
        }
        return cf[15] == (char)('A' + totale % 26);
    }

    public int GiorniMese(string annoMese) { return DateTime.DaysInMonth(int.Parse(annoMese.Substring(0, 4)), int.Parse(annoMese.Substring(5, 2))); }

    // Letters without accents and marks, for the characters the receipt does not accept.
    public string SenzaAccenti(string testo)
    {
        var sb = new StringBuilder();
        foreach (char c in (testo ?? "").Normalize(NormalizationForm.FormD))
            if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(c);
        return sb.ToString().Normalize(NormalizationForm.FormC);
    }

    public string Adesso() { return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"); }
    ]]>
  </msxsl:script>

  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>

  <xsl:template match="text()">
    <xsl:value-of select="normalize-space(.)"/>
  </xsl:template>

  <xsl:template match="CFLavoratore/text()|CFAzienda/text()|CFPersonaMittente/text()|CFMittente/text()|Qualifica1/text()|Qualifica2/text()|Qualifica3/text()">
    <xsl:value-of select="rt:Maiuscolo(.)"/>
  </xsl:template>
</xsl:stylesheet>
