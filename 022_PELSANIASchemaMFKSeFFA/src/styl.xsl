<?xml version="1.0" encoding="UTF-8"?>
<!-- HTML view of a KSeF invoice (FA(1) and FA(2): elements are matched by local name, so one sheet serves both). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="UTF-8" indent="yes"/>
  <xsl:template match="/">
    <xsl:variable name="fa" select="/*/*[local-name()='Fa']"/>
    <xsl:variable name="waluta" select="$fa/*[local-name()='KodWaluty']"/>
    <html><head><title>Faktura <xsl:value-of select="$fa/*[local-name()='P_2']"/></title></head>
    <body>
      <h1>Faktura <xsl:value-of select="$fa/*[local-name()='RodzajFaktury']"/> nr <xsl:value-of select="$fa/*[local-name()='P_2']"/></h1>
      <p>Data wystawienia: <xsl:value-of select="$fa/*[local-name()='P_1']"/>
        <xsl:if test="$fa/*[local-name()='P_1M']">, miejsce: <xsl:value-of select="$fa/*[local-name()='P_1M']"/></xsl:if></p>
      <table border="1">
        <tr><th>Sprzedawca</th><th>Nabywca</th></tr>
        <tr><xsl:for-each select="/*/*[local-name()='Podmiot1' or local-name()='Podmiot2']">
          <td><xsl:for-each select="*[local-name()='DaneIdentyfikacyjne']/*"><xsl:value-of select="local-name()"/>: <xsl:value-of select="."/><br/></xsl:for-each>
            <xsl:for-each select="*[local-name()='Adres']//*[not(*)]"><xsl:value-of select="."/><xsl:text> </xsl:text></xsl:for-each></td>
        </xsl:for-each></tr>
      </table>
      <h2>Pozycje</h2>
      <table border="1">
        <tr><th>Lp.</th><th>Nazwa</th><th>J.m.</th><th>Ilość</th><th>Cena netto</th><th>Wartość netto</th><th>Stawka</th></tr>
        <xsl:for-each select="$fa//*[local-name()='FaWiersz']">
          <tr><td><xsl:value-of select="*[local-name()='NrWierszaFa']"/></td><td><xsl:value-of select="*[local-name()='P_7']"/></td>
            <td><xsl:value-of select="*[local-name()='P_8A']"/></td><td><xsl:value-of select="*[local-name()='P_8B']"/></td>
            <td><xsl:value-of select="*[local-name()='P_9A']"/></td><td><xsl:value-of select="*[local-name()='P_11']"/></td>
            <td><xsl:value-of select="*[local-name()='P_12']"/></td></tr>
        </xsl:for-each>
      </table>
      <h2>Podsumowanie</h2>
      <table border="1">
        <xsl:for-each select="$fa/*[starts-with(local-name(),'P_13_') or starts-with(local-name(),'P_14_')]">
          <tr><td><xsl:value-of select="local-name()"/></td><td><xsl:value-of select="."/></td></tr>
        </xsl:for-each>
        <tr><th>Razem brutto</th><th><xsl:value-of select="$fa/*[local-name()='P_15']"/><xsl:text> </xsl:text><xsl:value-of select="$waluta"/></th></tr>
      </table>
      <xsl:for-each select="/*/*[local-name()='Stopka']//*[local-name()='StopkaFaktury']"><p><xsl:value-of select="."/></p></xsl:for-each>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
