<?xml version="1.0" encoding="utf-8"?>
<!-- Postings report of the Generic XML export (resource F002): one line per posting with a running balance. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format"
                xmlns:saldo="urn:custSaldo" exclude-result-prefixes="saldo">
  <xsl:param name="title" />
  <xsl:param name="date" />
  <xsl:param name="mandator" />
  <xsl:template match="/">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="page" page-height="297mm" page-width="210mm" margin="15mm">
          <fo:region-body />
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="page">
        <fo:flow flow-name="xsl-region-body">
          <fo:block font-size="14pt"><xsl:value-of select="$title" /></fo:block>
          <fo:block><xsl:value-of select="concat('Client ', $mandator, ', ', $date)" /></fo:block>
          <xsl:for-each select="GENERIC-POSTING-RECORD-EXPORT/POSTING">
            <xsl:variable name="info" select="COMPOUND-POSTING/POSTING-INFO" />
            <fo:block>
              <xsl:value-of select="concat($info/POSTING-DATE/Date, '  ', $info/SAcct-No, ' / ', SINGLE-POSTING/POSTING-INFO/DAcct-No, '  ',
                                           COMPOUND-POSTING/GL-Currency, ' ', $info/Amount-In-GL-Currency, '  ', $info/Posting-Text,
                                           '  balance ', saldo:Add(string($info/Amount-In-GL-Currency)))" />
            </fo:block>
          </xsl:for-each>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
</xsl:stylesheet>
