-- PostgreSQL schema of TELRELOR.Admin. Unquoted names: PostgreSQL keeps them in lower case.

-- Functions that the given SQL (written for SQL Server) calls.
CREATE OR REPLACE FUNCTION isnull(anyelement, anyelement) RETURNS anyelement AS $$ SELECT COALESCE($1, $2) $$ LANGUAGE sql IMMUTABLE;

CREATE TABLE Organisation (
    OrgID serial PRIMARY KEY,
    OrgName varchar(200) NOT NULL,
    OrgShortName varchar(50) NOT NULL
);

CREATE TABLE Department (
    DepartmentID serial PRIMARY KEY,
    ParentID int NOT NULL DEFAULT 0,
    DepartmentName varchar(200) NOT NULL,
    DepartmentCode varchar(50),
    DepartmentType smallint,
    OrgID int,
    Status smallint,
    StatusFlag boolean NOT NULL DEFAULT true,
    CreatedOn timestamp DEFAULT now(),
    CreatedOfficeID int,
    CreatedByClsID smallint,
    CreatedByID int,
    ModifiedOn timestamp,
    ModifiedByID int,
    ModifiedByClsID smallint
);

CREATE TABLE Designation (
    DesignationID serial PRIMARY KEY,
    ParentID int NOT NULL DEFAULT 0,
    DesignationName varchar(200) NOT NULL,
    DesignationShortName varchar(50),
    DeptID int,
    OrgID int,
    CadreID int DEFAULT 0,
    SysCode varchar(50),
    CreatedOn timestamp DEFAULT now(),
    CreatedOfficeId int,
    StatusFlag boolean NOT NULL DEFAULT true
);

CREATE TABLE Role (
    RoleID serial PRIMARY KEY,
    RoleName varchar(200) NOT NULL,
    DeptID int,
    OrgID int,
    Remarks varchar(500),
    DefaultURL varchar(500),
    DefaultURLName varchar(200),
    StatusFlag boolean NOT NULL DEFAULT true,
    CreatedOn timestamp DEFAULT now()
);

-- Menu entries: Type M (menu), P (page), SP (sub-page), PG, F (view), V, O, S; ParentId 0 = top level.
CREATE TABLE Entitlement (
    Id serial PRIMARY KEY,
    ParentId int NOT NULL DEFAULT 0,
    Name varchar(200) NOT NULL,
    URL varchar(500) NOT NULL DEFAULT '',
    Type varchar(5) NOT NULL,
    ImagePath varchar(200) NOT NULL DEFAULT '',
    SortOrder int NOT NULL DEFAULT 0,
    Tooltip varchar(500) NOT NULL DEFAULT '',
    GroupType int NOT NULL DEFAULT 0,
    ExecutionType smallint NOT NULL DEFAULT 1,
    FormControlId varchar(100) NOT NULL DEFAULT '',
    FormControlValue varchar(200) NOT NULL DEFAULT '',
    IsControlSelected smallint NOT NULL DEFAULT 0,
    UniqueId varchar(100) NOT NULL DEFAULT '',
    ClassificationId int NOT NULL DEFAULT 0,
    Code varchar(50) NOT NULL DEFAULT ''
);

-- Which entitlements a role of a department has, as RoleEnt saves them: ExecutionType 1 = given (the left menu shows it),
-- 0 = not given; ParentId = the mapping of the parent entitlement; SequenceNo = the module's place in the role's menu.
CREATE TABLE RoleMapping (
    RoleMappingID serial PRIMARY KEY,
    RoleID int NOT NULL,
    DepartmentID int NOT NULL,
    EntitlementID int NOT NULL,
    ParentId int NOT NULL DEFAULT 0,
    ExecutionType smallint NOT NULL DEFAULT 1,
    IsControlSelected smallint NOT NULL DEFAULT 0,
    SequenceNo int NOT NULL DEFAULT 0
);

