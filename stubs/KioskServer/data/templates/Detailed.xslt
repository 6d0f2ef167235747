<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/AlvarixOrder">
    <html>
      <head><title>Order <xsl:value-of select="ShopNumber"/>-<xsl:value-of select="OrderNumber"/></title></head>
      <body>
        <h1>Order <xsl:value-of select="ShopNumber"/>-<xsl:value-of select="OrderNumber"/></h1>
        <p><xsl:value-of select="OrderLocalDate"/> - <xsl:value-of select="SalesChannel/Name"/>, <xsl:value-of select="SalesChannel/CompanyName"/></p>
        <h2>Customer</h2>
        <p><xsl:value-of select="Customer/FirstName"/><xsl:text> </xsl:text><xsl:value-of select="Customer/LastName"/><br/>
          <xsl:value-of select="Customer/Address"/><br/>
          <xsl:value-of select="Customer/PostCode"/><xsl:text> </xsl:text><xsl:value-of select="Customer/City"/><br/>
          <xsl:value-of select="Customer/Phone"/>, <xsl:value-of select="Customer/Email"/></p>
        <h2>Delivery and payment</h2>
        <p><xsl:value-of select="DeliveryMethod"/>: <xsl:value-of select="DeliveryCost"/><xsl:text> </xsl:text><xsl:value-of select="CurrencySymbol"/><br/>
          <xsl:value-of select="DeliveryParcelPoint/Name"/><xsl:text> </xsl:text><xsl:value-of select="DeliveryParcelPoint/AddressLine1"/><br/>
          <xsl:value-of select="PaymentMethod"/> (<xsl:value-of select="PaymentStatus"/>)</p>
        <h2>Products</h2>
        <table border="1">
          <tr><th>Product</th><th>Options</th><th>Files</th><th>Quantity</th><th>Price</th><th>Value</th></tr>
          <xsl:for-each select="Products/OrderProduct">
            <tr><td><xsl:value-of select="@ProductName"/></td><td><xsl:value-of select="@OptionNames"/></td><td><xsl:value-of select="@FilesCount"/></td>
              <td><xsl:value-of select="@Quantity"/></td><td><xsl:value-of select="@Price"/></td><td><xsl:value-of select="@Value"/></td></tr>
          </xsl:for-each>
        </table>
        <p>Products: <xsl:value-of select="ProductsValue"/><br/>
          <xsl:if test="Coupon">Coupon <xsl:value-of select="Coupon/Code"/>: -<xsl:value-of select="DiscountValue"/><br/></xsl:if>
          VAT <xsl:value-of select="VatRate"/>%: <xsl:value-of select="TotalVatValue"/><br/>
          Total: <xsl:value-of select="TotalValue"/><xsl:text> </xsl:text><xsl:value-of select="CurrencySymbol"/></p>
        <p><xsl:value-of select="Comments"/></p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
