<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's extended checks of an Emens declaration enriched with its contribution characteristics: one Errore per fault
     (gravita 3 blocking, 2 forcible), then the outcome of the run (gravita 0). The data layer wraps them in the LogVal (Elaborazione). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:rt="urn:landerio-runtime" exclude-result-prefixes="rt">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:param name="indexPath"/>
  <!-- The code tables are those of the UniEmens controls, beside this folder. -->
  <xsl:variable name="codici" select="document('../Controlli/XML/Codici.xml', document($indexPath)/*)/CODICI"/>

  <xsl:template match="/">
    <Errori>
      <xsl:for-each select="//AziendaDichiarante[not(CaratteristicheContributive)]">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'AziendaDichiarante'"/>
          <xsl:with-param name="codice" select="'E100 Matricola non censita'"/><xsl:with-param name="dato" select="'Matricola'"/><xsl:with-param name="valore" select="Matricola"/>
          <xsl:with-param name="msg" select="concat('La matricola ', Matricola, ' non ha caratteristiche contributive per il mese ', AnnoMeseDenuncia)"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="//AziendaDichiarante/DenunciaIndividuale">
        <xsl:variable name="aliquota" select="$codici/TipoContribuzione/Elemento[Cod = current()/TipoContribuzione]/Aliquota"/>
        <xsl:if test="not(rt:CodiceFiscaleValido(CFLavoratore))">
          <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="3"/><xsl:with-param name="contesto" select="'AziendaDichiarante/DenunciaIndividuale'"/>
            <xsl:with-param name="codice" select="'E101 Codice fiscale del lavoratore errato'"/><xsl:with-param name="dato" select="'CFLavoratore'"/><xsl:with-param name="valore" select="CFLavoratore"/>
            <xsl:with-param name="msg" select="'Il codice fiscale del lavoratore non supera il controllo formale'"/></xsl:call-template>
        </xsl:if>
        <xsl:if test="$aliquota and ((Contributo - Imponibile * $aliquota div 100) &gt; 1 or (Imponibile * $aliquota div 100 - Contributo) &gt; 1)">
          <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="2"/><xsl:with-param name="contesto" select="'AziendaDichiarante/DenunciaIndividuale'"/>
            <xsl:with-param name="codice" select="&quot;E201 Contributo non congruente con l'imponibile&quot;"/><xsl:with-param name="dato" select="'Contributo'"/><xsl:with-param name="valore" select="Contributo"/>
            <xsl:with-param name="msg" select="concat(&quot;Il contributo atteso con l'aliquota del &quot;, $aliquota, '% è ', format-number(Imponibile * $aliquota div 100, '0.00'))"/></xsl:call-template>
        </xsl:if>
      </xsl:for-each>
      <xsl:for-each select="/*">
        <xsl:call-template name="Errore"><xsl:with-param name="gravita" select="0"/><xsl:with-param name="contesto" select="'Elaborazione'"/>
          <xsl:with-param name="codice" select="'I000 Controlli estesi eseguiti'"/>
          <xsl:with-param name="msg" select="concat('Controlli estesi eseguiti su ', count(//AziendaDichiarante), ' aziende e ', count(//DenunciaIndividuale), ' lavoratori')"/></xsl:call-template>
      </xsl:for-each>
    </Errori>
  </xsl:template>

  <!-- An Errore with the keys of its declaration, read from the context node and its ancestors. -->
  <xsl:template name="Errore">
    <xsl:param name="gravita"/><xsl:param name="contesto"/><xsl:param name="codice"/><xsl:param name="msg"/><xsl:param name="dato"/><xsl:param name="valore"/>
    <xsl:variable name="azienda" select="ancestor-or-self::AziendaDichiarante"/>
    <Errore iderr="{substring-before($codice, ' ')}" gravita="{$gravita}" contesto="{$contesto}">
      <chiave valore="AnnoMeseDenuncia"><xsl:value-of select="$azienda/AnnoMeseDenuncia"/></chiave>
      <chiave valore="CFAzienda"><xsl:value-of select="$azienda/CFAzienda"/></chiave>
      <chiave valore="RagSocAzienda"><xsl:value-of select="$azienda/RagSocAzienda"/></chiave>
      <xsl:for-each select="$azienda/Matricola"><chiave valore="Matricola"><xsl:value-of select="."/></chiave></xsl:for-each>
      <xsl:for-each select="self::DenunciaIndividuale">
        <chiave valore="CFLavoratore"><xsl:value-of select="CFLavoratore"/></chiave>
        <chiave valore="Qualifica"><xsl:value-of select="concat(Qualifica1, '-', Qualifica2, '-', Qualifica3)"/></chiave>
        <chiave valore="TipoContribuzione"><xsl:value-of select="TipoContribuzione"/></chiave>
      </xsl:for-each>
      <chiave valore="Cod. Errore"><xsl:value-of select="$codice"/></chiave>
      <Msg><xsl:value-of select="$msg"/></Msg>
      <xsl:if test="$dato"><arg DatoErrato="{$dato}"><xsl:value-of select="$valore"/></arg></xsl:if>
    </Errore>
  </xsl:template>
</xsl:stylesheet>
