-- Views and stored procedures called by CybeVel.CommonExt and CybeVel.WinFormExt.
-- Bodies are plain statements. Parameters the callers may leave unset default to NULL.

-- One query definition in the row shape read by MetaCommand.GetMetaQueryProperties.
CREATE VIEW [dbo].[vMetaQuery] AS
SELECT q.[QueryID], q.[ApplicationName], q.[GUIDField], q.[QueryName], q.[SQLSelect], q.[SQLFrom], q.[SQLWhere],
	q.[SQLGroupBy], q.[SQLHaving], q.[SQLOrderBy], q.[UniqueTable], q.[CommandTypeID_FK], q.[ControlID_FK],
	q.[CommandCategoryID_FK], q.[CommandClassID_FK], q.[CommandGroupID_FK], q.[ParentID_FK], q.[CaptionId_FK],
	q.[TipId_FK], q.[RelationOrder], q.[PKColumn_Name], q.[FKColumn_Name], c.[ControlCD] AS [MetaQuerieCD],
	q.[AllowCreate], q.[AllowRead], q.[AllowUpdate], q.[AllowDelete],
	tip.[DefaultString] AS [pToolTip], cap.[DefaultString] AS [pCaption]
FROM [dbo].[MetaQueries] q
	LEFT OUTER JOIN [dbo].[MetaControls] c ON c.[ControlID] = q.[ControlID_FK]
	LEFT OUTER JOIN [dbo].[MetaStrings] cap ON cap.[StringID] = q.[CaptionId_FK]
	LEFT OUTER JOIN [dbo].[MetaStrings] tip ON tip.[StringID] = q.[TipId_FK]
GO

-- By id, or by name (and application when given).
CREATE PROCEDURE [dbo].[ssp_MetaQuery]
	@QueryID uniqueidentifier = NULL,
	@QueryName nvarchar(128) = NULL,
	@ApplicationName nvarchar(128) = NULL,
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT * FROM [dbo].[vMetaQuery]
	WHERE [QueryID] = @QueryID
		OR (@QueryID IS NULL AND [QueryName] = @QueryName AND (@ApplicationName IS NULL OR [ApplicationName] = @ApplicationName));
END
GO

CREATE PROCEDURE [dbo].[ssp_MetaQueryByControlID]
	@ControlID uniqueidentifier,
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT * FROM [dbo].[vMetaQuery] WHERE [ControlID_FK] = @ControlID;
END
GO

-- @ControlID carries the control code (MetaCommand.GetMetaQueryByCode).
CREATE PROCEDURE [dbo].[ssp_MetaQueryByControlCD]
	@ControlID nvarchar(50),
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT * FROM [dbo].[vMetaQuery] WHERE [MetaQuerieCD] = @ControlID;
END
GO

-- The child of a query that has a given command class (MetaCommand.GetMetaCUDCommand).
CREATE PROCEDURE [dbo].[SSPMetaQuery]
	@ParentID_FK uniqueidentifier,
	@CommandClassID_FK uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	SELECT * FROM [dbo].[vMetaQuery]
	WHERE [ParentID_FK] = @ParentID_FK AND [CommandClassID_FK] = @CommandClassID_FK
	ORDER BY [RelationOrder];
END
GO

-- Every child of a query: detail queries and its CREATE/UPDATE/DELETE/CUD commands.
CREATE PROCEDURE [dbo].[SSPMetaQueryChild]
	@QueryID uniqueidentifier
AS
BEGIN
	SET NOCOUNT ON;
	SELECT [QueryID], [QueryName], [CommandClassID_FK], [RelationOrder]
	FROM [dbo].[MetaQueries]
	WHERE [ParentID_FK] = @QueryID
	ORDER BY [RelationOrder];
END
GO

-- The detail queries shown under a query (SELECT children that have a relation column), with
-- their relation to it.
CREATE PROCEDURE [dbo].[SSPMetaQueryChildDisplay]
	@QueryName nvarchar(128)