CREATE TABLE Person (
    PersonID serial PRIMARY KEY,
    Initials varchar(10) DEFAULT '1',
    Name varchar(300) NOT NULL DEFAULT '',
    LoginNm varchar(100),
    Password varchar(100),
    PasswordChanged boolean NOT NULL DEFAULT false,
    Qualification varchar(200),
    RegistrationNo varchar(100),
    Email varchar(200),
    Mobile varchar(50),
    Phone varchar(50),
    Fax varchar(50),
    Address varchar(500),
    City varchar(100),
    State varchar(100),
    Nationality varchar(100),
    Zip varchar(20),
    DepartmentID int,
    DesignID int,
    OfficeID int,
    PostID int,
    RoleID int,
    OrgId int,
    ClassID smallint,
    SubClassID smallint,
    PersonTypeID smallint,
    Status smallint,
    CreatedOn timestamp DEFAULT now(),
    CreatedByID int,
    CreatedByClsID smallint,
    CreatedOfficeID int,
    ModifiedOn timestamp,
    ModifiedByID int,
    ModifiedByClsID smallint
);

CREATE TABLE PasswordHistory (
    ID serial PRIMARY KEY,
    PersonID int NOT NULL,
    Password varchar(100) NOT NULL,
    ChangedOn timestamp NOT NULL DEFAULT now()
);

CREATE TABLE Audit_Trail (
    slno serial PRIMARY KEY,
    User_id varchar(100),
    IP varchar(50),
    domain_name varchar(100),
    Computer_Name varchar(100),
    acess_date varchar(30),
    login_time varchar(30),
    logout_time varchar(30),
    Action_type varchar(50),
    Module_name varchar(50)
);

CREATE TABLE ErrorLog (
    ID serial PRIMARY KEY,
    LogDate timestamp,
    Application varchar(200),
    Page varchar(200),
    Method varchar(200),
    Message text
);

-- Stand-ins and the pages that need nothing more

-- Departments and designations

-- Offices, locations, categories, posts and wards

-- Categories of offices (SubTypeID 1) and of locations (SubTypeID 2); OrgID -1: common to all organisations.
-- CategoryType: Enums.enObjectCategory; IsMappingAttribute: offices and posts are mapped to locations of this category;
-- OptLevel: the level of a location category (R$LOPT.OptLevel sorts locations by it).
CREATE TABLE ObjectCategory (
    CategoryID serial PRIMARY KEY,
    CategoryName varchar(200) NOT NULL,
    CategoryShortName varchar(50),
    Description varchar(500),
    ParentID int NOT NULL DEFAULT 0,
    DeptID int NOT NULL DEFAULT 0,
    CategoryType int NOT NULL DEFAULT 0,
    ClassID smallint,
    SubClassID smallint,
    TypeID smallint,
    SubTypeID smallint,
    IsMappingAttribute boolean NOT NULL DEFAULT false,
    OptLevel smallint NOT NULL DEFAULT 0,
    OrgID int,
    CreatedOn timestamp DEFAULT now(),
    CreatedOfficeId int,
    StatusFlag boolean NOT NULL DEFAULT true
);

-- Offices (GroupType 1) and locations (GroupType 2); LocationType is the ObjectCategory.
CREATE TABLE Record$Location (
    LocationID serial PRIMARY KEY,
    LocationName varchar(200) NOT NULL,
    OfficeCode varchar(50),
    LocationType smallint,
    ParentLocationID int NOT NULL DEFAULT 0,
    LocationMappingID varchar(200),
    GroupType smallint,
    DeptID int NOT NULL DEFAULT 0,
    OrgID int,
    Status smallint,
    StatusFlag boolean NOT NULL DEFAULT true,
    CreatedOn timestamp DEFAULT now(),
    ModifiedOn timestamp,
    CreatedOfficeId int
);

CREATE TABLE OfficeLocationMapping (
    ID serial PRIMARY KEY,
    OfficeID int NOT NULL,
    LocationTypeID int NOT NULL,
    LocationID int NOT NULL
);

