<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's extended checks of a UniEmens declaration enriched with its contribution characteristics: one Errore per fault
     (gravita 3 blocking, 2 forcible, 1 warning), then the outcome of the run (gravita 0). The data layer wraps them in the LogVal (Elaborazione). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:rt="urn:landerio-runtime" exclude-result-prefixes="rt">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:param name="indexPath"/>
  <!-- The code tables sit in the XML folder beside the index of the controls. -->
  <xsl:variable name="indice" select="document($indexPath)/*"/>
  <xsl:variable name="codici" select="document('XML/Codici.xml', $indice)/CODICI"/>
  <xsl:variable name="compQualTC" select="document('XML/CompQualTC.xml', $indice)/Import"/>

  <xsl:template match="/">
    <Errori>
      <xsl:for-each select="//PosContributiva[not(CaratteristicheContributive)]">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'PosContributiva'"/>
          <xsl:with-param name="codice" select="'E100 Matricola non censita'"/><xsl:with-param name="dato" select="'Matricola'"/><xsl:with-param name="valore" select="Matricola"/>
          <xsl:with-param name="msg" select="concat('La matricola ', Matricola, ' non ha caratteristiche contributive per il mese ', ../AnnoMeseDenuncia)"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="//PosContributiva[CaratteristicheContributive/AziendaSospesaNelPeriodo = 'S']">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="1"/><xsl:with-param name="contesto" select="'PosContributiva'"/>
          <xsl:with-param name="codice" select="'W001 Azienda sospesa nel periodo'"/><xsl:with-param name="dato" select="'Matricola'"/><xsl:with-param name="valore" select="Matricola"/>
          <xsl:with-param name="msg" select="'La posizione risulta sospesa in parte del mese: verificare le retribuzioni dichiarate'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="//PosContributiva/DenunciaIndividuale">
        <xsl:variable name="tc" select="$codici/TipoContribuzione/Elemento[Cod = current()/TipoContribuzione][translate(Dal, '-', '') &lt;= concat(translate(current()/../../AnnoMeseDenuncia, '-', ''), '31') and translate(Al, '-', '') &gt;= concat(translate(current()/../../AnnoMeseDenuncia, '-', ''), '01')]"/>
        <xsl:variable name="qualifica">
          <xsl:choose>
            <xsl:when test="Qualifica1 = '1'"><xsl:value-of select="substring('1O', 1 + number(Qualifica2 != 'F'), 1)"/></xsl:when>
            <xsl:when test="Qualifica1 = '2'"><xsl:value-of select="substring('2Y', 1 + number(Qualifica2 != 'F'), 1)"/></xsl:when>
            <xsl:otherwise><xsl:value-of select="Qualifica1"/></xsl:otherwise>
          </xsl:choose>
        </xsl:variable>
        <xsl:if test="not(rt:CodiceFiscaleValido(CFLavoratore))">
          <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'PosContributiva/DenunciaIndividuale'"/>
            <xsl:with-param name="codice" select="'E101 Codice fiscale del lavoratore errato'"/><xsl:with-param name="dato" select="'CFLavoratore'"/><xsl:with-param name="valore" select="CFLavoratore"/>
            <xsl:with-param name="msg" select="'Il codice fiscale del lavoratore non supera il controllo formale'"/></xsl:call-template>
        </xsl:if>
        <xsl:choose>
          <xsl:when test="not($tc)">
            <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'PosContributiva/DenunciaIndividuale'"/>
              <xsl:with-param name="codice" select="'E102 Tipo contribuzione non valido'"/><xsl:with-param name="dato" select="'TipoContribuzione'"/><xsl:with-param name="valore" select="TipoContribuzione"/>
              <xsl:with-param name="msg" select="concat('Il tipo contribuzione ', TipoContribuzione, ' non è in vigore nel mese della denuncia')"/></xsl:call-template>
          </xsl:when>
          <xsl:when test="(Contributo - Imponibile * $tc/Aliquota div 100) &gt; 1 or (Imponibile * $tc/Aliquota div 100 - Contributo) &gt; 1">
            <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="2"/><xsl:with-param name="contesto" select="'PosContributiva/DenunciaIndividuale'"/>
              <xsl:with-param name="codice" select="&quot;E201 Contributo non congruente con l'imponibile&quot;"/><xsl:with-param name="dato" select="'Contributo'"/><xsl:with-param name="valore" select="Contributo"/>
              <xsl:with-param name="msg" select="concat(&quot;Il contributo atteso con l'aliquota del &quot;, $tc/Aliquota, '% è ', format-number(Imponibile * $tc/Aliquota div 100, '0.00'))"/></xsl:call-template>
          </xsl:when>
        </xsl:choose>
        <xsl:if test="TipoContribuzione != '00' and not($compQualTC/Row[qualifica = $qualifica and tipocontrib = current()/TipoContribuzione])">
          <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="2"/><xsl:with-param name="contesto" select="'PosContributiva/DenunciaIndividuale'"/>
            <xsl:with-param name="codice" select="'E103 Qualifica non compatibile con il tipo contribuzione'"/><xsl:with-param name="dato" select="'Qualifica1'"/><xsl:with-param name="valore" select="Qualifica1"/>
            <xsl:with-param name="msg" select="concat('La qualifica ', Qualifica1, Qualifica2, ' non è prevista per il tipo contribuzione ', TipoContribuzione)"/></xsl:call-template>
        </xsl:if>
      </xsl:for-each>
      <xsl:for-each select="//PosContributiva/DenunciaAziendale[format-number(TotaleContributi, '0.00') != format-number(sum(../DenunciaIndividuale/Contributo), '0.00') or format-number(TotaleImponibile, '0.00') != format-number(sum(../DenunciaIndividuale/Imponibile), '0.00')]">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="2"/><xsl:with-param name="contesto" select="'PosContributiva/DenunciaAziendale'"/>
          <xsl:with-param name="codice" select="'E202 Totali aziendali non quadrati'"/><xsl:with-param name="dato" select="'TotaleContributi'"/><xsl:with-param name="valore" select="TotaleContributi"/>
          <xsl:with-param name="msg" select="concat('I totali non corrispondono alle denunce individuali: imponibile ', format-number(sum(../DenunciaIndividuale/Imponibile), '0.00'), ', contributi ', format-number(sum(../DenunciaIndividuale/Contributo), '0.00'))"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="//PosAgri[not(CarContrPosAgri) or CarContrPosAgri/Esito]">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'PosAgri'"/>
          <xsl:with-param name="codice" select="'E300 CIDA non riconosciuto'"/><xsl:with-param name="dato" select="'CIDA'"/><xsl:with-param name="valore" select="CIDA"/>
          <xsl:with-param name="msg" select="concat('Caratteristiche contributive agricole non disponibili per il CIDA ', CIDA, ': ', CarContrPosAgri/MotivoErrore)"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="//PosAgri/DenunciaAgriIndividuale/DatiAgriRetribuzione[Giornate &gt; rt:GiorniMese(../../../AnnoMeseDenuncia)]">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="2"/><xsl:with-param name="contesto" select="'PosAgri/DenunciaAgriIndividuale/DatiAgriRetribuzione'"/>
          <xsl:with-param name="codice" select="'E301 Giornate superiori ai giorni del mese'"/><xsl:with-param name="dato" select="'Giornate'"/><xsl:with-param name="valore" select="Giornate"/>
          <xsl:with-param name="msg" select="concat('Dichiarate ', Giornate, ' giornate in un mese di ', rt:GiorniMese(../../../AnnoMeseDenuncia), ' giorni')"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="//PosSportSpet[not(CarContrPosSportSpet/CodiceCategoria != '')]">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'PosSportSpet'"/>
          <xsl:with-param name="codice" select="'E400 Attività non censita'"/><xsl:with-param name="dato" select="'NumeroAttivita'"/><xsl:with-param name="valore" select="NumeroAttivita"/>
          <xsl:with-param name="msg" select="concat(&quot;L'attività &quot;, NumeroAttivita, ' del gruppo ', CodiceGruppo, ' non risulta negli archivi')"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="//ListaPosPA/PosPA/Iscritto">
        <xsl:choose>
          <xsl:when test="not(CaratteristicheContributivePubblico)">
            <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'ListaPosPA/PosPA/Iscritto'"/>
              <xsl:with-param name="codice" select="'E500 Ente non censito'"/><xsl:with-param name="dato" select="'EnteAppartenenza'"/><xsl:with-param name="valore" select="concat(EnteAppartenenza/CFAzienda, '-', EnteAppartenenza/PRGAZIENDA)"/>
              <xsl:with-param name="msg" select="'Ente di appartenenza o sede di servizio senza caratteristiche contributive'"/></xsl:call-template>
          </xsl:when>
          <xsl:when test="not(../CaratteristicheContributivePubblico/CodiceEnte/Controllo/Attributi[Codice = current()/Gestione])">
            <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'ListaPosPA/PosPA/Iscritto'"/>
              <xsl:with-param name="codice" select="'E501 Gestione non ammessa'"/><xsl:with-param name="dato" select="'Gestione'"/><xsl:with-param name="valore" select="Gestione"/>
              <xsl:with-param name="msg" select="concat('La gestione ', Gestione, &quot; non è ammessa per l'ente dichiarante&quot;)"/></xsl:call-template>
          </xsl:when>
        </xsl:choose>
      </xsl:for-each>
      <xsl:for-each select="/*">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="0"/><xsl:with-param name="contesto" select="'Elaborazione'"/>
          <xsl:with-param name="codice" select="'I000 Controlli estesi eseguiti'"/>
          <xsl:with-param name="msg" select="concat('Controlli estesi eseguiti su ', count(//Azienda), ' aziende e ', count(//DenunciaIndividuale|//DenunciaAgriIndividuale|//Iscritto|//PosSportSpet/Lavoratore), ' lavoratori')"/></xsl:call-template>
      </xsl:for-each>
    </Errori>
  </xsl:template>

  <!-- An Errore with the keys of its declaration, read from the context node and its ancestors. -->
  <xsl:template name="Errore">
    <xsl:param name="gravita"/><xsl:param name="contesto"/><xsl:param name="codice"/><xsl:param name="msg"/><xsl:param name="dato"/><xsl:param name="valore"/>
    <xsl:variable name="azienda" select="ancestor-or-self::Azienda"/>
    <Errore iderr="{substring-before($codice, ' ')}" gravita="{$gravita}" contesto="{$contesto}">
      <xsl:choose>
        <xsl:when test="ancestor-or-self::PosPA">
          <chiave valore="Anno-Mese della denuncia"><xsl:value-of select="$azienda/AnnoMeseDenuncia"/></chiave>
          <chiave valore="Codice Fiscale dell'Azienda"><xsl:value-of select="$azienda/CFAzienda"/></chiave>
          <chiave valore="Ragione Sociale dell'Azienda"><xsl:value-of select="$azienda/RagSocAzienda"/></chiave>
          <chiave valore="PRGAZIENDA"><xsl:value-of select="ancestor-or-self::PosPA/PRGAZIENDA"/></chiave>
        </xsl:when>
        <xsl:otherwise>
          <chiave valore="AnnoMeseDenuncia"><xsl:value-of select="$azienda/AnnoMeseDenuncia"/></chiave>
          <chiave valore="CFAzienda"><xsl:value-of select="$azienda/CFAzienda"/></chiave>
          <chiave valore="RagSocAzienda"><xsl:value-of select="$azienda/RagSocAzienda"/></chiave>
        </xsl:otherwise>
      </xsl:choose>
      <xsl:for-each select="ancestor-or-self::PosContributiva">
        <chiave valore="Matricola"><xsl:value-of select="Matricola"/></chiave>
        <xsl:for-each select="CaratteristicheContributive/CSC"><chiave valore="CSC"><xsl:value-of select="."/></chiave></xsl:for-each>
      </xsl:for-each>
      <xsl:for-each select="ancestor-or-self::PosAgri">
        <chiave valore="CIDA"><xsl:value-of select="CIDA"/></chiave>
        <chiave valore="TipoManodopera"><xsl:value-of select="TipoManodopera"/></chiave>
      </xsl:for-each>
      <xsl:for-each select="ancestor-or-self::DenunciaAgriIndividuale/CFLavoratore"><chiave valore="CodiceFiscaleLavoratore"><xsl:value-of select="."/></chiave></xsl:for-each>
      <xsl:for-each select="ancestor-or-self::PosSportSpet">
        <chiave valore="CodiceGruppo"><xsl:value-of select="CodiceGruppo"/></chiave>
        <chiave valore="NumeroAttivita"><xsl:value-of select="NumeroAttivita"/></chiave>
      </xsl:for-each>
      <xsl:for-each select="self::DenunciaIndividuale|self::Iscritto">
        <chiave valore="CFLavoratore"><xsl:value-of select="CFLavoratore"/></chiave>
      </xsl:for-each>
      <xsl:for-each select="self::DenunciaIndividuale">
        <chiave valore="Qualifica"><xsl:value-of select="concat(Qualifica1, '-', Qualifica2, '-', Qualifica3)"/></chiave>
        <chiave valore="TipoContribuzione"><xsl:value-of select="TipoContribuzione"/></chiave>
      </xsl:for-each>
      <chiave valore="Cod. Errore"><xsl:value-of select="$codice"/></chiave>
      <Msg><xsl:value-of select="$msg"/></Msg>
      <xsl:if test="$dato"><arg DatoErrato="{$dato}"><xsl:value-of select="$valore"/></arg></xsl:if>
    </Errore>
  </xsl:template>
</xsl:stylesheet>
