/*
 * Tests FenviRio's date, code and compatibility functions against small control tables written
 * fresh for each call to Crea. Crea places Codici.xml, CompQualTC.xml and CompTipoLav.xml under
 * Controlli/XML in a new temporary folder and builds FenviRio on that folder with its own Logger.
 * The "Root" collection runs these tests one at a time, apart from the Emens elaboration.
 */
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.FENVIRIO;
using Xunit;

namespace LANDERIO.Tests;

/// <summary>GestoreControlliNew keeps one static cache of the codes: these run apart from the Emens elaboration.</summary>
[Collection("Root")]
public class FenviRioTests
{
    static FenviRio Crea()
    {
        var radice = Directory.CreateTempSubdirectory().FullName;
        var xml = Directory.CreateDirectory(Path.Combine(radice, "Controlli", "XML")).FullName;
        // Code 1 is valid from 2000 to 2099; code 9 is in the same table but ended in 2010.
        File.WriteAllText(Path.Combine(xml, "Codici.xml"), """
            <CODICI><Qualifica1><Elemento><Cod>1</Cod><Dal>2000-01-01</Dal><Al>2099-12-31</Al><Descr>Operaio</Descr></Elemento>
            <Elemento><Cod>9</Cod><Dal>2000-01-01</Dal><Al>2010-12-31</Al><Descr>Soppresso</Descr></Elemento></Qualifica1></CODICI>
            """);
        // Qualification 1 is paired only with contribution type 00.
        File.WriteAllText(Path.Combine(xml, "CompQualTC.xml"), "<Import><Row><qualifica>1</qualifica><tipocontrib>00</tipocontrib></Row></Import>");
        // Worker type R from 2020 requires CSC 10101 and Qual1 1; type M from 2020 also has CSC
        // 10101 but an empty Qual1.
        File.WriteAllText(Path.Combine(xml, "CompTipoLav.xml"),
            "<Import><Row><TipoLavoratore>R</TipoLavoratore><Dal>2020-01-01</Dal><CSC>10101</CSC><CA></CA><Qual1>1</Qual1><Qual2></Qual2><TC></TC></Row>"
            + "<Row><TipoLavoratore>M</TipoLavoratore><Dal>2020-01-01</Dal><CSC>10101</CSC><CA></CA><Qual1></Qual1><Qual2></Qual2><TC></TC></Row></Import>");
        return new FenviRio(radice, new Logger(Path.Combine(radice, "Log.db"), 2));
    }

    [Fact]
    public void CodiceFiscaleEMatricola()
    {
        var f = Crea();
        // A correct fiscal code comes back unchanged; one differing only in its last character, or
        // malformed, gives the empty string.
        Assert.Equal("RSSMRA80A01H501U", f.CodiceFiscaleEsatto("RSSMRA80A01H501U"));
        Assert.Equal("", f.CodiceFiscaleEsatto("RSSMRA80A01H501A"));
        Assert.Equal("", f.CodiceFiscaleEsatto("RSSMRA80B31H50MO"));
        // A ten-character value is returned as-is rather than rejected.
        Assert.Equal("MATRINPS01", f.CodiceFiscaleEsatto("MATRINPS01"));
        Assert.Equal("1234567860", f.MatricolaEsatta("1234567860"));
        Assert.Equal("", f.MatricolaEsatta("1234567861"));
        Assert.Equal("", f.MatricolaEsatta("9934567860"));
    }

    [Fact]
    public void MesiESettimane()
    {
        var f = Crea();
        Assert.Equal(29, f.GiorniMese("2024-02"));
        Assert.Equal("2024-01", f.AnnoMeseSuccessivo("2023-12"));
        Assert.Equal("2023-12", f.AnnoMesePrecedente("2024-01"));
        // A full date gives yyyymmdd (20240315), while year-month gives a four-digit yymm (2403).
        Assert.Equal(20240315, f.AnnoMeseGiorno("2024-03-15"));
        Assert.Equal(2403, f.AnnoMeseGiorno("2024-03"));
        Assert.Equal(3, f.MeseDenuncia("2024-03"));
        // Five weeks from QuanteSettimaneMese, although SettimaneDelMese lists six week numbers, 9
        // to 14, for the same month.
        Assert.Equal(5, f.QuanteSettimaneMese("2024-03"));
        Assert.Equal(11, f.GetSettimanabyGiorno("20240315"));
        Assert.Equal([9, 10, 11, 12, 13, 14], f.SettimaneDelMese("2024-03"));
        Assert.True(f.SettimanaMeseConAssCess(13, "2024-03", 20, 10));
    }

    [Fact]
    public void CodiciECompatibilitaDalleTabelleDeiControlli()
    {
        var f = Crea();
        // 0 means valid at 202403, 1 known but expired (code 9 ended in 2010), 9 unknown code or
        // table.
        Assert.Equal(0, f.ValiditaCodiceNew("Qualifica1", "1", "202403"));
        Assert.Equal(1, f.ValiditaCodiceNew("Qualifica1", "9", "202403"));
        Assert.Equal(9, f.ValiditaCodiceNew("Qualifica1", "X", "202403"));
        Assert.Equal(9, f.ValiditaCodiceNew("Sconosciuto", "1", "202403"));
        Assert.Equal(0, f.ValiditaCodice("Qualifica1", "1", "202403"));
        Assert.Equal(1, f.ValiditaCodice("Qualifica1", "9", "202403"));
        Assert.True(f.CompatibilitaQualTC("1", "F", "00"));
        Assert.False(f.CompatibilitaQualTC("1", "F", "99"));
        Assert.True(f.CompatibilitaTipoLav("R", "2024-03-01", "10101", "1", "F", "00"));
        // 2019 falls before the row's 2020 start date, so no row applies.
        Assert.False(f.CompatibilitaTipoLav("R", "2019-03-01", "10101", "1", "F", "00"));
        // For type M an empty CSC does not match the row's 10101.
        Assert.False(f.CompatibilitaTipoLav("M", "2024-03-01", "", "1", "F", "00"));
    }
}