CREATE TABLE Office_SanctionPosts (
    SanctionID serial PRIMARY KEY,
    OfficeId int NOT NULL,
    DesignationId int NOT NULL,
    NoofPosts int NOT NULL DEFAULT 0,
    OrgId int,
    CreatedOn timestamp DEFAULT now(),
    ModifiedOn timestamp
);

CREATE TABLE MstPost (
    ID serial PRIMARY KEY,
    PostName varchar(200),
    PostShortName varchar(50),
    OfficeId int,
    DesignationId int,
    Status smallint,
    OrgID int,
    FormationDate timestamp,
    OrderDate timestamp,
    CreatedOn timestamp DEFAULT now(),
    ModifiedOn timestamp
);

CREATE TABLE MstPostDepartment (
    ID serial PRIMARY KEY,
    PostId int NOT NULL,
    DeptID int NOT NULL
);

CREATE TABLE MstPostArea (
    ID serial PRIMARY KEY,
    PostId int NOT NULL,
    LocationID int NOT NULL
);

-- Locations (wards ...) that a post serves; CategoryTypeID: the location's mapped category (0 from the ward page).
CREATE TABLE Mst_PostOfficeMapping (
    ID serial PRIMARY KEY,
    PostId int NOT NULL,
    DesignId int,
    DeptId int,
    OfficeId int NOT NULL,
    CategoryTypeID int NOT NULL DEFAULT 0
);

-- People
ALTER TABLE Person ADD COLUMN ShortName varchar(100), ADD COLUMN PANNumber varchar(50), ADD COLUMN VerificationCode varchar(50),
    ADD COLUMN CreationDate timestamp, ADD COLUMN RegistrationYear varchar(10);

-- Roles and entitlements

-- Workflow templates, steps and rules
-- The product classification: the unit of work (Id 8, Code '8'), its modules and their processes (documents).
CREATE TABLE ProductClassification (
    Id serial PRIMARY KEY,
    ParentId int NOT NULL DEFAULT 0,
    Name varchar(200) NOT NULL,
    Code varchar(50) NOT NULL,
    Type varchar(20) NOT NULL,
    IsDocNumApplied smallint NOT NULL DEFAULT 0,
    IsFlowApplied smallint NOT NULL DEFAULT 0,
    SortOrder int NOT NULL DEFAULT 0
);

-- Captions of an enum's members per organisation (EnumName = the enum's type name).
CREATE TABLE Config_OrgEnumConfig (
    Id serial PRIMARY KEY,
    OrgId int NOT NULL,
    EnumName varchar(100) NOT NULL,
    MemberValue int NOT NULL,
    Description varchar(200) NOT NULL
);

-- A workflow: one per module and process.
CREATE TABLE BPM_FlowDefinition (
    Id serial PRIMARY KEY,
    OrgId int,
    ModuleId int NOT NULL,
    ProcessId int NOT NULL,
    CriteriaId int,
    CreatedOn timestamp DEFAULT now(),
    ModifiedOn timestamp
);

-- The rules of a workflow (TemplateId): conditions ("PlotArea > 500 And ...") and their number of steps.
CREATE TABLE BPM_FlowConditions (
    Id serial PRIMARY KEY,
    TemplateId int NOT NULL,
    Rules text NOT NULL DEFAULT '',
    RuleText text NOT NULL DEFAULT '',
    NoOfSteps int NOT NULL DEFAULT 0,
    Status int NOT NULL DEFAULT 0,
    IsActive smallint NOT NULL DEFAULT 1
);

CREATE TABLE BPM_FlowConditionQualifiers (
    Id serial PRIMARY KEY,
    RuleId int NOT NULL,
    AttributeValue varchar(500) NOT NULL
);

