<?xml version="1.0" encoding="utf-8"?>
<!-- CodeGeneratorForm: a serialized DataBaseTable (CodeGen_<table>.xml) to a VB process-layer class over the table's meta query. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:template match="/DataBaseTable">
    <xsl:text>Imports SystemBOXSDK.PL

Namespace </xsl:text><xsl:value-of select="ClassNamespace"/><xsl:text>
    Public Class </xsl:text><xsl:value-of select="TableName"/><xsl:text>_PL
        Inherits PLBase

        Public Sub New(queryName As String)
            MyBase.New(queryName)
        End Sub
    End Class
End Namespace
</xsl:text>
  </xsl:template>
</xsl:stylesheet>
