/*
 * Creates or edits an employee record through cascading dropdowns. On first load Page_Load fills
 * departments, titles and roles; when the sPersonID query value is positive it loads that person
 * through fillEmployee and hides login and password entry. Later actions arrive as Telerik AJAX
 * requests whose first '$'-separated token picks a handler: a department change refills
 * designations, offices and roles, a designation or office change refills posts, and SaveAll
 * validates and writes the person. iOrgID, read from session on every request, scopes each lookup,
 * and post choices depend on the current office and designation values.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Security;
using AutoDCR.SWC.Setup.BLL;
using Telerik.Web.UI;

namespace TELRELOR.Admin.Master
{
    public partial class addEmployee : System.Web.UI.Page
    {
        /// <summary>
        /// Set at the top of every Page_Load, before any fill method or AJAX handler reads it.
        /// </summary>
        int iOrgID;
        int iItemNames;
        /// <summary>
        /// Convert.ToInt32 of a missing key returns 0, which puts the page in new-employee mode; a
        /// non-numeric value throws FormatException.
        /// </summary>
        public int iPersonID
        {
            get { return Convert.ToInt32(Request.QueryString["sPersonID"]); }
        }
        public int iVal
        {
            get { return Convert.ToInt32(Request.QueryString["iVal"]); }
        }
        public int syitemNames
        {
            get { return iItemNames; }
            set { iItemNames = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {


            iOrgID = Convert.ToInt32(Session["OrgID"].ToString());
            if (!IsPostBack)
            {
                fillDepartment();

                // Dependent lists start with only a placeholder of value 0 until a department,
                // designation or office is chosen.
                cboParentDesignation.Items.Insert(0, "---Designation---");
                cboParentDesignation.Items[0].Value = "0";

                cboOfficeLocation.Items.Insert(0, "---Office---");
                cboOfficeLocation.Items[0].Value = "0";

                cboPost.Items.Add("---Post---");
                cboPost.Items[0].Value = "0";

                // GetValues and GetNames both order enum members by value, so index i pairs each
                // name with its own number, which becomes the item value that Initials is matched
                // against.
                Array arrInitials = Enum.GetValues(typeof(AutoDCR.SWC.Global.Enums.enPersonInitials));
                String[] arrInitialsName = Enum.GetNames(typeof(AutoDCR.SWC.Global.Enums.enPersonInitials));

                for (int i = 0; i <= arrInitialsName.Length - 1; i++)
                {
                    ListItem lstInitials = new ListItem(arrInitialsName[i], Convert.ToInt32(arrInitials.GetValue(i)).ToString());
                    cboTitle.Items.Add(lstInitials);
                }

                FillRoleList();

                // In edit mode the login name is shown as text and the user ID box and password
                // block are hidden; new mode shows the reverse.
                if (iPersonID > 0)
                {
                    hidPersonID.Value = iPersonID.ToString();
                    fillEmployee();
                    lblLoginNm.Style.Add("display", "");
                    txtUserID.Style.Add("display", "none");
                    divPass.Style.Add("display", "none");
                }
                else
                {
                    lblLoginNm.Style.Add("display", "none");
                    txtUserID.Style.Add("display", "");
                    divPass.Style.Add("display", "");
                }


                string r_number;
                // The random number is made only on first load and kept in view state, so
                // postbacks reuse it; it is passed to the client's clkSave call on the save
                // button.
                Random z = new Random();
                ViewState["rnumb"] = z.Next();
                r_number = Convert.ToString(ViewState["rnumb"]);
                SaveLoginInfo.Attributes.Add("onclick", "clkSave('" + r_number + "')");
            }
            // Re-added on every request, postbacks included, so the key filter stays attached to
            // the user ID box.
            txtUserID.Attributes.Add("onkeypress", "return RestrictChar()");

        }



        protected void TelerikAjaxManager1_ajaxRequest(object sender, AjaxRequestEventArgs e)
        {


            string[] myarray = null;
            string EventArg = e.Argument;
            // Only the token before the first '$' is used, so "SaveAll$x" gives Task "SaveAll"; an
            // unmatched task does nothing.
            myarray = EventArg.Split(new char[] { '$' });
            string Task = myarray[0];
            switch (Task)
            {
                // Offices are filtered by the chosen department, so they must be rebuilt on a
                // department change; designations and roles are reloaded too, which clears any
                // earlier designation choice.
                case "cboParentDepartment":
                    fillDesignation();
                    fillOffices();
                    FillRoleList();
                    break;

                // Posts are filtered by both office and designation, so a change to either
                // rebuilds the post list.
                case "cboParentDesignation":
                case "cboOfficeLocation":
                    fillPosts();
                    break;

                case "Delete":
                    Delete();
                    break;

                case "SaveAll":
                    SaveAll();
                    break;
            }
        }

        /// <summary>
        /// Adds each item and then sets its value by the running index i, which is correct only
        /// because the list was cleared first. The placeholder inserted at 0 afterwards shifts the
        /// real items to index 1 onward.
        /// </summary>
        private void fillDepartment()
        {
            cboParentDepartment.Items.Clear();
            int i = 0;
            List<AutoDCR.SWC.Setup.EL.Department> lstDepartment;
            AutoDCR.SWC.Setup.BLL.Department objDepartmentBL = new AutoDCR.SWC.Setup.BLL.Department();
            lstDepartment = objDepartmentBL.GetDepartments(iOrgID, "", "", "", "", "", "", "", "", "DeptName", true, "");
            foreach (AutoDCR.SWC.Setup.EL.Department objdepartmentEL in lstDepartment)
            {
                cboParentDepartment.Items.Add(Convert.ToString(objdepartmentEL.DepartmentName));
                cboParentDepartment.Items[i].Value = Convert.ToString(objdepartmentEL.DepartmentID);

                i += 1;
            }
            cboParentDepartment.Items.Insert(0, "---Department---");
            cboParentDepartment.Items[0].Value = "0";
        }

        /// <summary>
        /// Same clear, add and placeholder pattern as fillDepartment; the query uses only iOrgID,
        /// not the chosen department.
        /// </summary>
        private void fillDesignation()
        {
            cboParentDesignation.Items.Clear();
            int i = 0;
            List<AutoDCR.SWC.Setup.EL.Designation> lstDesignation;
            AutoDCR.SWC.Setup.BLL.Designation objDesignationBL = new AutoDCR.SWC.Setup.BLL.Designation();
            lstDesignation = objDesignationBL.GetDesignations(iOrgID, "", "", "", "", "", "", "", "", "", "Des.DesignationName", true, 0, -1);
            foreach (AutoDCR.SWC.Setup.EL.Designation objDesignationEL in lstDesignation)
            {
                cboParentDesignation.Items.Add(objDesignationEL.DesignationName);
                cboParentDesignation.Items[i].Value = Convert.ToString(objDesignationEL.DesignationID);

                i += 1;
            }
            cboParentDesignation.Items.Insert(0, "---Designation---");
            cboParentDesignation.Items[0].Value = "0";

        }

        /// <summary>
        /// Roles depend only on the organisation; the placeholder "0" becomes RoleID 0 if it is
        /// left selected at save time.
        /// </summary>
        private void FillRoleList()
        {
            cboConsole.Items.Clear();
            AutoDCR.SWC.Setup.BLL.Role objRoleBAL = new AutoDCR.SWC.Setup.BLL.Role();
            List<AutoDCR.SWC.Setup.EL.Role> lstRole = new List<AutoDCR.SWC.Setup.EL.Role>();
            lstRole = objRoleBAL.GetAllRoles(iOrgID);


            int i = 0;
            foreach (AutoDCR.SWC.Setup.EL.Role objRoleEL in lstRole)
            {
                cboConsole.Items.Add(Convert.ToString(objRoleEL.RoleName));
                cboConsole.Items[i].Value = Convert.ToString(objRoleEL.RoleID);
                i += 1;

            }
            cboConsole.Items.Insert(0, "---Role---");
            cboConsole.Items[0].Value = "0";


        }

        /// <summary>
        /// Fills the form from the stored person. The order of steps matters because each dependent
        /// list is rebuilt from the values chosen above it.
        /// </summary>
        private void fillEmployee()
        {

            AutoDCR.SWC.Setup.BLL.Person objPersonBAL = new AutoDCR.SWC.Setup.BLL.Person();
            AutoDCR.SWC.Setup.EL.Person objPersonEL = new AutoDCR.SWC.Setup.EL.Person();
            objPersonEL = objPersonBAL.GetExpertByID(iPersonID, -1);
            string[] arrName = null;
            string[] arrAddress = null;
            // Names are stored as first$middle$last: "First$$Last" splits into three parts, giving
            // an empty middle name and "Last"; a name without '$' fills the first name only.
            arrName = objPersonEL.Name.Split(new char[] { '$' });
            txtFirstName.Value = arrName[0];

            if (arrName.GetUpperBound(0) > 0)
            {
                txtMiddleName.Value = arrName[1];
                if (arrName.GetUpperBound(0) > 1)
                {
                    txtLastName.Value = arrName[2];
                }
            }

            // An OrgId of -1 on the loaded record disables the save button.
            if (objPersonEL.OrgId == -1)
            {
                SaveLoginInfo.Disabled = true;
            }
            else
            {
                SaveLoginInfo.Disabled = false;
            }

            cboTitle.SelectedValue = objPersonEL.Initials;
            txtSName.Value = objPersonEL.ShortName;
            // The department must be set before fillOffices, which reads it; office and
            // designation must both be set before fillPosts, which reads both.
            cboParentDepartment.Value = Convert.ToString(objPersonEL.DepartmentID);
            fillDesignation();
            cboParentDesignation.Value = Convert.ToString(objPersonEL.DesignationID);
            fillOffices();
            cboOfficeLocation.Value = Convert.ToString(objPersonEL.OfficeID);
            fillPosts();
            cboPost.Value = Convert.ToString(objPersonEL.PostID);
            // Marks the item selected by the post value in green.
            cboPost.Items[cboPost.SelectedIndex].Attributes["style"] = "color:Green";
            cboConsole.Value = Convert.ToString(objPersonEL.RoleID);
            // The address uses the same '$' join as the name: "Line1$Line2" fills both lines, and
            // text without '$' fills the first line only.
            arrAddress = objPersonEL.Address.Split(new char[] { '$' });
            txtAddress1.Value = arrAddress[0];
            if (arrAddress.GetUpperBound(0) > 0)
            {
                txtAddress2.Value = arrAddress[1];
            }

            txtCity.Value = objPersonEL.City;
            txtZip.Value = objPersonEL.Zip.Trim();
            txtMobNo.Value = objPersonEL.Mobile.Trim();
            txtEmail.Value = objPersonEL.Email.Trim();
            txtUserID.Value = objPersonEL.LoginNm;
            lblLoginNm.InnerText = objPersonEL.LoginNm;
        }

        private void fillOffices()
        {
            cboOfficeLocation.Items.Clear();
            int i = 0;
            AutoDCR.SWC.Setup.BLL.VRecordLocation objLocationBL = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
            List<AutoDCR.SWC.Setup.EL.VRecordLocation> lstLocation = new List<AutoDCR.SWC.Setup.EL.VRecordLocation>();
            // The selected department value is parsed here, so the placeholder "0" queries with
            // department 0.
            lstLocation = objLocationBL.GetLocations(iOrgID, "", "", AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.OFFICE, "", "", false, "", "", "R$LOPT.OptLevel,Loc.LocationName", true, "", false, "", Convert.ToInt32(cboParentDepartment.Value), AutoDCR.SWC.Global.Enums.enObjectCategory.NONE);
            foreach (AutoDCR.SWC.Setup.EL.VRecordLocation objLocationEL in lstLocation)
            {
                cboOfficeLocation.Items.Add(objLocationEL.LocationName);
                cboOfficeLocation.Items[i].Value = Convert.ToString(objLocationEL.LocationID);

                i += 1;
            }
            cboOfficeLocation.Items.Insert(0, "---Office---");
            cboOfficeLocation.Items[0].Value = "0";
        }

        /// <summary>
        /// The placeholder is added before the rows, so row j always sits at item index j+1, which
        /// is why the loop writes to i+1.
        /// </summary>
        private void fillPosts()
        {
            cboPost.Items.Clear();
            int i = 0;
            AutoDCR.SWC.Setup.BLL.MstPost objPostBL = new AutoDCR.SWC.Setup.BLL.MstPost();
            DataSet lstPost = null;
            cboPost.Items.Add("---Post---");
            cboPost.Items[0].Value = "0";
            lstPost = objPostBL.GetPosts(iOrgID, (cboOfficeLocation.Value), Convert.ToInt32(cboParentDesignation.Value), string.Empty, 0, -1, -1, false);
            if (lstPost != null)
            {
                if (lstPost.Tables["Tbl1"].Rows.Count > 0)
                {
                    i = 0;
                    for (int j = 0; j < lstPost.Tables["Tbl1"].Rows.Count; j++)
                    {
                        cboPost.Items.Add(Convert.ToString(lstPost.Tables[0].Rows[j]["PostName"]));
                        cboPost.Items[i + 1].Value = Convert.ToString(lstPost.Tables[0].Rows[j]["ID"]);
                        // A post is free, shown in green with its real ID, when its PersonID is
                        // null or belongs to the person being edited. For example, a post held by
                        // person 12 while editing person 9 turns red with value "-1".
                        if (Convert.IsDBNull(lstPost.Tables[0].Rows[j]["PersonID"]) || lstPost.Tables[0].Rows[j]["PersonID"] == null)
                        {
                            cboPost.Items[i + 1].Attributes["style"] = "color:Green";
                        }
                        else if (lstPost.Tables[0].Rows[j]["PersonID"].ToString() == iPersonID.ToString())
                        {
                            cboPost.Items[i + 1].Attributes["style"] = "color:Green";
                        }
                        else
                        {
                            cboPost.Items[i + 1].Attributes["style"] = "color:Red";
                            // The "-1" value is the marker that SaveAll checks to reject an
                            // occupied post.
                            cboPost.Items[i + 1].Value = "-1";
                        }
                        i += 1;
                    }
                }
            }
        }

        private void Delete()
        {
        }

        /// <summary>
        /// Validates the post and the credentials, then updates or creates the person and queues a
        /// client Refresh call. Its second argument is 'true' only after a save that returned no
        /// VErr.
        /// </summary>
        private void SaveAll()
        {
            string CombineAll = null;
            bool boolIsValid = true;
            // An occupied post fails at once and skips the credential checks.
            if (cboPost.Value == "-1")
            {
                CombineAll = "This post is already occupied. You cannot choose this.";
                boolIsValid = false;
            }
            if (boolIsValid)
            {
                bool isValidUser = true;
                AutoDCR.SWC.Global.Security objSecurity = new AutoDCR.SWC.Global.Security();
                // The user ID and both passwords pass through sqlinjection before the UID and PWD
                // checks, and the confirm comparison is also made on these processed values.
                string mUID = objSecurity.sqlinjection(txtUserID.Value);
                bool UIDcheck = objSecurity.UID(mUID);
                string mPWD = objSecurity.sqlinjection(hidPassword.Value);
                bool PWDcheck = objSecurity.PWD(mPWD);
                string mCPWD = objSecurity.sqlinjection(hidCnfPassword.Value);
                bool CPWDcheck = objSecurity.PWD(mCPWD);

                if (!PWDcheck || !UIDcheck || !CPWDcheck)
                {
                    CombineAll = "Invalid User Login and Password! Please Try Again";
                    isValidUser = false;
                }
                else
                    if (mPWD != mCPWD)
                    {
                        CombineAll = "New Password and Confirm Password are not equal";
                        isValidUser = false;
                    }

                if (isValidUser)
                {
                    AutoDCR.SWC.Setup.BLL.Person objPersonBAL = new AutoDCR.SWC.Setup.BLL.Person();
                    // The current record is loaded first. Its PersonID decides the path below, and
                    // fields the form does not set keep their loaded values.
                    AutoDCR.SWC.Setup.EL.Person objPersonEL = objPersonBAL.GetExpertByID(iPersonID, -1);
                    objPersonEL.Initials = cboTitle.SelectedValue;
                    // The name is joined with '$' to match the split in fillEmployee. Trim only
                    // removes outer whitespace, so an empty middle name gives "First$$Last".
                    objPersonEL.Name = (txtFirstName.Value + "$" + txtMiddleName.Value + "$" + txtLastName.Value).Trim();
                    objPersonEL.ShortName = txtSName.Value.Trim();
                    objPersonEL.DepartmentID = Convert.ToInt32(cboParentDepartment.Value);
                    objPersonEL.OfficeID = Convert.ToInt32(cboOfficeLocation.Value);
                    objPersonEL.PostID = Convert.ToInt32(cboPost.Value);
                    objPersonEL.RoleID = Convert.ToInt32(cboConsole.Value);
                    objPersonEL.Address = txtAddress1.Value.Trim() + "$" + txtAddress2.Value.Trim();
                    // A blank city is stored as a single space rather than an empty string.
                    objPersonEL.City = (txtCity.Value.Trim() == "") ? " " : txtCity.Value.Trim();
                    objPersonEL.Zip = txtZip.Value.Trim();
                    objPersonEL.Mobile = txtMobNo.Value.Trim();
                    objPersonEL.Email = txtEmail.Value.Trim();
                    objPersonEL.OrgId = iOrgID;
                    objPersonEL.ClassID = 5;
                    objPersonEL.DesignationID = Convert.ToInt32(cboParentDesignation.Value);
                    objPersonEL.SubClassID = AutoDCR.SWC.Setup.EL.Person.SubClassType.ADMIN;
                    objPersonEL.PersonTypeID = AutoDCR.SWC.Setup.EL.Person.PersonType.EMPLOYEE;

                    // On update the login name is left as loaded, and the modifier's class and ID
                    // come from session values.
                    if (objPersonEL.PersonID > 0)
                    {
                        objPersonEL.Status = (byte)AutoDCR.SWC.Setup.EL.Lookup.PersonStatus.Existing;

                        objPersonEL.ModifiedByClsID = Convert.ToByte(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.USER_CLASS_ID));
                        objPersonEL.ModifiedByID = Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.PERSON_ID));
                        objPersonEL.ModifiedOn = System.DateTime.Now;
                        objPersonBAL.UpdatePerson(objPersonEL);

                        CombineAll = "Employee is Updated.";
                    }
                    else
                    {
                        // Only a new person takes the login name from the text box, along with
                        // creator class, ID and office from session values and the current year as
                        // the registration year.
                        objPersonEL.LoginNm = txtUserID.Value.Trim();

                        objPersonEL.Status = (byte)AutoDCR.SWC.Setup.EL.Lookup.PersonStatus.New;

                        objPersonEL.CreatedByClsID = Convert.ToByte(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.USER_CLASS_ID));
                        objPersonEL.CreatedByID = Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.PERSON_ID));
                        objPersonEL.CreatedOfficeID = Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.OFFICE_ID));
                        objPersonEL.CreatedOn = System.DateTime.Now;
                        objPersonEL.CreationDate = System.DateTime.Now;
                        objPersonEL.RegistrationYear = System.DateTime.Now.Year.ToString();

                        // The stored password is the trimmed value of hidPassword and is set only
                        // when that value is non-empty.
                        if (hidPassword.Value.Trim() != "")
                        {
                            objPersonEL.Password = hidPassword.Value.Trim();
                        }
                        objPersonBAL.CreatePerson(objPersonEL);
                        CombineAll = "Employee is Added.";
                    }
                    // When VErr carries a description, that text replaces the success message and
                    // is sent JavaScript-encoded with 'false'. When VErr is set but its
                    // description is null, no script is queued.
                    if (objPersonEL.VErr != null)
                    {
                        if (objPersonEL.VErr.Description != null)
                        {
                            CombineAll = objPersonEL.VErr.Description;
                            TelerikAjaxManager1.ResponseScripts.Add("Javascripts:Refresh('" + HttpUtility.JavaScriptStringEncode(CombineAll) + "', 'false');");
                        }
                    }
                    else
                        TelerikAjaxManager1.ResponseScripts.Add("Javascripts:Refresh('" + CombineAll + "', 'true');");
                }
                else
                    TelerikAjaxManager1.ResponseScripts.Add("Javascripts:Refresh('" + CombineAll + "', 'false');");
            }    
            else
                    TelerikAjaxManager1.ResponseScripts.Add("Javascripts:Refresh('" + CombineAll + "', 'false');");

        }

        private void SaveExp_ServiceDetails(AutoDCR.SWC.Setup.EL.Person objPersonEL, int iLeafeID)
        {
        }

    }
}