-- The steps of a rule: who acts at each step and what they may do.
CREATE TABLE BPM_TemplateFlowSteps (
    Id serial PRIMARY KEY,
    RuleId int NOT NULL,
    StepNo int NOT NULL,
    DesignationId int NOT NULL,
    CanCreate smallint NOT NULL DEFAULT 0,
    CanSendReview smallint NOT NULL DEFAULT 0,
    CanApprove smallint NOT NULL DEFAULT 0,
    CanReturn smallint NOT NULL DEFAULT 0,
    CanReject smallint NOT NULL DEFAULT 0,
    CanKeepOnHold smallint NOT NULL DEFAULT 0,
    CanForward smallint NOT NULL DEFAULT 0
);

-- Which rule a transaction of a unit of work, module and process follows (written by the transactions).
CREATE TABLE BPM_FlowMapping (
    Id serial PRIMARY KEY,
    RuleId int NOT NULL,
    UnitOfWorkId int NOT NULL,
    ModuleId int NOT NULL,
    ProcessId int NOT NULL,
    DocumentId int
);

-- Document-number formats and series
-- A document-number format of a document (a process, DocID) and document type (its child node) in an organisation.
-- DocStatus: Enums.enDocStatus; 0 marks a header copy (kept when a format is published or copied).
CREATE TABLE CnfgDocumentNumber (
    ID serial PRIMARY KEY,
    DocID int NOT NULL,
    DocName varchar(200),
    DocumentTypeID int NOT NULL DEFAULT 0,
    OrgId int NOT NULL DEFAULT 0,
    Separator varchar(1),
    SeedValue int NOT NULL DEFAULT 0,
    Digits int NOT NULL DEFAULT 0,
    DocStatus int NOT NULL DEFAULT 0,
    CalYearFormat int NOT NULL DEFAULT 0,
    FinYearFormat int NOT NULL DEFAULT 0
);

-- The parts of a format, in SortOrder: Prefix + attribute (AttributeID: a field of DocumentConfigList.xml) + Suffix.
CREATE TABLE CnfgDocNumberAttributes (
    ID serial PRIMARY KEY,
    DocNumConfigID int NOT NULL,
    Prefix varchar(50),
    AttributeName varchar(200),
    Suffix varchar(50),
    Separator varchar(5),
    Display boolean NOT NULL DEFAULT true,
    SortOrder int NOT NULL DEFAULT 0,
    NewSeries boolean NOT NULL DEFAULT false,
    AttributeID varchar(100),
    AttributeAbbreviation varchar(50)
);

-- The number series of a format and the last number issued in each (written where numbers are issued).
CREATE TABLE CnfgDocumentCount (
    ID serial PRIMARY KEY,
    DocNumConfigID int NOT NULL,
    DocumentString varchar(200) NOT NULL,
    CurrentCount int NOT NULL DEFAULT 0
);

-- Documents, attachments and proposal flow
-- Documents of a proposal: the document master, each proposal's checklist, the document rules, remarks and attachments.
-- DocCategory = NT_DocumentMaster.enDocumentType, DocumentGroupID = .DocumentGroup, IssueDept = .enIssueDept, CaseType = .CaseType;
-- DocumentType 1 = mandatory, 0 = conditional.
CREATE TABLE NT_DocumentMaster (
    DocumentID serial PRIMARY KEY,
    DocumentName varchar(300) NOT NULL,
    DocDescription varchar(500) NOT NULL DEFAULT '',
    DocCategory smallint NOT NULL DEFAULT 0,
    DocumentGroupID smallint NOT NULL DEFAULT 0,
    IssueDept smallint NOT NULL DEFAULT 0,
    CaseType smallint NOT NULL DEFAULT 0,
    DocumentType smallint NOT NULL DEFAULT 1,
    DeptID int NOT NULL DEFAULT 0,
    Type int NOT NULL DEFAULT 0,
    SubType int NOT NULL DEFAULT 0,
    SortID int NOT NULL DEFAULT 0,
    Status smallint NOT NULL DEFAULT 1,
    TypeOfForm varchar(50) NOT NULL DEFAULT '',
    FormPath varchar(500) NOT NULL DEFAULT '',
    OtherLang_Name varchar(300) NOT NULL DEFAULT '',
    StatusFlag boolean NOT NULL DEFAULT true
);

