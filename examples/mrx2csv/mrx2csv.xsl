<?xml version="1.0" encoding="utf-8"?>
<!-- One CSV line per element; each kind of line is written only when the extension's Show method says so. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="urn:transformationExtension">
  <xsl:output method="text" encoding="utf-8" />

  <xsl:template match="/MRX">
    <xsl:apply-templates select="Payment" />
  </xsl:template>

  <xsl:template match="Payment">
    <xsl:if test="ext:ShowExportPayment()">
      <xsl:value-of select="concat('Payment;', @Reference, ';', @Date, ';', @Currency, ';', @Amount, '&#10;')" />
    </xsl:if>
    <xsl:apply-templates select="Location" />
  </xsl:template>

  <xsl:template match="Location">
    <xsl:if test="ext:ShowExportLocation()">
      <xsl:value-of select="concat('Location;', @Id, ';', @Name, '&#10;')" />
    </xsl:if>
    <xsl:apply-templates select="Settlement" />
  </xsl:template>

  <xsl:template match="Settlement">
    <xsl:if test="ext:ShowExportSettlement()">
      <xsl:value-of select="concat('Settlement;', @Id, ';', @Date, ';', @Gross, ';', @Fee, ';', @Net, '&#10;')" />
    </xsl:if>
    <xsl:if test="ext:ShowExportSettlementPerBrand()">
      <xsl:for-each select="SettlementPerBrand">
        <xsl:value-of select="concat('SettlementPerBrand;', ../@Id, ';', @Brand, ';', @Count, ';', @Gross, ';', @Fee, '&#10;')" />
      </xsl:for-each>
    </xsl:if>
    <xsl:apply-templates select="Batch" />
  </xsl:template>

  <xsl:template match="Batch">
    <xsl:if test="ext:ShowExportBatch()">
      <xsl:value-of select="concat('Batch;', @Id, ';', @Terminal, '&#10;')" />
    </xsl:if>
    <xsl:if test="ext:ShowExportTransaction()">
      <xsl:for-each select="Transaction">
        <xsl:value-of select="concat('Transaction;', ../@Id, ';', @Id, ';', @Time, ';', @Brand, ';', @Amount, '&#10;')" />
      </xsl:for-each>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
