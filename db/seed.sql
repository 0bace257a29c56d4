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
-- The departments that Enums.enDepartmentEnum names (DepartmentID = enum value) as parent types.
INSERT INTO Department (DepartmentID, DepartmentName, DepartmentCode, DepartmentType, OrgID) VALUES
 (2, 'Town Planning', 'TP', 1, 1),
 (3, 'Engineering', 'ENG', 1, 1);
SELECT setval(pg_get_serial_sequence('department', 'departmentid'), (SELECT max(DepartmentID) FROM Department));

-- Offices, locations, categories, posts and wards
-- Location categories Zone > Ward (mapping attributes; Ward_Type in Web.config is the Ward category), an office category of
-- Administration; one zone, one ward, one office.
INSERT INTO ObjectCategory (CategoryID, CategoryName, CategoryShortName, ParentID, DeptID, CategoryType, ClassID, SubClassID, TypeID, SubTypeID,
    IsMappingAttribute, OptLevel, OrgID) VALUES
 (1, 'Zone', 'ZN', 0, 0, 1, 6, 9, 8, 2, true, 1, 1),
 (2, 'Ward', 'WD', 1, 0, 2, 6, 9, 8, 2, true, 2, 1),
 (3, 'Head Office', 'HO', 0, 1, 1, 6, 9, 8, 1, false, 0, 1);
INSERT INTO Record$Location (LocationID, LocationName, OfficeCode, LocationType, ParentLocationID, GroupType, DeptID, OrgID, Status) VALUES
 (1, 'Zone A', 'ZA', 1, 0, 2, 0, 1, 1),
 (2, 'Ward 1', 'W1', 2, 1, 2, 0, 1, 1),
 (3, 'Main Office', 'MO', 3, 0, 1, 1, 1, 1);
SELECT setval(pg_get_serial_sequence('objectcategory', 'categoryid'), (SELECT max(CategoryID) FROM ObjectCategory));
SELECT setval(pg_get_serial_sequence('record$location', 'locationid'), (SELECT max(LocationID) FROM Record$Location));

-- People
-- The administrator is an employee.
UPDATE Person SET PersonTypeID = 1, SubClassID = 1 WHERE PersonID = 1;

-- Roles and entitlements
-- A second role of department 1, with no menu yet (RoleEnt gives it one).
INSERT INTO Role (RoleID, RoleName, Remarks, DeptID, OrgID) VALUES (5, 'Clerk', 'Clerk', 1, 1);
SELECT setval(pg_get_serial_sequence('role', 'roleid'), (SELECT max(RoleID) FROM Role));
-- The other pages of the admin menu (ConfigFiles/1/LeftMenuAdmin.xml), given to the administrator's role too.
INSERT INTO Entitlement (Id, ParentId, Name, URL, Type, ImagePath, SortOrder) VALUES
 (12, 1, 'Location Category', 'Master/officeCategory.aspx?PageFrom=1', 'P', '', 6),
 (13, 1, 'Location', 'Master/office.aspx?PageFrom=1', 'P', '', 7),
 (14, 7, 'Entitlement Template', 'RoleEntitlement/AddEntTemplate.aspx', 'P', '', 3),
 (15, 0, 'Workflow', '', 'M', 'fa fa-random fa-fw', 3),
 (16, 15, 'Work Flow', 'WFTemplate/WFLst.aspx', 'P', '', 1),
 (17, 15, 'Document Number', 'DNTemplate/List.aspx', 'P', '', 2),
 (18, 1, 'Posts', 'Master/postOffice.aspx', 'P', '', 8),
 (19, 1, 'Consultants', 'Person/PersonList.aspx', 'P', '', 9),
 (20, 1, 'Consultant Registration', 'Person/consultantRegi.aspx', 'P', '', 10),
 (21, 10, 'My Profile', 'Person/personInfo.aspx', 'P', '', 2),
 (22, 10, 'Edit Profile', 'RALNETEC/Syvalio/PRIRIVIA/Master/Profile.aspx', 'P', '', 3);
