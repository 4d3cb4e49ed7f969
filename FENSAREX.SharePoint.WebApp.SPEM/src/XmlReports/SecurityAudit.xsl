<?xml version="1.0" encoding="utf-8"?>
<!-- Security Audit report: turns the XML the SecurityAuditRpt page writes into XSL-FO (title, copyright and time of the
     export, then each section with its values; nested sections are indented). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" indent="yes"/>

  <xsl:template match="/">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="page" page-width="11in" page-height="8.5in" margin="0.5in">
          <fo:region-body/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="page">
        <fo:flow flow-name="xsl-region-body">
          <fo:block font-size="14pt" font-weight="bold">
            <xsl:choose>
              <xsl:when test="*/@ReportTitle"><xsl:value-of select="*/@ReportTitle"/></xsl:when>
              <xsl:otherwise>Security Audit</xsl:otherwise>
            </xsl:choose>
          </fo:block>
          <xsl:if test="*/@DateTime"><fo:block font-size="8pt">Exported: <xsl:value-of select="*/@DateTime"/></fo:block></xsl:if>
          <xsl:apply-templates select="*/*"/>
          <xsl:if test="*/@Copyright"><fo:block font-size="8pt"><xsl:value-of select="*/@Copyright"/></fo:block></xsl:if>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>

  <!-- A section: its name, its values (attributes and text), then its sections. -->
  <xsl:template match="*">
    <fo:block margin-left="{count(ancestor::*) * 12 - 12}pt" space-before="4pt">
      <fo:block font-weight="bold"><xsl:value-of select="name()"/><xsl:if test="normalize-space(text())">: <xsl:value-of select="normalize-space(text())"/></xsl:if></fo:block>
      <xsl:for-each select="@*">
        <fo:block><xsl:value-of select="name()"/>: <xsl:value-of select="."/></fo:block>
      </xsl:for-each>
      <xsl:apply-templates select="*"/>
    </fo:block>
  </xsl:template>
</xsl:stylesheet>
