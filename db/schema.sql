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

-- People
ALTER TABLE Person ADD COLUMN ShortName varchar(100), ADD COLUMN PANNumber varchar(50), ADD COLUMN VerificationCode varchar(50),
    ADD COLUMN CreationDate timestamp, ADD COLUMN RegistrationYear varchar(10);

-- Offices and posts in the smallest form that addEmployee reads; the offices-and-posts section owns these tables.
CREATE TABLE ObjectCategory (
    CategoryID serial PRIMARY KEY,
    CategoryName varchar(200) NOT NULL DEFAULT '',
    OptLevel int NOT NULL DEFAULT 0
);

CREATE TABLE Record$Location (
    LocationID serial PRIMARY KEY,
    LocationName varchar(200) NOT NULL,
    LocationType int,
    GroupType smallint,
    DeptID int,
    OrgID int
);

CREATE TABLE MstPost (
    ID serial PRIMARY KEY,
    PostName varchar(200) NOT NULL,
    PostShortName varchar(50),
    OfficeId int,
    DesignationId int,
    OrgID int
);

-- Roles and entitlements

-- Workflow templates, steps and rules

-- Document-number formats and series

-- Documents, attachments and proposal flow

-- Web service and dashboard
