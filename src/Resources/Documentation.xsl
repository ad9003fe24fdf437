<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the documentation XML of XMLGenerator into XSL-FO for the PDF. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" encoding="utf-8" indent="no"/>

  <xsl:template match="/Document">
    <fo:root font-family="sans-serif" font-size="10pt">
      <fo:layout-master-set>
        <fo:simple-page-master master-name="page" page-height="29.7cm" page-width="21cm" margin="1.5cm 2cm">
          <fo:region-body margin-top="1.2cm" margin-bottom="1.2cm"/>
          <fo:region-before extent="1cm"/>
          <fo:region-after extent="1cm"/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="page">
        <fo:flow flow-name="xsl-region-body">
          <xsl:apply-templates select="FrontPage"/>
        </fo:flow>
      </fo:page-sequence>
      <fo:page-sequence master-reference="page">
        <fo:static-content flow-name="xsl-region-before">
          <fo:block text-align="center" font-size="9pt" border-bottom="0.5pt solid gray"><xsl:value-of select="Header/HeaderText"/></fo:block>
        </fo:static-content>
        <fo:static-content flow-name="xsl-region-after">
          <fo:block text-align="right" font-size="9pt">
            <xsl:value-of select="normalize-space(Footer/PageNumberLabel)"/><xsl:text> </xsl:text><fo:page-number/>
            <xsl:text> </xsl:text><xsl:value-of select="normalize-space(Footer/PageNumberLaberOf)"/><xsl:text> </xsl:text><fo:page-number-citation ref-id="last-page"/>
          </fo:block>
        </fo:static-content>
        <fo:flow flow-name="xsl-region-body">
          <xsl:apply-templates select="TableOfContents"/>
          <xsl:apply-templates select="Diagrams"/>
          <fo:block id="last-page"/>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>

  <xsl:template match="FrontPage">
    <fo:block text-align="right" space-before="8cm">
      <fo:block font-size="32pt" font-weight="bold" space-after="12pt"><xsl:value-of select="DocTitle"/></fo:block>
      <fo:block font-size="24pt" font-weight="bold" space-after="12pt"><xsl:value-of select="CompanyName"/></fo:block>
      <fo:block font-size="18pt" font-weight="bold"><xsl:value-of select="ProductName"/></fo:block>
    </fo:block>
  </xsl:template>

  <xsl:template match="TableOfContents">
    <fo:block font-size="18pt" font-weight="bold" space-after="12pt"><xsl:value-of select="TableOfContentsLabel"/></fo:block>
    <xsl:for-each select="h1|h2|h3|h4">
      <fo:block text-align-last="justify" start-indent="{(substring(local-name(), 2) - 1) * 12}pt">
        <fo:basic-link internal-destination="{@refid}"><xsl:value-of select="."/></fo:basic-link>
        <fo:leader leader-pattern="dots"/>
        <fo:page-number-citation ref-id="{@refid}"/>
      </fo:block>
    </xsl:for-each>
    <fo:block break-after="page"/>
  </xsl:template>

  <!-- The header and footer go to every page; the image-map data is not printed. -->
  <xsl:template match="Header|Footer|GraphicalProperties|PrireNorLogo"/>

  <!-- A title of falling size, with the icon written before it beside it. -->
  <xsl:template match="Title2|Title3|Title4|Title5">
    <xsl:variable name="level" select="substring(local-name(), 6)"/>
    <fo:block id="{@id}" font-weight="bold" font-size="{22 - 3 * $level}pt" space-before="{14 - 2 * $level}pt" space-after="4pt" keep-with-next="always">
      <xsl:for-each select="preceding-sibling::*[1][self::Image][not(@width)][normalize-space(.)]">
        <fo:external-graphic src="url('{.}')" content-width="12pt" content-height="12pt"/>
        <xsl:text> </xsl:text>
      </xsl:for-each>
      <xsl:value-of select="."/>
    </fo:block>
  </xsl:template>

  <xsl:template match="Image[not(@width)][following-sibling::*[1][self::Title2 or self::Title3 or self::Title4 or self::Title5]]"/>

  <xsl:template match="Image">
    <fo:block space-after="6pt">
      <fo:external-graphic src="url('{.}')"/>
    </fo:block>
  </xsl:template>

  <!-- Diagram and subprocess pictures are scaled to the page width. -->
  <xsl:template match="Image[@width]|SubProcImage">
    <fo:block space-before="6pt" space-after="6pt" text-align="center">
      <fo:external-graphic src="url('{.}')" width="100%" content-width="scale-down-to-fit" content-height="100%" scaling="uniform"/>
    </fo:block>
  </xsl:template>

  <xsl:template match="VersionLabel|AuthorLabel">
    <fo:block><fo:inline font-weight="bold"><xsl:value-of select="."/>: </fo:inline><xsl:value-of select="following-sibling::*[1]"/></fo:block>
  </xsl:template>

  <xsl:template match="Version|Author"/>

  <xsl:template match="Title6">
    <fo:block font-weight="bold" space-before="4pt" keep-with-next="always"><xsl:value-of select="."/></fo:block>
  </xsl:template>

  <xsl:template match="Content">
    <fo:block linefeed-treatment="preserve"><xsl:value-of select="."/></fo:block>
  </xsl:template>

  <xsl:template match="sec1">
    <fo:block>
      <fo:basic-link external-destination="url('{title}')" color="blue" text-decoration="underline"><xsl:value-of select="title"/></fo:basic-link>
    </fo:block>
  </xsl:template>

  <xsl:template match="DescriptionIndent">
    <fo:block start-indent="18pt"><xsl:apply-templates/></fo:block>
  </xsl:template>
</xsl:stylesheet>
