<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the documentation XML of XMLGenerator into the HTML start page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:template match="/Document">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8"/>
        <title><xsl:value-of select="FrontPage/DocTitle"/></title>
        <style type="text/css">
          body { font-family: sans-serif; margin: 2em; }
          p { white-space: pre-line; margin: 0.2em 0; }
          .front { text-align: right; margin: 4em 0; }
          .toc p { margin: 0.1em 0; }
          .indent { margin-left: 2em; }
          img.icon { vertical-align: middle; margin-right: 0.3em; }
        </style>
      </head>
      <body>
        <xsl:apply-templates/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="FrontPage">
    <div class="front">
      <h1><xsl:value-of select="DocTitle"/></h1>
      <h2><xsl:value-of select="CompanyName"/></h2>
      <h3><xsl:value-of select="ProductName"/></h3>
    </div>
  </xsl:template>

  <xsl:template match="TableOfContents">
    <div class="toc">
      <h2><xsl:value-of select="TableOfContentsLabel"/></h2>
      <xsl:for-each select="h1|h2|h3|h4">
        <p style="margin-left: {(substring(local-name(), 2) - 1) * 1.5}em">
          <a href="#{@refid}"><xsl:value-of select="."/></a>
        </p>
      </xsl:for-each>
    </div>
  </xsl:template>

  <!-- Pages, their headers and footers, and the image-map data have no place in the flow. -->
  <xsl:template match="Header|Footer|GraphicalProperties|PrireNorLogo"/>

  <!-- A title carries its icon and the anchor the image map leads to. -->
  <xsl:template match="Title2|Title3|Title4|Title5">
    <xsl:element name="h{substring(local-name(), 6) - 1}">
      <xsl:attribute name="id"><xsl:value-of select="@id"/></xsl:attribute>
      <xsl:for-each select="preceding-sibling::*[1][self::Image][not(@width)][normalize-space(.)]">
        <img class="icon" src="{.}" alt=""/>
      </xsl:for-each>
      <a name="{.}"><xsl:value-of select="."/></a>
    </xsl:element>
  </xsl:template>

  <xsl:template match="Image[not(@width)][following-sibling::*[1][self::Title2 or self::Title3 or self::Title4 or self::Title5]]"/>

  <xsl:template match="Image">
    <p><img src="{.}" alt=""/></p>
  </xsl:template>

  <xsl:template match="Diagram/Image">
    <xsl:variable name="id" select="../@id"/>
    <p><img src="{.}" usemap="#map-{$id}" alt="{../Title2}"/></p>
    <map name="map-{$id}" id="map-{$id}">
      <xsl:apply-templates mode="area" select="//Process[@diagId=$id][@isEmbeddedSubProcess='0']/GraphicalProperties | //Element[@diagId=$id][not(@subprocId)]/GraphicalProperties | ../PrireNorLogo/GraphicalProperties"/>
    </map>
  </xsl:template>

  <xsl:template match="SubProcImage">
    <xsl:variable name="id" select="../@id"/>
    <p><img src="{.}" usemap="#map-{$id}" alt="{../Title3}"/></p>
    <map name="map-{$id}" id="map-{$id}">
      <xsl:apply-templates mode="area" select="//Element[@subprocId=$id]/GraphicalProperties | ../PrireNorLogo/GraphicalProperties"/>
    </map>
  </xsl:template>

  <xsl:template match="GraphicalProperties" mode="area">
    <area shape="{@shape}" coords="{.}" alt="{substring(@name, 2)}">
      <xsl:attribute name="href">
        <xsl:choose>
          <xsl:when test="@link"><xsl:value-of select="@link"/></xsl:when>
          <xsl:when test="@destinationLink">#<xsl:value-of select="@destinationLink"/></xsl:when>
          <xsl:otherwise><xsl:value-of select="@name"/></xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
    </area>
  </xsl:template>

  <xsl:template match="VersionLabel|AuthorLabel">
    <p><b><xsl:value-of select="."/>: </b><xsl:value-of select="following-sibling::*[1]"/></p>
  </xsl:template>

  <xsl:template match="Version|Author"/>

  <xsl:template match="Title6">
    <h5><xsl:value-of select="."/></h5>
  </xsl:template>

  <xsl:template match="Content">
    <p><xsl:value-of select="."/></p>
  </xsl:template>

  <xsl:template match="sec1">
    <p><a href="{title}"><xsl:value-of select="title"/></a></p>
  </xsl:template>

  <xsl:template match="DescriptionIndent">
    <div class="indent"><xsl:apply-templates/></div>
  </xsl:template>
</xsl:stylesheet>