UPDATE Entitlement SET SortOrder = 4 WHERE Id = 10;
INSERT INTO RoleMapping (RoleID, DepartmentID, EntitlementID) SELECT 4, 1, Id FROM Entitlement WHERE Id >= 12;
SELECT setval(pg_get_serial_sequence('entitlement', 'id'), (SELECT max(Id) FROM Entitlement));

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
-- Two officers who handle the seeded message, and the architects' designation (Web.config ArchitectID); ids far from the other sections' rows.
INSERT INTO Designation (DesignationID, DesignationName, DesignationShortName, DeptID, OrgID) VALUES
 (1001, 'Junior Engineer', 'JE', 1, 1), (1002, 'Executive Engineer', 'EE', 1, 1), (1003, 'Architect', 'ARCH', 1, 1);
INSERT INTO Person (PersonID, Initials, Name, LoginNm, Password, PasswordChanged, DepartmentID, DesignID, OrgId, ClassID, Status) VALUES
 (1001, '1', 'Asha$$Kulkarni', 'asha.k', '21232f297a57a5a743894a0e4a801fc3', true, 1, 1001, 1, 5, 1),
 (1002, '1', 'Ravi$$Deshmukh', 'ravi.d', '21232f297a57a5a743894a0e4a801fc3', true, 1, 1002, 1, 5, 1);

-- Documents: 1-2 submission documents (1 mandatory, 2 conditional), 3-4 departmental NOCs, 5 a plan-sanction document.
INSERT INTO NT_DocumentMaster (DocumentID, DocumentName, DocDescription, DocCategory, DocumentGroupID, IssueDept, CaseType, DocumentType, DeptID, Type, SubType, SortID) VALUES
 (1, 'Ownership Document', '7/12 extract or property card', 1, 1, 0, 0, 1, 1, 0, 0, 1),
 (2, 'Site Photograph', 'Photograph of the plot', 1, 1, 0, 0, 0, 1, 0, 0, 2),
 (3, 'Fire NOC', 'No objection from the fire department', 3, 2, 0, 1, 1, 1, 1, 0, 1),
 (4, 'Tree Authority NOC', 'No objection from the tree authority', 3, 2, 0, 1, 1, 1, 1, 0, 2),
 (5, 'Building Plan Drawing', 'Drawing of the building plan', 2, 1, 0, 0, 1, 1, 0, 0, 1);
-- Proposal 1: its document checklist (the Fire NOC applied for and issued); proposal 2: the plan-sanction document.
INSERT INTO NT_ProposalDocument (ProposalID, DocumentID, IsApplied, IsActivated, ValidateRemarks) VALUES
 (1, 1, 0, 0, ''), (1, 2, 0, 0, ''), (1, 3, 1, 1, ''), (2, 5, 0, 0, '');
INSERT INTO Mst_ProposalMaster (EnumType, EnumID, Name) VALUES
 (2, 1, 'New Construction'), (2, 2, 'Revised Construction'), (50, 1, 'Residential'), (50, 2, 'Commercial'),
 (51, 1, 'Bungalow'), (51, 2, 'Apartment');
INSERT INTO BP_Misc (ID, ParentID, Description) VALUES (1, 0, 'Plot Use'), (2, 1, 'Residential Use'), (3, 1, 'Commercial Use');
-- The file of proposal 1's ownership document (RecordType 10), under src/Uploads/TempFiles.
INSERT INTO Record_Attachments (ProposalId, RecordType, DocumentID, AttachedFileName, Attachment, AttachmentSize, Extension, AttachedBy) VALUES
 (1, 10, 1, 'Ownership.pdf', 'TempFiles\3f2a9c1e-7b4d-4e8a-9c61-2d5f0b7a1e44$_$Ownership.pdf', '40', 'application/pdf', '1');

