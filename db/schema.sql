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
    DefaultURL varchar(500),
    StatusFlag boolean NOT NULL DEFAULT true,
    CreatedOn timestamp DEFAULT now()
);

-- Menu entries: Type M (menu), P (page), SP (sub-page); ParentId 0 = top level.
CREATE TABLE Entitlement (
    Id serial PRIMARY KEY,
    ParentId int NOT NULL DEFAULT 0,
    Name varchar(200) NOT NULL,
    URL varchar(500) NOT NULL DEFAULT '',
    Type varchar(5) NOT NULL,
    ImagePath varchar(200) NOT NULL DEFAULT '',
    SortOrder int NOT NULL DEFAULT 0
);

-- Which entitlements a role of a department has.
CREATE TABLE RoleMapping (
    RoleMappingID serial PRIMARY KEY,
    RoleID int NOT NULL,
    DepartmentID int NOT NULL,
    EntitlementID int NOT NULL,
    IsDefaultView boolean NOT NULL DEFAULT false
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

-- Roles and entitlements

-- Workflow templates, steps and rules

-- Document-number formats and series

-- Documents, attachments and proposal flow

-- Web service and dashboard
