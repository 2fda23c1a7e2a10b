<?xml version="1.0" encoding="utf-8"?>
<!-- CodeGeneratorForm: a serialized DataBaseTable (CodeGen_<table>.xml) to a VB class with one property a column. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:template match="/DataBaseTable">
    <xsl:text>Namespace </xsl:text><xsl:value-of select="ClassNamespace"/><xsl:text>
    Public Class </xsl:text><xsl:value-of select="TableName"/><xsl:text>
</xsl:text>
    <xsl:for-each select="TableColumnsList/DataBaseTableColumn">
      <xsl:sort select="ColumnID" data-type="number"/>
      <xsl:text>        Public Property </xsl:text><xsl:value-of select="ColumnName"/><xsl:text> As </xsl:text><xsl:value-of select="PropertyTypeName"/><xsl:text>
</xsl:text>
    </xsl:for-each>
    <xsl:text>    End Class
End Namespace
</xsl:text>
  </xsl:template>
</xsl:stylesheet>