-- Message 1 (proposal 1's file): sent to the junior engineer, who forwarded it to the executive engineer (still open).
INSERT INTO Message (MsgId, ThreadId, Subject, MsgClsId, MsgSubClsId, MsgTypId, MsgSubTypId, MsgSrcId, State, StartDate) VALUES
 (1, 1, 'Building_Permission_File_1', 6, 1, 3, 0, 1, 1, '2026-01-05 10:00');
INSERT INTO Message_Flow (FlowId, MsgId, FlowGroup, FlowStatus, SourceId, MsgFlowSrcPostId, InwardDate, OutwardDate, Remarks) VALUES
 (1, 1, 1, 1, 1, 0, '2026-01-05 10:00', '2026-01-06 12:30', 'Documents checked'),
 (2, 1, 1, 2, 1001, 1, '2026-01-06 12:30', '1900-01-01', 'Site visit pending');
INSERT INTO Message_Flow_Target (MsgId, FlowId, TargetId, ResponderActive, SentDate) VALUES
 (1, 1, 1001, 0, '2026-01-05 10:00'), (1, 2, 1002, 1, '2026-01-06 12:30');
-- Its drawing, with one file (ReferenceId = the document).
INSERT INTO Message$Document (DocId, MsgId, DocName, Remarks) VALUES (1, 1, 'Building Plan Drawing', '');
INSERT INTO Record_Attachments (ReferenceId, AttachedFileName, Attachment, AttachmentSize, Extension, AttachedBy, Remarks) VALUES
 (1, 'Drawing.pdf', 'TempFiles\3f2a9c1e-7b4d-4e8a-9c61-2d5f0b7a1e44$_$Drawing.pdf', '40', 'application/pdf', '1', 'Ground floor plan');

SELECT setval(pg_get_serial_sequence('nt_documentmaster', 'documentid'), (SELECT max(DocumentID) FROM NT_DocumentMaster));
SELECT setval(pg_get_serial_sequence('bp_misc', 'id'), (SELECT max(ID) FROM BP_Misc));
-- Challans of 2026: two paid in January, one in March, one unpaid.
INSERT INTO B_ProposalChallans (ChallanDate, TotalAmountByAuthority, PaymentStatus) VALUES
 ('2026-01-06', 1500.50, 1), ('2026-01-20', 499.50, 1), ('2026-03-02', 2500, 1), ('2026-03-09', 999, 0);
SELECT setval(pg_get_serial_sequence('message', 'msgid'), (SELECT max(MsgId) FROM Message));
SELECT setval(pg_get_serial_sequence('message_flow', 'flowid'), (SELECT max(FlowId) FROM Message_Flow));
SELECT setval(pg_get_serial_sequence('message$document', 'docid'), (SELECT max(DocId) FROM Message$Document));


-- Web service and dashboard
-- The designations that the dashboard's designation list offers, and a deputy engineer (an administrator on post 5) who holds file 2.
INSERT INTO Designation (DesignationID, DesignationName, DesignationShortName, DeptID, OrgID) VALUES
 (6, 'Assistant Engineer', 'AE', 1, 1), (7, 'Deputy Engineer', 'DE', 1, 1), (8, 'City Engineer', 'CE', 1, 1);
INSERT INTO Person (PersonID, Initials, Name, LoginNm, Password, PasswordChanged, DepartmentID, DesignID, PostID, RoleID, OrgId, ClassID, Status) VALUES
 (1004, '2', 'Meera$$Patil', 'meera.p', '21232f297a57a5a743894a0e4a801fc3', true, 1, 7, 5, 4, 1, 5, 1);
-- Message 2 (proposal 2's file), in state 2, with the deputy engineer; both open steps are on post 5.
INSERT INTO Message (MsgId, ThreadId, Subject, MsgClsId, MsgSubClsId, MsgTypId, MsgSubTypId, MsgSrcId, State, StartDate) VALUES
 (2, 2, 'Building_Permission_File_2', 6, 1, 3, 0, 1, 2, '2026-02-10 09:00');
INSERT INTO Message_Flow (FlowId, MsgId, FlowGroup, FlowStatus, SourceId, MsgFlowSrcPostId, InwardDate, Remarks) VALUES
 (3, 2, 1, 1, 1, 0, '2026-02-10 09:00', 'Scrutiny');
INSERT INTO Message_Flow_Target (MsgId, FlowId, TargetId, TargetPostID, ResponderActive, SentDate) VALUES (2, 3, 1004, 5, 1, '2026-02-10 09:00');
UPDATE Message_Flow_Target SET TargetPostID = 5 WHERE MsgId = 1 AND FlowId = 2;
INSERT INTO Message$Document (DocId, MsgId, DocName, Remarks) VALUES (2, 2, 'Building Plan Drawing', '');
-- The proposals of files 1 (Zone A, new construction) and 2 (Ward 1, revised construction).
INSERT INTO B_ProjectDetails (ProposalId, DocId, FileNo, TempNo, CaseType, OwnerName, OwnerAddress, ProposalDate, ApplicantId, CreatedOfficeId, LocationID) VALUES
 (1, 1, 'BP/2026/001', 'T/2026/001', 1, 'Sunil Joshi', 'Plot 4, MG Road', '2026-01-05', 1001, 1, 1),
 (2, 2, '', 'T/2026/002', 2, 'Kavita Rao', 'Plot 9, Station Road', '2026-02-10', 1001, 2, 2);
INSERT INTO BP_Proposal_Status (ProposalID, DocReceiveDate) VALUES (1, '2026-01-05 10:00'), (2, '2026-02-10 09:00');
INSERT INTO BPPMC_TemplateProposals (ProposalID, AreaCode, DocID, ProposalStatus, CaseType) VALUES (1, 1, 1, 1, 1), (2, 2, 2, 2, 2);
SELECT setval(pg_get_serial_sequence('message', 'msgid'), (SELECT max(MsgId) FROM Message));
SELECT setval(pg_get_serial_sequence('message_flow', 'flowid'), (SELECT max(FlowId) FROM Message_Flow));
SELECT setval(pg_get_serial_sequence('message$document', 'docid'), (SELECT max(DocId) FROM Message$Document));
SELECT setval(pg_get_serial_sequence('b_projectdetails', 'proposalid'), (SELECT max(ProposalId) FROM B_ProjectDetails));
SELECT setval(pg_get_serial_sequence('designation', 'designationid'), (SELECT max(DesignationID) FROM Designation));
SELECT setval(pg_get_serial_sequence('person', 'personid'), (SELECT max(PersonID) FROM Person));
-- For the web service's grids: a consultant; an executive engineer's post at the main office (two sanctioned), and the
-- deputy engineer's post 5;
-- the building-permission workflow with one rule of two steps.
INSERT INTO Person (PersonID, Initials, Name, LoginNm, Password, PasswordChanged, RegistrationNo, Address, Mobile, DepartmentID, OrgId, ClassID, PersonTypeID, SubClassID, Status) VALUES
 (1005, '3', 'Neha$$Shah', 'neha.s', '21232f297a57a5a743894a0e4a801fc3', true, 'ARCH/2020/17', 'Plot 2, Hill Road', '9800000017', 1, 1, 5, 2, 2, 1);
INSERT INTO MstPost (ID, PostName, PostShortName, OfficeId, DesignationId, Status, OrgID) VALUES (1, 'Executive Engineer 1', 'EE1', 3, 1002, 1, 1),
 (5, 'Deputy Engineer 1', 'DE1', 3, 7, 1, 1);
INSERT INTO MstPostDepartment (PostId, DeptID) VALUES (1, 1);
INSERT INTO Office_SanctionPosts (OfficeId, DesignationId, NoofPosts, OrgId) VALUES (3, 1002, 2, 1);
INSERT INTO BPM_FlowDefinition (Id, OrgId, ModuleId, ProcessId, CriteriaId) VALUES (1, 1, 81, 811, 1);
INSERT INTO BPM_FlowConditions (Id, TemplateId, NoOfSteps) VALUES (1, 1, 2);
INSERT INTO BPM_TemplateFlowSteps (RuleId, StepNo, DesignationId, CanCreate, CanForward, CanApprove) VALUES (1, 1, 1001, 1, 1, 0), (1, 2, 1002, 0, 0, 1);
SELECT setval(pg_get_serial_sequence('person', 'personid'), (SELECT max(PersonID) FROM Person));
SELECT setval(pg_get_serial_sequence('mstpost', 'id'), (SELECT max(ID) FROM MstPost));
SELECT setval(pg_get_serial_sequence('bpm_flowdefinition', 'id'), (SELECT max(Id) FROM BPM_FlowDefinition));
SELECT setval(pg_get_serial_sequence('bpm_flowconditions', 'id'), (SELECT max(Id) FROM BPM_FlowConditions));
