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
-- The administrator is an employee.
UPDATE Person SET PersonTypeID = 1, SubClassID = 1 WHERE PersonID = 1;

-- Roles and entitlements

-- Workflow templates, steps and rules

-- Document-number formats and series

-- Documents, attachments and proposal flow

-- Web service and dashboard