CREATE TABLE NT_ProposalDocument (
    ProposalID bigint NOT NULL,
    DocumentID int NOT NULL,
    IsApplied smallint NOT NULL DEFAULT 0,
    IsActivated smallint NOT NULL DEFAULT 0,
    ValidateRemarks varchar(1000) NOT NULL DEFAULT '',
    PRIMARY KEY (ProposalID, DocumentID)
);

CREATE TABLE NT_DocumentProcess (
    ID serial PRIMARY KEY,
    DocumentID int NOT NULL,
    CaseType int,
    DocumentType int,
    PlotUse int,
    PlotAreaMin bigint,
    PlotAreaMax bigint,
    Type smallint,
    SubType smallint
);

-- Lookups: EnumType 2 = case type, 50 = type, 51 = sub type (ProposalMaster.enProposalMaster).
CREATE TABLE Mst_ProposalMaster (
    EnumType int NOT NULL,
    EnumID int NOT NULL,
    Name varchar(200) NOT NULL,
    PRIMARY KEY (EnumType, EnumID)
);

CREATE TABLE BP_Misc (
    ID serial PRIMARY KEY,
    ParentID int NOT NULL DEFAULT 0,
    Description varchar(200) NOT NULL
);

CREATE TABLE B_DocumentRemarks (
    ID serial PRIMARY KEY,
    ProposalID bigint NOT NULL,
    DocumentID int NOT NULL,
    Remarks text,
    RemarkDate timestamp NOT NULL DEFAULT now(),
    RemarkBy int NOT NULL
);

-- Files under the upload folder (Attachment holds the path below it). A proposal's document attachments have RecordType 10.
CREATE TABLE Record_Attachments (
    AttachID serial PRIMARY KEY,
    ProposalId bigint NOT NULL DEFAULT -1,
    ReferenceId int NOT NULL DEFAULT -1,
    RecordType smallint NOT NULL DEFAULT -1,
    RecordSubType smallint NOT NULL DEFAULT -1,
    FlowId int NOT NULL DEFAULT -1,
    DocumentID int NOT NULL DEFAULT -1,
    DocType int NOT NULL DEFAULT -1,
    AttachedFileName varchar(300) NOT NULL,
    Attachment varchar(500) NOT NULL,
    AttachmentSize varchar(50),
    Extension varchar(100),
    VirtualPath varchar(500),
    Remarks varchar(1000) NOT NULL DEFAULT '',
    AttachedBy varchar(50),
    AttachedOn timestamp NOT NULL DEFAULT now()
);