AS
BEGIN
	SET NOCOUNT ON;
	SELECT c.[RelationOrder], c.[QueryName], p.[QueryName] AS [ParentQueryName], c.[PKColumn_Name], c.[FKColumn_Name],
		CONCAT(p.[QueryName], N'_', c.[QueryName]) AS [Relation], N'' AS [ParentRelation], 1 AS [MetaqueryLevel],
		ctl.[ControlCD] AS [QuerieCD]
	FROM [dbo].[MetaQueries] c
		INNER JOIN [dbo].[MetaQueries] p ON p.[QueryID] = c.[ParentID_FK]
		LEFT OUTER JOIN [dbo].[MetaControls] ctl ON ctl.[ControlID] = c.[ControlID_FK]
	WHERE p.[QueryName] = @QueryName AND c.[CommandTypeID_FK] = 'BD232AA0-7818-4028-9648-5B29AADABFF2' AND c.[FKColumn_Name] IS NOT NULL
	ORDER BY c.[RelationOrder];
END
GO

-- Column (VALUE group) and parameter (PARAMETER group) metadata of a query, with the user's own
-- layout over the defaults. A NULL group returns both.
CREATE PROCEDURE [dbo].[ssp_PrepareGrid]
	@QueryName nvarchar(128),
	@UserID_FK uniqueidentifier = NULL,
	@LanguageStringID_FK uniqueidentifier = NULL,
	@ColumnGroupID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT c.[ColumnID], c.[QueryID_FK], c.[ColumnName], c.[ColumnGroupID_FK], c.[ColumnClassID_FK],
		CAST(COALESCE(u.[pOrder], c.[pOrder]) AS int) AS [pOrder],
		CAST(COALESCE(u.[pVisible], c.[pVisible]) AS int) AS [pVisible],
		COALESCE(cap.[DefaultString], c.[ColumnName]) AS [pCaption],
		CAST(COALESCE(u.[pWidth], c.[pWidth]) AS int) AS [pWidth],
		CAST(COALESCE(u.[pLocked], c.[pLocked]) AS bit) AS [pLocked],
		c.[pBackColor], c.[pMerge],
		CAST(COALESCE(u.[pGroupByOrder], c.[pGroupByOrder]) AS int) AS [pGroupByOrder],
		CAST(COALESCE(u.[pSortByOrder], c.[pSortByOrder]) AS int) AS [pSortByOrder],
		CAST(COALESCE(u.[pSortOrderID_FK], c.[pSortOrderID_FK]) AS uniqueidentifier) AS [pSortOrderID_FK],
		tip.[DefaultString] AS [pToolTip], c.[pNumberFormatID_FK], c.[pNumberFormat], c.[pDataWidth], c.[pSummaryInfo],
		c.[pDefaultValue], c.[pDataTypeID_FK], c.[pButton], c.[LOVQueryID_FK], c.[SubQueryID_FK],
		c.[LOVAllowSharing], c.[TRAllowSharing]
	FROM [dbo].[MetaColumns] c
		INNER JOIN [dbo].[MetaQueries] q ON q.[QueryID] = c.[QueryID_FK]
		LEFT OUTER JOIN [dbo].[MetaUserColumnCustomizations] u ON u.[ColumnID_FK] = c.[ColumnID] AND u.[UserID_FK] = @UserID_FK
		LEFT OUTER JOIN [dbo].[MetaStrings] cap ON cap.[StringID] = c.[CaptionId_FK]
		LEFT OUTER JOIN [dbo].[MetaStrings] tip ON tip.[StringID] = c.[TipId_FK]
	WHERE q.[QueryName] = @QueryName AND (@ColumnGroupID_FK IS NULL OR c.[ColumnGroupID_FK] = @ColumnGroupID_FK)
	ORDER BY c.[ColumnGroupID_FK], COALESCE(u.[pOrder], c.[pOrder]);
END
GO

CREATE PROCEDURE [dbo].[SSPMetaUserColumnRemoveCustomization]
	@UserID uniqueidentifier,
	@QueryName nvarchar(128)
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM [dbo].[MetaUserColumnCustomizations]
	WHERE [UserID_FK] = @UserID
		AND [ColumnID_FK] IN (SELECT c.[ColumnID] FROM [dbo].[MetaColumns] c INNER JOIN [dbo].[MetaQueries] q ON q.[QueryID] = c.[QueryID_FK] WHERE q.[QueryName] = @QueryName);
