-- The plainest data for a first sign-in: one organisation, its administrator (admin / admin) and the menu.

INSERT INTO Organisation (OrgID, OrgName, OrgShortName) VALUES (1, 'Lantatra Municipal Corporation', 'LANTATRA');
INSERT INTO Department (DepartmentID, DepartmentName, DepartmentCode, DepartmentType, OrgID) VALUES (1, 'Administration', 'ADM', 1, 1);
INSERT INTO Designation (DesignationID, DesignationName, DesignationShortName, DeptID, OrgID) VALUES (1, 'System Administrator', 'SA', 1, 1);
INSERT INTO Role (RoleID, RoleName, DeptID, OrgID, DefaultURL) VALUES (4, 'Administrator', 1, 1, 'DashBoard/DashBoard.aspx');

-- Password: the MD5 hex of 'admin'. PasswordHistory keeps the earlier ones.
INSERT INTO Person (PersonID, Initials, Name, LoginNm, Password, PasswordChanged, Email, DepartmentID, DesignID, RoleID, OrgId, ClassID, Status)
VALUES (1, '1', 'System$$Administrator', 'admin', '21232f297a57a5a743894a0e4a801fc3', true, 'admin@telrelor.local', 1, 1, 4, 1, 5, 1);

INSERT INTO Entitlement (Id, ParentId, Name, URL, Type, ImagePath, SortOrder) VALUES
 (1, 0, 'Masters', '', 'M', 'fa fa-sitemap fa-fw', 1),
 (2, 1, 'Department', 'Department/Department.aspx', 'P', '', 1),
 (3, 1, 'Designation', 'Designation/Designation.aspx', 'P', '', 2),
 (4, 1, 'Office Category', 'Master/officeCategory.aspx?PageFrom=0', 'P', '', 3),
 (5, 1, 'Office', 'Master/office.aspx?PageFrom=0', 'P', '', 4),
 (6, 1, 'Employees', 'Master/EmployeeList.aspx', 'P', '', 5),
 (7, 0, 'Roles', '', 'M', 'fa fa-users fa-fw', 2),
 (8, 7, 'Role', 'RoleEntitlement/Role.aspx', 'P', '', 1),
 (9, 7, 'Role Entitlement', 'SetRoleEntitlement/RoleEnt.aspx', 'P', '', 2),
 (10, 0, 'My Account', '', 'M', 'fa fa-user fa-fw', 3),
 (11, 10, 'Change Password', 'SecurePages/ChangePass.aspx', 'P', '', 1);
INSERT INTO RoleMapping (RoleID, DepartmentID, EntitlementID) SELECT 4, 1, Id FROM Entitlement;

SELECT setval(pg_get_serial_sequence('organisation', 'orgid'), (SELECT max(OrgID) FROM Organisation));
SELECT setval(pg_get_serial_sequence('department', 'departmentid'), (SELECT max(DepartmentID) FROM Department));
SELECT setval(pg_get_serial_sequence('designation', 'designationid'), (SELECT max(DesignationID) FROM Designation));
SELECT setval(pg_get_serial_sequence('role', 'roleid'), (SELECT max(RoleID) FROM Role));
SELECT setval(pg_get_serial_sequence('person', 'personid'), (SELECT max(PersonID) FROM Person));
SELECT setval(pg_get_serial_sequence('entitlement', 'id'), (SELECT max(Id) FROM Entitlement));

-- Stand-ins and the pages that need nothing more

-- Departments and designations

-- Offices, locations, categories, posts and wards

-- People

-- Roles and entitlements

-- Workflow templates, steps and rules
INSERT INTO ProductClassification (Id, ParentId, Name, Code, Type, IsDocNumApplied, IsFlowApplied, SortOrder) VALUES
 (8, 0, 'Building Permission', '8', 'pCategory', 0, 1, 1),
 (81, 8, 'Building Proposal', '8.1', 'pCategory', 1, 1, 1),
 (82, 8, 'Completion', '8.2', 'pCategory', 1, 1, 2),
 (811, 81, 'New Building Permission', '8.1.1', 'pDocument', 1, 1, 1),
 (812, 81, 'Revised Building Permission', '8.1.2', 'pDocument', 1, 1, 2),
 (821, 82, 'Occupancy Certificate', '8.2.1', 'pDocument', 1, 1, 1),
 (822, 82, 'Plinth Inspection', '8.2.2', 'pDocument', 1, 0, 2);
SELECT setval(pg_get_serial_sequence('productclassification', 'id'), (SELECT max(Id) FROM ProductClassification));
INSERT INTO Config_OrgEnumConfig (OrgId, EnumName, MemberValue, Description) VALUES
 (1, 'enWorkFlowSteps', 1, 'Create'), (1, 'enWorkFlowSteps', 2, 'Review'), (1, 'enWorkFlowSteps', 3, 'Approve'),
 (1, 'enWorkFlowSteps', 4, 'Return'), (1, 'enWorkFlowSteps', 5, 'Reject'), (1, 'enWorkFlowSteps', 6, 'On Hold'),
 (1, 'enWorkFlowSteps', 7, 'Forward'), (1, 'enWorkFlowStatus', 0, 'Create'), (1, 'enWorkFlowStatus', 1, 'Enabled');

-- Document-number formats and series
-- Document types (companies) of two processes, and a draft format of the first.
INSERT INTO ProductClassification (Id, ParentId, Name, Code, Type, IsDocNumApplied, IsFlowApplied, SortOrder) VALUES
 (8111, 811, 'Permission Letter', '8.1.1.1', 'pDocType', 1, 0, 1),
 (8112, 811, 'Demand Note', '8.1.1.2', 'pDocType', 1, 0, 2),
 (8211, 821, 'Occupancy Letter', '8.2.1.1', 'pDocType', 1, 0, 1);
SELECT setval(pg_get_serial_sequence('productclassification', 'id'), (SELECT max(Id) FROM ProductClassification));
INSERT INTO CnfgDocumentNumber (ID, DocID, DocName, DocumentTypeID, OrgId, Separator, SeedValue, Digits, DocStatus, CalYearFormat, FinYearFormat)
VALUES (1, 811, 'Permission Letter', 8111, 1, '/', 1, 4, 1, 0, 1);
INSERT INTO CnfgDocNumberAttributes (DocNumConfigID, Prefix, AttributeName, Suffix, Separator, Display, SortOrder, NewSeries, AttributeID, AttributeAbbreviation) VALUES
 (1, 'BP-', 'Ward', '', '/', true, 1, true, 'WardNo', 'W'),
 (1, '', 'Zone', '', '', true, 2, false, 'ZoneNo', 'Z');
SELECT setval(pg_get_serial_sequence('cnfgdocumentnumber', 'id'), (SELECT max(ID) FROM CnfgDocumentNumber));

-- Documents, attachments and proposal flow

-- Web service and dashboard