-- Messages (a proposal's file) and their flow: each step (Message_Flow) goes to its targets (Message_Flow_Target);
-- FlowGroup numbers the submissions 1, 2 ...; a date in 1900 means "none yet".
CREATE TABLE Message (
    MsgId serial PRIMARY KEY,
    ThreadId int,
    Subject varchar(300) NOT NULL DEFAULT '',
    MsgClsId smallint,
    MsgSubClsId smallint,
    MsgTypId int NOT NULL DEFAULT 0,
    MsgSubTypId int NOT NULL DEFAULT 0,
    MsgSrcId int,
    MsgSrcClsId smallint,
    State smallint,
    Resolved smallint,
    StartDate timestamp,
    MsgCreateDt timestamp DEFAULT now(),
    LastModified timestamp
);

CREATE TABLE Message_Flow (
    FlowId serial PRIMARY KEY,
    MsgId int NOT NULL,
    FlowGroup int NOT NULL DEFAULT 1,
    FlowStatus smallint NOT NULL,
    ActionType smallint NOT NULL DEFAULT 0,
    SourceId int,
    MsgFlowSrcPostId int NOT NULL DEFAULT 0,
    InwardDate timestamp NOT NULL,
    OutwardDate timestamp NOT NULL DEFAULT '1900-01-01',
    Remarks varchar(2000) NOT NULL DEFAULT ''
);

CREATE TABLE Message_Flow_Target (
    ID serial PRIMARY KEY,
    MsgId int NOT NULL,
    FlowId int NOT NULL,
    TargetId int NOT NULL,
    TargetPostID int,
    ResponderActive smallint,
    SentDate timestamp
);

-- A document sent with a message; its files are Record_Attachments with ReferenceId = DocId.
CREATE TABLE Message$Document (
    DocId serial PRIMARY KEY,
    MsgId int NOT NULL,
    DocName varchar(300) NOT NULL DEFAULT '',
    Remarks varchar(1000) NOT NULL DEFAULT ''
);


-- Web service and dashboard
-- The SQL Server functions that the given dashboard SQL calls, as plain PostgreSQL functions.
CREATE SCHEMA dbo;
CREATE FUNCTION dbo.getMonthName(int) RETURNS varchar AS $$ SELECT trim(to_char(make_date(2000, $1, 1), 'Month')) $$ LANGUAGE sql IMMUTABLE;
-- The person who holds a file now: the target of its latest open flow step.
CREATE FUNCTION dbo.getCurrentHolderID(int) RETURNS int AS $$
    SELECT TargetId FROM Message_Flow_Target WHERE MsgId = $1 AND ResponderActive IN (1, 2) ORDER BY FlowId DESC LIMIT 1 $$ LANGUAGE sql STABLE;
CREATE FUNCTION year(timestamp) RETURNS int AS $$ SELECT extract(year FROM $1)::int $$ LANGUAGE sql IMMUTABLE;
CREATE FUNCTION month(timestamp) RETURNS int AS $$ SELECT extract(month FROM $1)::int $$ LANGUAGE sql IMMUTABLE;

CREATE TABLE OrgPerson__Info (
    Id int NOT NULL,
    ClsId smallint NOT NULL,
    Name varchar(300) NOT NULL DEFAULT ''
);

-- A building-plan proposal and the file (message, DocId = MsgId) that carries it.
CREATE TABLE B_ProjectDetails (
    ProposalId serial PRIMARY KEY,
    DocId int NOT NULL,
    FileNo varchar(50) NOT NULL DEFAULT '',
    TempNo varchar(50) NOT NULL DEFAULT '',
    Category int,
    CaseType int,
    OwnerName varchar(300),
    RevisionNo int DEFAULT 0,
    OwnerAddress varchar(500),
    OwnerPincode varchar(20),
    ProjectType int,
    ProposalDate timestamp,
    NoofSubmission int DEFAULT 1,
    ApprovedOn timestamp,
    CaseTrack int,
    DependentName varchar(300),
    SpecialProjectType int,
    ApprovedByID int,
    DeveloperID int,
    Address1 varchar(300),
    Address2 varchar(300),
    City varchar(100),
    LandlineNumber varchar(50),
    LocationID int,
    ApplicationType int,
    ApplicantId int,
    CreatedOfficeId int
);

CREATE TABLE BP_Proposal_Status (
    ProposalID int PRIMARY KEY,
    DwgSubStatus int,
    DocReceiveDate timestamp,
    OtherSubStatus int,
    RejectionType int
);

-- The proposals as the other organisations' template keeps them (AreaCode: a location).
CREATE TABLE BPPMC_TemplateProposals (
    ProposalID int PRIMARY KEY,
    AreaCode int,
    DocID int,
    ProposalStatus int,
    CaseType int
);

-- Challans (fees) of the proposals, paid (PaymentStatus / ChallanStatus 1), as each organisation's template keeps them.
CREATE TABLE B_ProposalChallans (
    ChallanID serial PRIMARY KEY,
    ChallanDate timestamp,
    TotalAmountByAuthority numeric(18, 2),
    PaymentStatus int
);

CREATE TABLE BPTMC_TemplateChallan (
    ChallanID serial PRIMARY KEY,
    VerificationDate timestamp,
    TotalChallanAmount numeric(18, 2),
    ChallanStatus int,
    AssignID int
);
