<?xml version="1.0" encoding="utf-8"?>
<!-- Test stylesheet: the slip's values as FO blocks, a mark block when the formatter's extension asks for it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:fo="http://www.w3.org/1999/XSL/Format" xmlns:ext="urn:transformationExtension" exclude-result-prefixes="ext">
  <xsl:template match="/BESRData">
    <fo:root>
      <fo:page-sequence master-reference="slip">
        <fo:flow flow-name="xsl-region-body">
          <xsl:if test="ext:ShowPositionMarks()"><fo:block>MARK</fo:block></xsl:if>
          <fo:block>Account <xsl:value-of select="Account" /></fo:block>
          <fo:block>Amount <xsl:value-of select="Amount" /></fo:block>
          <fo:block>Reference <xsl:value-of select="ReferenceNumber" /></fo:block>
          <xsl:for-each select="Payer/Line"><fo:block><xsl:value-of select="." /></fo:block></xsl:for-each>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
</xsl:stylesheet>
