-- Tables read by CybeVel.CommonExt and CybeVel.WinFormExt: query and column metadata, strings,
-- controls and their security properties, users and their options, application options,
-- meta values, list values, societies and sites, document templates, entry forms, and one
-- small business master-detail pair (Products / ProductLots) used by the grid and save paths.
-- Plain T-SQL; run in name order before 02_procedures.sql and 03_seed.sql.

-- Strings (captions, tooltips, messages MES-xxxxxx, languages). A language is identified by the
-- StringID of its name (AppManager.LanguageId, @LanguageStringID_FK).
CREATE TABLE [dbo].[MetaStrings] (
	[StringID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[StringCD] nvarchar(50) NOT NULL,
	[StringCategory] nvarchar(20) NULL,
	[DefaultString] nvarchar(max) NULL,
	CONSTRAINT [PK_MetaStrings] PRIMARY KEY ([StringID])
)
GO

-- A string in another language than its DefaultString.
CREATE TABLE [dbo].[MetaStringTranslations] (
	[StringID_FK] uniqueidentifier NOT NULL,
	[LanguageStringID_FK] uniqueidentifier NOT NULL,
	[LocalizedString] nvarchar(max) NULL
)
GO

-- Controls (forms, meta queries, actions) and their security properties. A property with a
-- GroupID_FK applies only to the members of that user group, otherwise to every user.
CREATE TABLE [dbo].[MetaControls] (
	[ControlID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[ControlCD] nvarchar(50) NOT NULL,
	[ControlName] nvarchar(128) NULL,
	[ControlType] nvarchar(20) NULL,
	[ParentControlID_FK] uniqueidentifier NULL,
	[LogicalGroup] nvarchar(256) NULL,
	[ControlDescr_PRM] nvarchar(256) NULL,
	[ControlDescr_ALT] nvarchar(256) NULL,
	CONSTRAINT [PK_MetaControls] PRIMARY KEY ([ControlID])
)
GO

CREATE TABLE [dbo].[MetaControlProperties] (
	[ControlPropID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[ControlID_FK] uniqueidentifier NOT NULL,
	[GroupID_FK] uniqueidentifier NULL,
	[Class] nvarchar(20) NULL,
	[Property] nvarchar(50) NOT NULL,
	[Value] nvarchar(256) NULL,
	[PropertyString] nvarchar(256) NULL,
	[Sequence] int NOT NULL DEFAULT (1),
	CONSTRAINT [PK_MetaControlProperties] PRIMARY KEY ([ControlPropID])
)
GO

-- Query definitions (ssp_MetaQuery and friends). For a stored-procedure query SQLSelect holds
-- the procedure name.
CREATE TABLE [dbo].[MetaQueries] (
	[QueryID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[QueryName] nvarchar(128) NOT NULL,
	[ApplicationName] nvarchar(128) NULL,
	[GUIDField] nvarchar(128) NULL,
	[SQLSelect] nvarchar(max) NULL,
	[SQLFrom] nvarchar(max) NULL,
	[SQLWhere] nvarchar(max) NULL,
	[SQLGroupBy] nvarchar(max) NULL,
	[SQLHaving] nvarchar(max) NULL,
	[SQLOrderBy] nvarchar(max) NULL,
	[UniqueTable] nvarchar(128) NULL,
	[CommandTypeID_FK] uniqueidentifier NULL,
	[ControlID_FK] uniqueidentifier NULL,
	[CommandCategoryID_FK] uniqueidentifier NULL,
	[CommandClassID_FK] uniqueidentifier NULL,
	[CommandGroupID_FK] uniqueidentifier NULL,
	[CommandStatusID_FK] uniqueidentifier NULL,
	[ParentID_FK] uniqueidentifier NULL,
	[CaptionId_FK] uniqueidentifier NULL,
	[TipId_FK] uniqueidentifier NULL,
	[RelationOrder] int NULL,
	[PKColumn_Name] nvarchar(128) NULL,
	[FKColumn_Name] nvarchar(128) NULL,
	[AllowCreate] bit NOT NULL DEFAULT (0),
	[AllowRead] bit NOT NULL DEFAULT (1),
	[AllowUpdate] bit NOT NULL DEFAULT (0),
	[AllowDelete] bit NOT NULL DEFAULT (0),
	CONSTRAINT [PK_MetaQueries] PRIMARY KEY ([QueryID])
)
GO

-- Column and parameter metadata (ssp_PrepareGrid). ColumnGroupID_FK is
-- IdRepository.METALIST_METACOLUMNGROUPE_VALUE or _PARAMETER; pDataTypeID_FK a key of
-- IdRepository.GUIDToSqlDbType. pGroupByOrder -1, pSortByOrder NULL, pBackColor NULL: not grouped, not
-- sorted, no colour.
CREATE TABLE [dbo].[MetaColumns] (
	[ColumnID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[QueryID_FK] uniqueidentifier NOT NULL,
	[ColumnName] nvarchar(128) NOT NULL,
	[ColumnGroupID_FK] uniqueidentifier NOT NULL,
	[ColumnClassID_FK] uniqueidentifier NULL,
	[CaptionId_FK] uniqueidentifier NULL,
	[TipId_FK] uniqueidentifier NULL,
	[pOrder] int NOT NULL DEFAULT (0),
	[pVisible] int NOT NULL DEFAULT (1),
	[pWidth] int NOT NULL DEFAULT (100),
	[pLocked] bit NOT NULL DEFAULT (0),
	[pBackColor] int NULL,
	[pMerge] bit NOT NULL DEFAULT (0),
	[pGroupByOrder] int NOT NULL DEFAULT (-1),
	[pSortByOrder] int NULL,
	[pSortOrderID_FK] uniqueidentifier NULL,
	[pNumberFormatID_FK] uniqueidentifier NULL,
	[pNumberFormat] nvarchar(50) NULL,
	[pDataWidth] int NOT NULL DEFAULT (0),
	[pSummaryInfo] nvarchar(50) NULL,
	[pDefaultValue] nvarchar(256) NULL,
	[pDataTypeID_FK] uniqueidentifier NULL,
	[pButton] bit NOT NULL DEFAULT (0),
	[LOVQueryID_FK] uniqueidentifier NULL,
	[SubQueryID_FK] uniqueidentifier NULL,
	[LOVAllowSharing] bit NOT NULL DEFAULT (0),
	[TRAllowSharing] bit NOT NULL DEFAULT (0),
	CONSTRAINT [PK_MetaColumns] PRIMARY KEY ([ColumnID])
)
GO

-- One user's layout of a query's columns (SSPMetaUserColumn*Customization).
CREATE TABLE [dbo].[MetaUserColumnCustomizations] (
	[UserID_FK] uniqueidentifier NOT NULL,
	[ColumnID_FK] uniqueidentifier NOT NULL,
	[pOrder] int NULL,
	[pVisible] int NULL,
	[pWidth] int NULL,
	[pLocked] bit NULL,
	[pGroupByOrder] int NULL,
	[pSortByOrder] int NULL,
	[pSortOrderID_FK] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[MetaUsers] (
	[UserID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[UserName] nvarchar(128) NOT NULL,
	[UserSerialKey] uniqueidentifier NULL,
	CONSTRAINT [PK_MetaUsers] PRIMARY KEY ([UserID])
)
GO

CREATE TABLE [dbo].[MetaUserGroups] (
	[GroupID] uniqueidentifier NOT NULL,
	[GroupName] nvarchar(128) NOT NULL,
	CONSTRAINT [PK_MetaUserGroups] PRIMARY KEY ([GroupID])
)
GO

CREATE TABLE [dbo].[MetaUserGroupMembers] (
	[UserID_FK] uniqueidentifier NOT NULL,
	[GroupID_FK] uniqueidentifier NOT NULL
)
GO

CREATE TABLE [dbo].[MetaApplications] (
	[ApplicationID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[AppName] nvarchar(128) NOT NULL,
	[SystemRecord] bit NOT NULL DEFAULT (0),
	CONSTRAINT [PK_MetaApplications] PRIMARY KEY ([ApplicationID])
)
GO

-- Option catalogue; AppOptionId values are IdRepository.META_METAAPPLICATIONOPTIONS_*.
CREATE TABLE [dbo].[MetaApplicationOptions] (
	[AppOptionId] uniqueidentifier NOT NULL,
	[ApplicationID_FK] uniqueidentifier NOT NULL,
	[OptionName] nvarchar(128) NOT NULL,
	[OptionDescr] nvarchar(256) NULL,
	[DfltOptionValue] nvarchar(max) NULL,
	[Notes] nvarchar(max) NULL,
	[Overwritable] bit NOT NULL DEFAULT (1),
	[Readonly] bit NOT NULL DEFAULT (0),
	[SystemRecord] bit NOT NULL DEFAULT (0),
	CONSTRAINT [PK_MetaApplicationOptions] PRIMARY KEY ([AppOptionId])
)
GO

-- A user's own value of an option (bsp_MetaUserOptions_Save).
CREATE TABLE [dbo].[MetaUserOptions] (
	[PersonOptionID] uniqueidentifier NOT NULL,
	[UserID_FK] uniqueidentifier NOT NULL,
	[AppOptionId_FK] uniqueidentifier NOT NULL,
	[OptionValue] nvarchar(max) NULL,
	[PrecedenceOrder] int NOT NULL DEFAULT (0),
	[LUpd_UId] nvarchar(128) NULL,
	[LUpd_DT] datetime NULL,
	CONSTRAINT [PK_MetaUserOptions] PRIMARY KEY ([PersonOptionID])
)
GO

-- System values looked up by code (ValueID) or by id (MetaValueID).
CREATE TABLE [dbo].[MetaValue] (
	[MetaValueID] uniqueidentifier NOT NULL,
	[ValueID] nvarchar(50) NOT NULL,
	[Value] nvarchar(max) NULL,
	[ValueDescr_PRM] nvarchar(256) NULL,
	[ValueDescr_ALT] nvarchar(256) NULL,
	[Notes] nvarchar(max) NULL,
	[SystemRecord] bit NOT NULL DEFAULT (1),
	CONSTRAINT [PK_MetaValue] PRIMARY KEY ([MetaValueID])
)
GO

-- Lists of values (units, ...) and their values.
CREATE TABLE [dbo].[Lists] (
	[ListID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[ListCD] nvarchar(50) NOT NULL,
	[ListName] nvarchar(256) NULL,
	CONSTRAINT [PK_Lists] PRIMARY KEY ([ListID])
)
GO

CREATE TABLE [dbo].[ListValues] (
	[ListValueID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[ListID_FK] uniqueidentifier NOT NULL,
	[ValueCd] nvarchar(50) NOT NULL,
	[Value_PRM] nvarchar(256) NULL,
	[Value_ALT] nvarchar(256) NULL,
	[Sequence] int NOT NULL DEFAULT (0),
	CONSTRAINT [PK_ListValues] PRIMARY KEY ([ListValueID])
)
GO

-- List-value (GCCTS) rights of one user.
CREATE TABLE [dbo].[MetaUserListValues] (
	[UserListValueID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[ListValueID_FK] uniqueidentifier NOT NULL,
	[UserID_FK] uniqueidentifier NOT NULL,
	[AllowAll] bit NOT NULL DEFAULT (0),
	[AllowCreate] bit NOT NULL DEFAULT (0),
	[AllowRead] bit NOT NULL DEFAULT (0),
	[AllowUpdate] bit NOT NULL DEFAULT (0),
	[AllowDelete] bit NOT NULL DEFAULT (0),
	CONSTRAINT [PK_MetaUserListValues] PRIMARY KEY ([UserListValueID])
)
GO

CREATE TABLE [dbo].[Societies] (
	[SocietyId] uniqueidentifier NOT NULL DEFAULT (newid()),
	[SocietyCD] nvarchar(50) NOT NULL,
	[SocietyName] nvarchar(256) NULL,
	CONSTRAINT [PK_Societies] PRIMARY KEY ([SocietyId])
)
GO

CREATE TABLE [dbo].[Sites] (
	[SiteID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[SiteCD] nvarchar(50) NOT NULL,
	[Descr_PRM] nvarchar(256) NULL,
	[Descr_ALT] nvarchar(256) NULL,
	[SocietyID_FK] uniqueidentifier NOT NULL,
	CONSTRAINT [PK_Sites] PRIMARY KEY ([SiteID])
)
GO

-- Society rights of one user.
CREATE TABLE [dbo].[MetaUserSociety] (
	[UserSocietyID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[SocietyID_FK] uniqueidentifier NOT NULL,
	[UserID_FK] uniqueidentifier NOT NULL,
	[AllowAll] bit NOT NULL DEFAULT (0),
	[AllowCreate] bit NOT NULL DEFAULT (0),
	[AllowRead] bit NOT NULL DEFAULT (0),
	[AllowUpdate] bit NOT NULL DEFAULT (0),
	[AllowDelete] bit NOT NULL DEFAULT (0),
	CONSTRAINT [PK_MetaUserSociety] PRIMARY KEY ([UserSocietyID])
)
GO

-- Specifications, whose rows the security list editor filters (only their keys are read).
CREATE TABLE [dbo].[Specifications] (
	[SpecID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[SpecCD] nvarchar(50) NULL,
	[Descrip] nvarchar(256) NULL,
	CONSTRAINT [PK_Specifications] PRIMARY KEY ([SpecID])
)
GO

CREATE TABLE [dbo].[SpecificationRevisions] (
	[SpecificationRevId] uniqueidentifier NOT NULL DEFAULT (newid()),
	[SpecificationId_FK] uniqueidentifier NULL,
	[RevisionCD] nvarchar(50) NULL,
	CONSTRAINT [PK_SpecificationRevisions] PRIMARY KEY ([SpecificationRevId])
)
GO

CREATE TABLE [dbo].[SpecificationValues] (
	[SpecValueID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[SpecID_FK] uniqueidentifier NULL,
	[Value] nvarchar(256) NULL,
	CONSTRAINT [PK_SpecificationValues] PRIMARY KEY ([SpecValueID])
)
GO

CREATE TABLE [dbo].[SpecificationAttributes] (
	[SpecAttributeID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[SpecificationRevId_FK] uniqueidentifier NULL,
	[AttributeCD] nvarchar(50) NULL,
	[Value] nvarchar(256) NULL,
	CONSTRAINT [PK_SpecificationAttributes] PRIMARY KEY ([SpecAttributeID])
)
GO

CREATE TABLE [dbo].[SpecTestRevTests] (
	[SpecTestRevTestID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[SpecificationRevId_FK] uniqueidentifier NULL,
	[TestCD] nvarchar(50) NULL,
	CONSTRAINT [PK_SpecTestRevTests] PRIMARY KEY ([SpecTestRevTestID])
)
GO

-- Extended properties of database objects (ssp_GetExtProp_sc_customize).
CREATE TABLE [dbo].[MetaExtendedProperties] (
	[ObjectName] nvarchar(128) NOT NULL,
	[ObjectType] nvarchar(20) NOT NULL,
	[PropertyName] nvarchar(128) NOT NULL,
	[PropertyValue] nvarchar(256) NULL
)
GO

-- Document and report templates (ReadDocFromDocTemplate, ReadReportFromDocTemplate,
-- DocumentBuilder_Save, ReportBuilder_Save).
CREATE TABLE [dbo].[DocumentTemplates] (
	[DocumentTemplateId] uniqueidentifier NOT NULL DEFAULT (newid()),
	[DocumentTemplateCD] nvarchar(50) NULL,
	[Name] nvarchar(256) NULL,
	[Description] nvarchar(max) NULL,
	[Description_ALT] nvarchar(max) NULL,
	[CategoryId_FK] uniqueidentifier NULL,
	[ClassId_FK] uniqueidentifier NULL,
	[TypeId_FK] uniqueidentifier NULL,
	[DataFormatId_FK] uniqueidentifier NULL,
	[QueryID_FK] uniqueidentifier NULL,
	[DocumentData] nvarchar(max) NULL,
	[BinaryData] varbinary(max) NULL,
	[RecordVersion] rowversion NOT NULL,
	[Crtd_UId] nvarchar(128) NULL,
	[Crtd_DT] datetime NULL DEFAULT (getdate()),
	[LUpd_UId] nvarchar(128) NULL,
	[LUpd_DT] datetime NULL DEFAULT (getdate()),
	CONSTRAINT [PK_DocumentTemplates] PRIMARY KEY ([DocumentTemplateId])
)
GO

-- Spreadsheet entry forms (WBookExt, EntryForm_PL).
CREATE TABLE [dbo].[EntryForms] (
	[EntryFormID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[EntryFormCD] nvarchar(50) NULL,
	[EntryFormREFID_FK] uniqueidentifier NULL,
	[EFStatusID_FK] uniqueidentifier NULL,
	[BinaryData] varbinary(max) NULL,
	[RecordVersion] rowversion NOT NULL,
	[Crtd_UId] nvarchar(128) NULL,
	[Crtd_DT] datetime NULL,
	[LUpd_UId] nvarchar(128) NULL,
	[LUpd_DT] datetime NULL,
	CONSTRAINT [PK_EntryForms] PRIMARY KEY ([EntryFormID])
)
GO

-- Business master-detail pair. Products is saved through SqlCommandBuilder (CUD class, row
-- version compare); ProductLots through its CREATE/UPDATE/DELETE procedures.
CREATE TABLE [dbo].[Products] (
	[ProductID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[ProductCD] nvarchar(50) NOT NULL,
	[ProductName] nvarchar(256) NULL,
	[UnitID_FK] uniqueidentifier NULL,
	[UnitPrice] decimal(18,4) NULL,
	[RecordVersion] rowversion NOT NULL,
	[Crtd_UId] nvarchar(128) NULL,
	[Crtd_DT] datetime NULL,
	[LUpd_UId] nvarchar(128) NULL,
	[LUpd_DT] datetime NULL,
	CONSTRAINT [PK_Products] PRIMARY KEY ([ProductID])
)
GO

CREATE TABLE [dbo].[ProductLots] (
	[LotID] uniqueidentifier NOT NULL DEFAULT (newid()),
	[ProductID_FK] uniqueidentifier NOT NULL,
	[LotCD] nvarchar(50) NOT NULL,
	[Qty] decimal(18,4) NULL,
	[RecordVersion] rowversion NOT NULL,
	[Crtd_UId] nvarchar(128) NULL,
	[Crtd_DT] datetime NULL,
	[LUpd_UId] nvarchar(128) NULL,
	[LUpd_DT] datetime NULL,
	CONSTRAINT [PK_ProductLots] PRIMARY KEY ([LotID])
)
GO