END
GO

CREATE PROCEDURE [dbo].[SSPMetaUserColumnSaveCustomization]
	@QueryName nvarchar(128),
	@ColumnName nvarchar(128),
	@UserID uniqueidentifier,
	@pOrder int = NULL,
	@pVisible int = NULL,
	@pWidth int = NULL,
	@pLocked bit = NULL,
	@pGroupByOrder int = NULL,
	@pSortByOrder int = NULL,
	@pSortOrderID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM [dbo].[MetaUserColumnCustomizations]
	WHERE [UserID_FK] = @UserID
		AND [ColumnID_FK] IN (SELECT c.[ColumnID] FROM [dbo].[MetaColumns] c INNER JOIN [dbo].[MetaQueries] q ON q.[QueryID] = c.[QueryID_FK]
			WHERE q.[QueryName] = @QueryName AND c.[ColumnName] = @ColumnName);
	INSERT INTO [dbo].[MetaUserColumnCustomizations] ([UserID_FK], [ColumnID_FK], [pOrder], [pVisible], [pWidth], [pLocked], [pGroupByOrder], [pSortByOrder], [pSortOrderID_FK])
	SELECT @UserID, c.[ColumnID], @pOrder, @pVisible, @pWidth, @pLocked, @pGroupByOrder, @pSortByOrder, @pSortOrderID_FK
	FROM [dbo].[MetaColumns] c INNER JOIN [dbo].[MetaQueries] q ON q.[QueryID] = c.[QueryID_FK]
	WHERE q.[QueryName] = @QueryName AND c.[ColumnName] = @ColumnName AND c.[ColumnGroupID_FK] = '915DE140-B5F1-4A5D-8C6A-F4B2473782B2';
END
GO

-- A user's option value (AppOptionForm): one row per user and option.
CREATE PROCEDURE [dbo].[bsp_MetaUserOptions_Save]
	@PersonOptionID uniqueidentifier,
	@UserID_FK uniqueidentifier,
	@AppOptionId_FK uniqueidentifier,
	@OptionValue nvarchar(max),
	@PrecedenceOrder int = 0,
	@UserName nvarchar(128) = NULL,
	@SPResult int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM [dbo].[MetaUserOptions]
	WHERE [PersonOptionID] = @PersonOptionID OR ([UserID_FK] = @UserID_FK AND [AppOptionId_FK] = @AppOptionId_FK);
	INSERT INTO [dbo].[MetaUserOptions] ([PersonOptionID], [UserID_FK], [AppOptionId_FK], [OptionValue], [PrecedenceOrder], [LUpd_UId], [LUpd_DT])
	VALUES (@PersonOptionID, @UserID_FK, @AppOptionId_FK, @OptionValue, @PrecedenceOrder, @UserName, GETDATE());
	SET @SPResult = 1;
END
GO

-- Returns 1 when the object carries the sc_customize extended property, otherwise 0.
CREATE PROCEDURE [dbo].[ssp_GetExtProp_sc_customize]
	@objName nvarchar(128),
	@objType nvarchar(20) = N'procedure',
	@Result int = 0 OUTPUT
AS
BEGIN
	SET NOCOUNT ON;
	SELECT @Result = COUNT(*) FROM [dbo].[MetaExtendedProperties]
	WHERE [ObjectName] = @objName AND [ObjectType] = @objType AND [PropertyName] = N'sc_customize';
	RETURN @Result;
END
GO

