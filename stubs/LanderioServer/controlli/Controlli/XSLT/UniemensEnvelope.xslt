<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's envelope transform: the receipt (Ricevuta.xml) of a UniEmens declaration, its header from the declaration, the software and the index of the controls; the body receives the compressed declaration later. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:rt="urn:landerio-runtime" exclude-result-prefixes="rt">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:param name="versioneSoftwareAttuale"/>
  <xsl:param name="indexPath"/>
  <xsl:param name="timeStampRichiestaCCDMAG"/>
  <xsl:template match="/DenunceMensili">
    <xsl:variable name="versione" select="document($indexPath)//Versione"/>
    <UniemensEnvelope>
      <UniemensHeader>
        <CFMittente><xsl:value-of select="DatiMittente/CFMittente"/></CFMittente>
        <DataCreazione><xsl:value-of select="rt:Adesso()"/></DataCreazione>
        <VersioneSoftware><xsl:value-of select="$versioneSoftwareAttuale"/></VersioneSoftware>
        <VersioneControlli><xsl:value-of select="$versione/VersCtrl"/></VersioneControlli>
        <VersioneProtocollo><xsl:value-of select="$versione/VersProt"/></VersioneProtocollo>
        <NumeroAziende><xsl:value-of select="count(Azienda)"/></NumeroAziende>
        <NumeroDenunceIndividuali><xsl:value-of select="count(Azienda/*/DenunciaIndividuale|Azienda/*/DenunciaAgriIndividuale|Azienda/*/*/Iscritto|Azienda/*/Lavoratore)"/></NumeroDenunceIndividuali>
        <xsl:if test="$timeStampRichiestaCCDMAG"><TimeStampRichiestaCCDMAG><xsl:value-of select="$timeStampRichiestaCCDMAG"/></TimeStampRichiestaCCDMAG></xsl:if>
      </UniemensHeader>
      <UniemensBody><DenunceMensili/></UniemensBody>
    </UniemensEnvelope>
  </xsl:template>
</xsl:stylesheet>
