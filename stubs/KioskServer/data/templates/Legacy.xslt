<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/AlvarixOrder">
    <html>
      <head><title>Order <xsl:value-of select="ShopNumber"/>-<xsl:value-of select="OrderNumber"/></title></head>
      <body>
        <h1>Order <xsl:value-of select="ShopNumber"/>-<xsl:value-of select="OrderNumber"/></h1>
        <p><xsl:value-of select="OrderLocalDate"/></p>
        <p><xsl:value-of select="Customer/FirstName"/><xsl:text> </xsl:text><xsl:value-of select="Customer/LastName"/>,
          <xsl:value-of select="Customer/Phone"/>, <xsl:value-of select="Customer/Email"/></p>
        <table border="1">
          <tr><th>Product</th><th>Options</th><th>Quantity</th><th>Value</th></tr>
          <xsl:for-each select="Products/OrderProduct">
            <tr><td><xsl:value-of select="@ProductName"/></td><td><xsl:value-of select="@OptionNames"/></td>
              <td><xsl:value-of select="@Quantity"/></td><td><xsl:value-of select="@Value"/></td></tr>
          </xsl:for-each>
        </table>
        <p>Total: <xsl:value-of select="TotalValue"/><xsl:text> </xsl:text><xsl:value-of select="CurrencySymbol"/></p>
        <p><xsl:value-of select="Comments"/></p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