-- Document template (RTF text) insert or update (MetaXtraDocument.SaveMetaDocument).
CREATE PROCEDURE [dbo].[DocumentBuilder_Save]
	@DocumentTemplateId uniqueidentifier,
	@CategoryId_FK uniqueidentifier = NULL,
	@TypeId_FK uniqueidentifier = NULL,
	@ClassId_FK uniqueidentifier = NULL,
	@Name nvarchar(256) = NULL,
	@Description nvarchar(max) = NULL,
	@Description_ALT nvarchar(max) = NULL,
	@DataFormatId_FK uniqueidentifier = NULL,
	@DocumentData nvarchar(max) = NULL,
	@QueryID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	UPDATE [dbo].[DocumentTemplates]
	SET [CategoryId_FK] = @CategoryId_FK, [TypeId_FK] = @TypeId_FK, [ClassId_FK] = @ClassId_FK, [Name] = @Name,
		[Description] = @Description, [Description_ALT] = @Description_ALT, [DataFormatId_FK] = @DataFormatId_FK,
		[DocumentData] = @DocumentData, [QueryID_FK] = @QueryID_FK, [LUpd_DT] = GETDATE()
	WHERE [DocumentTemplateId] = @DocumentTemplateId;
	INSERT INTO [dbo].[DocumentTemplates] ([DocumentTemplateId], [CategoryId_FK], [TypeId_FK], [ClassId_FK], [Name], [Description], [Description_ALT], [DataFormatId_FK], [DocumentData], [QueryID_FK])
	SELECT @DocumentTemplateId, @CategoryId_FK, @TypeId_FK, @ClassId_FK, @Name, @Description, @Description_ALT, @DataFormatId_FK, @DocumentData, @QueryID_FK
	WHERE NOT EXISTS (SELECT 1 FROM [dbo].[DocumentTemplates] WHERE [DocumentTemplateId] = @DocumentTemplateId);
END
GO

-- Report layout insert or update (RptNotification).
CREATE PROCEDURE [dbo].[ReportBuilder_Save]
	@DocumentTemplateId uniqueidentifier,
	@CategoryId_FK uniqueidentifier = NULL,
	@TypeId_FK uniqueidentifier = NULL,
	@ClassId_FK uniqueidentifier = NULL,
	@Name nvarchar(256) = NULL,
	@Description nvarchar(max) = NULL,
	@Description_ALT nvarchar(max) = NULL,
	@DataFormatId_FK uniqueidentifier = NULL,
	@BinaryData varbinary(max) = NULL,
	@QueryID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	UPDATE [dbo].[DocumentTemplates]
	SET [CategoryId_FK] = @CategoryId_FK, [TypeId_FK] = @TypeId_FK, [ClassId_FK] = @ClassId_FK, [Name] = @Name,
		[Description] = @Description, [Description_ALT] = @Description_ALT, [DataFormatId_FK] = @DataFormatId_FK,
		[BinaryData] = @BinaryData, [QueryID_FK] = @QueryID_FK, [LUpd_DT] = GETDATE()
	WHERE [DocumentTemplateId] = @DocumentTemplateId;
	INSERT INTO [dbo].[DocumentTemplates] ([DocumentTemplateId], [CategoryId_FK], [TypeId_FK], [ClassId_FK], [Name], [Description], [Description_ALT], [DataFormatId_FK], [BinaryData], [QueryID_FK])
	SELECT @DocumentTemplateId, @CategoryId_FK, @TypeId_FK, @ClassId_FK, @Name, @Description, @Description_ALT, @DataFormatId_FK, @BinaryData, @QueryID_FK
	WHERE NOT EXISTS (SELECT 1 FROM [dbo].[DocumentTemplates] WHERE [DocumentTemplateId] = @DocumentTemplateId);
END
GO

