<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's envelope transform: the receipt (Ricevuta.xml) of an Emens declaration, its header from the declaration, the software and the index of the controls; the body receives the compressed declaration later. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:rt="urn:landerio-runtime" exclude-result-prefixes="rt">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:param name="versioneSoftwareAttuale"/>
  <xsl:param name="indexPath"/>
  <xsl:template match="/DenunceRetributiveMensili">
    <xsl:variable name="versione" select="document($indexPath)//Versione"/>
    <EmensEnvelope>
      <EmensHeader>
        <CFMittente><xsl:value-of select="DatiMittente/CFMittente"/></CFMittente>
        <DataCreazione><xsl:value-of select="rt:Adesso()"/></DataCreazione>
        <VersioneSoftware><xsl:value-of select="$versioneSoftwareAttuale"/></VersioneSoftware>
        <VersioneControlli><xsl:value-of select="$versione/VersCtrl"/></VersioneControlli>
        <VersioneProtocollo><xsl:value-of select="$versione/VersProt"/></VersioneProtocollo>
        <NumeroAziende><xsl:value-of select="count(AziendaDichiarante)"/></NumeroAziende>
        <NumeroDenunceIndividuali><xsl:value-of select="count(AziendaDichiarante/DenunciaIndividuale)"/></NumeroDenunceIndividuali>
      </EmensHeader>
      <EmensBody><DenunceRetributiveMensili/></EmensBody>
    </EmensEnvelope>
  </xsl:template>
</xsl:stylesheet>
