<?xml version="1.0" encoding="UTF-8"?>
<!-- HTML view of a UFD 2.0 document (elements matched by local name, with or without the UFD namespace). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="UTF-8" indent="yes"/>
  <xsl:template match="/">
    <xsl:variable name="h" select="/*/*[local-name()='Header']"/>
    <xsl:variable name="s" select="/*/*[local-name()='Summary']"/>
    <html><head><title>Dokument <xsl:value-of select="$h/*[local-name()='Number']"/></title></head>
    <body>
      <h1><xsl:value-of select="/*/*[local-name()='DocumentType']"/> nr <xsl:value-of select="$h/*[local-name()='Number']"/></h1>
      <p>Data: <xsl:value-of select="$h/*[local-name()='Date']"/>, waluta: <xsl:value-of select="$h/*[local-name()='Currency']"/></p>
      <table border="1">
        <tr><th>Sprzedawca</th><th>Nabywca</th></tr>
        <tr><xsl:for-each select="/*/*[local-name()='Parties']/*[local-name()='Seller' or local-name()='Buyer']">
          <td><xsl:value-of select="*[local-name()='Name']"/><br/>NIP: <xsl:value-of select="*[local-name()='TaxID']"/><br/>
            <xsl:value-of select="*[local-name()='StreetAndNumber']"/><xsl:text> </xsl:text><xsl:value-of select="*[local-name()='PostalCode']"/><xsl:text> </xsl:text><xsl:value-of select="*[local-name()='CityName']"/></td>
        </xsl:for-each></tr>
      </table>
      <h2>Pozycje</h2>
      <table border="1">
        <tr><th>Lp.</th><th>Nazwa</th><th>J.m.</th><th>Ilość</th><th>Cena netto</th><th>Netto</th><th>VAT</th><th>Brutto</th></tr>
        <xsl:for-each select="/*/*[local-name()='Lines']/*">
          <tr><td><xsl:value-of select="*[local-name()='LineNumber']"/></td><td><xsl:value-of select="*[local-name()='ItemDescription']"/></td>
            <td><xsl:value-of select="*[local-name()='ItemUnit']"/></td><td><xsl:value-of select="*[local-name()='Quantity']"/></td>
            <td><xsl:value-of select="*[local-name()='UnitNetPrice']"/></td><td><xsl:value-of select="*[local-name()='NetAmount']"/></td>
            <td><xsl:value-of select="*[local-name()='TaxAmount']"/></td><td><xsl:value-of select="*[local-name()='GrossAmount']"/></td></tr>
        </xsl:for-each>
      </table>
      <p>Razem netto: <xsl:value-of select="$s/*[local-name()='TotalNetAmount']"/>, VAT: <xsl:value-of select="$s/*[local-name()='TotalTaxAmount']"/>,
        brutto: <b><xsl:value-of select="$s/*[local-name()='TotalGrossAmount']"/></b></p>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
