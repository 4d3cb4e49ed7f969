<?xml version="1.0" encoding="utf-8"?>
<!-- Short BESR slip layout for the example: the slip's values as FO blocks, position marks when the formatter asks for them. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:fo="http://www.w3.org/1999/XSL/Format" xmlns:ext="urn:transformationExtension" exclude-result-prefixes="ext">
  <xsl:output method="xml" encoding="utf-8" indent="yes" />
  <xsl:template match="/BESRData">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="slip" page-width="210mm" page-height="106mm" margin="5mm">
          <fo:region-body />
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="slip">
        <fo:flow flow-name="xsl-region-body" font-family="Helvetica" font-size="10pt">
          <xsl:if test="ext:ShowPositionMarks()">
            <fo:block>+ position mark top +</fo:block>
          </xsl:if>
          <fo:block font-weight="bold">Einzahlung für / Versement pour</fo:block>
          <xsl:for-each select="Beneficiary/Line">
            <fo:block><xsl:value-of select="." /></fo:block>
          </xsl:for-each>
          <fo:block>Konto / Compte: <xsl:value-of select="Account" /></fo:block>
          <fo:block>Betrag / Montant: CHF <xsl:choose>
              <xsl:when test="Amount"><xsl:value-of select="format-number(Amount, '0.00')" /></xsl:when>
              <xsl:otherwise>____.__</xsl:otherwise>
            </xsl:choose></fo:block>
          <fo:block>Referenz-Nr. / No de référence: <xsl:value-of select="ReferenceNumber" /></fo:block>
          <fo:block font-weight="bold">Einbezahlt von / Versé par</fo:block>
          <xsl:for-each select="Payer/Line">
            <fo:block><xsl:value-of select="." /></fo:block>
          </xsl:for-each>
          <xsl:if test="ext:ShowPositionMarks()">
            <fo:block>+ position mark bottom +</fo:block>
          </xsl:if>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
</xsl:stylesheet>