-- ProductLots CREATE / UPDATE / DELETE commands (MetaDataTable.ApplyChanges through the
-- query's child definitions). Parameter names match the selected columns. Update and delete
-- match the row version and report their row count, so a stale row affects no row.
CREATE PROCEDURE [dbo].[bsp_ProductLots_Create]
	@LotID uniqueidentifier,
	@ProductID_FK uniqueidentifier,
	@LotCD nvarchar(50),
	@Qty decimal(18,4) = NULL,
	@Crtd_UId nvarchar(128) = NULL,
	@Crtd_DT datetime = NULL,
	@LUpd_UId nvarchar(128) = NULL,
	@LUpd_DT datetime = NULL
AS
BEGIN
	INSERT INTO [dbo].[ProductLots] ([LotID], [ProductID_FK], [LotCD], [Qty], [Crtd_UId], [Crtd_DT], [LUpd_UId], [LUpd_DT])
	VALUES (@LotID, @ProductID_FK, @LotCD, @Qty, @Crtd_UId, @Crtd_DT, @LUpd_UId, @LUpd_DT);
END
GO

CREATE PROCEDURE [dbo].[bsp_ProductLots_Update]
	@LotID uniqueidentifier,
	@ProductID_FK uniqueidentifier,
	@LotCD nvarchar(50),
	@Qty decimal(18,4) = NULL,
	@RecordVersion timestamp = NULL,
	@LUpd_UId nvarchar(128) = NULL,
	@LUpd_DT datetime = NULL
AS
BEGIN
	UPDATE [dbo].[ProductLots]
	SET [ProductID_FK] = @ProductID_FK, [LotCD] = @LotCD, [Qty] = @Qty, [LUpd_UId] = @LUpd_UId, [LUpd_DT] = @LUpd_DT
	WHERE [LotID] = @LotID AND [RecordVersion] = @RecordVersion;
END
GO

CREATE PROCEDURE [dbo].[bsp_ProductLots_Delete]
	@LotID uniqueidentifier,
	@RecordVersion timestamp = NULL
AS
BEGIN
	DELETE FROM [dbo].[ProductLots] WHERE [LotID] = @LotID AND [RecordVersion] = @RecordVersion;
END
GO

-- Stock per product, optionally for one unit, from a minimum quantity (ProductStock query).
CREATE PROCEDURE [dbo].[bsp_ProductStock]
	@UnitID_FK uniqueidentifier = NULL,
	@MinQty decimal(18,4) = 0
AS
BEGIN
	SET NOCOUNT ON;
	SELECT p.[ProductCD], p.[ProductName], SUM(l.[Qty]) AS [TotalQty]
	FROM [dbo].[Products] p INNER JOIN [dbo].[ProductLots] l ON l.[ProductID_FK] = p.[ProductID]
	WHERE (@UnitID_FK IS NULL OR p.[UnitID_FK] = @UnitID_FK)
	GROUP BY p.[ProductCD], p.[ProductName]
	HAVING SUM(l.[Qty]) >= @MinQty
	ORDER BY p.[ProductCD];
END
GO

-- Security profile of one user (SecurityProfiler_PL.GenerateAllSecurity). A control property
-- with a GroupID_FK counts only for the members of that group.
CREATE PROCEDURE [dbo].[ssp_SecurityDataSubject]
	@UserID_FK uniqueidentifier,
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT c.[ControlID], c.[ControlCD], c.[ControlName], c.[ControlType], c.[LogicalGroup], c.[ControlDescr_PRM], c.[ControlDescr_ALT],
		p.[Class], p.[Property], p.[Value], p.[PropertyString], p.[Sequence]
	FROM [dbo].[MetaControlProperties] p INNER JOIN [dbo].[MetaControls] c ON c.[ControlID] = p.[ControlID_FK]
	WHERE p.[GroupID_FK] IS NULL OR p.[GroupID_FK] IN (SELECT [GroupID_FK] FROM [dbo].[MetaUserGroupMembers] WHERE [UserID_FK] = @UserID_FK)
	ORDER BY c.[ControlCD], p.[Property];
END
GO

-- The VALUE columns of every query, with the user's own layout (AppManager.MetaColumnAccess).
CREATE PROCEDURE [dbo].[ssp_SecurityUserColumn]
	@UserID_FK uniqueidentifier,
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT q.[QueryName], c.[ColumnID], c.[QueryID_FK], c.[ColumnName], c.[ColumnClassID_FK],
		CAST(COALESCE(u.[pOrder], c.[pOrder]) AS int) AS [pOrder],
		CAST(COALESCE(u.[pVisible], c.[pVisible]) AS int) AS [pVisible],
		COALESCE(cap.[DefaultString], c.[ColumnName]) AS [pCaption],
		CAST(COALESCE(u.[pWidth], c.[pWidth]) AS int) AS [pWidth],
		CAST(COALESCE(u.[pLocked], c.[pLocked]) AS bit) AS [pLocked],
		c.[pBackColor], c.[pMerge],
		CAST(COALESCE(u.[pGroupByOrder], c.[pGroupByOrder]) AS int) AS [pGroupByOrder],
		CAST(COALESCE(u.[pSortByOrder], c.[pSortByOrder]) AS int) AS [pSortByOrder],
		CAST(COALESCE(u.[pSortOrderID_FK], c.[pSortOrderID_FK]) AS uniqueidentifier) AS [pSortOrderID_FK],
		tip.[DefaultString] AS [pToolTip], c.[pNumberFormatID_FK], c.[pNumberFormat], c.[pDataWidth], c.[pSummaryInfo],
		c.[pDefaultValue], c.[pDataTypeID_FK], c.[pButton], c.[LOVQueryID_FK], c.[SubQueryID_FK],
		c.[LOVAllowSharing], c.[TRAllowSharing]
	FROM [dbo].[MetaColumns] c
		INNER JOIN [dbo].[MetaQueries] q ON q.[QueryID] = c.[QueryID_FK]
		LEFT OUTER JOIN [dbo].[MetaUserColumnCustomizations] u ON u.[ColumnID_FK] = c.[ColumnID] AND u.[UserID_FK] = @UserID_FK
		LEFT OUTER JOIN [dbo].[MetaStrings] cap ON cap.[StringID] = c.[CaptionId_FK]
		LEFT OUTER JOIN [dbo].[MetaStrings] tip ON tip.[StringID] = c.[TipId_FK]
	WHERE c.[ColumnGroupID_FK] = '915DE140-B5F1-4A5D-8C6A-F4B2473782B2'
	ORDER BY q.[QueryName], COALESCE(u.[pOrder], c.[pOrder]);
END
GO

CREATE PROCEDURE [dbo].[ssp_SecurityDataField]
	@UserID_FK uniqueidentifier,
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT lv.[ListID_FK], lv.[ListValueID], u.[AllowCreate], u.[AllowRead], u.[AllowUpdate], u.[AllowDelete]
	FROM [dbo].[MetaUserListValues] u INNER JOIN [dbo].[ListValues] lv ON lv.[ListValueID] = u.[ListValueID_FK]
	WHERE u.[UserID_FK] = @UserID_FK;
END
GO

CREATE PROCEDURE [dbo].[ssp_SecuritySociety]
	@UserID_FK uniqueidentifier,
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT [SocietyID_FK], [AllowCreate], [AllowRead], [AllowUpdate], [AllowDelete]
	FROM [dbo].[MetaUserSociety] WHERE [UserID_FK] = @UserID_FK;
END
GO

CREATE PROCEDURE [dbo].[ssp_SecuritySite]
	@UserID_FK uniqueidentifier,
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT s.[SiteID], s.[SocietyID_FK]
	FROM [dbo].[Sites] s INNER JOIN [dbo].[MetaUserSociety] m ON m.[SocietyID_FK] = s.[SocietyID_FK]
	WHERE m.[UserID_FK] = @UserID_FK AND m.[AllowRead] = 1;
END
GO

CREATE PROCEDURE [dbo].[ssp_SecurityGroupList]
	@UserID_FK uniqueidentifier,
	@LanguageStringID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT u.[UserName], m.[GroupID_FK], g.[GroupName]
	FROM [dbo].[MetaUserGroupMembers] m INNER JOIN [dbo].[MetaUsers] u ON u.[UserID] = m.[UserID_FK]
		LEFT OUTER JOIN [dbo].[MetaUserGroups] g ON g.[GroupID] = m.[GroupID_FK]
	WHERE m.[UserID_FK] = @UserID_FK;
END
GO

-- The properties of one control for one user (MetaComponent, AssitantExt tab pages).
CREATE PROCEDURE [dbo].[ssp_MetaUserControlSecurity]
	@ControlName nvarchar(128),
	@UserID_FK uniqueidentifier = NULL
AS
BEGIN
	SET NOCOUNT ON;
	SELECT p.[Property], p.[Value] AS [VALUE]
	FROM [dbo].[MetaControlProperties] p INNER JOIN [dbo].[MetaControls] c ON c.[ControlID] = p.[ControlID_FK]
	WHERE c.[ControlName] = @ControlName
		AND (p.[GroupID_FK] IS NULL OR p.[GroupID_FK] IN (SELECT [GroupID_FK] FROM [dbo].[MetaUserGroupMembers] WHERE [UserID_FK] = @UserID_FK));
END
GO
