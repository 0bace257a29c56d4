/*
 * Builds the admin shell page for the signed-in user from session values. Page_Load calls
 * Config.Initialize when the session has no "SWCAS" entry. On the first request it then does four
 * things: fills the org hidden fields and logo path, picks what the iframe shows, builds the left
 * menu HTML, and fills the name, designation and department labels from the person record. Users
 * with loggedStatus "OldSuccessfull" and a clsID other than "4" get ChangePass.aspx in the frame.
 * Everyone else gets the configured dashboard URL when it is not blank.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AutoDCR.SWC.Global;

namespace TELRELOR.Admin
{
    public partial class Home : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["SWCAS"] == null)
            {
                AutoDCR.SWC.Global.Config.Initialize();
            }
            if (!IsPostBack)
            {

                if (Config.GetSession(Config.enConfigKeys.ORGID) != null)
                    hidULB.Value = Config.GetSession(Config.enConfigKeys.ORGID);

                hidSName.Value = Config.GetSession(Config.enConfigKeys.ORGSNAME);
                imgOrgHeader.Src = "/BpamsClient/seConfigFiles/images/" + Config.GetSession(Config.enConfigKeys.ORGSNAME) + "logo.png";


                string url = Config.GetSession(Config.enConfigKeys.DASHBOARDURL);
                
                // Both session entries must already be set, because calling ToString on a missing
                // one throws here, before the menu and labels are filled.
                if ((Session["loggedStatus"].ToString() == "OldSuccessfull") && (Session["clsID"].ToString() != "4"))
                {
                    ifrmListing.Attributes.Add("src", "SecurePages/ChangePass.aspx");

                }
                else
                    if (url.Trim() != "")
                    {
                        ifrmListing.Attributes.Add("src", url);
                    }
                if (Session["clsID"].ToString() == "4")
                {
                    idLichangepass.Visible = false;

                }

                AutoDCR.SWC.Setup.BLL.LeftMenuCreate clsLeftMenu = new AutoDCR.SWC.Setup.BLL.LeftMenuCreate();
                MainUL.InnerHtml = clsLeftMenu.CreateLeftMenu();

                try
                {
                    // A missing PERSONID converts to 0, which fails the PersonID check below. A
                    // non-numeric one throws and is swallowed by the empty catch, leaving the
                    // labels as they were.
                    int iPersonID = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.PERSONID));

                    AutoDCR.SWC.Setup.BLL.Person clsDA = new AutoDCR.SWC.Setup.BLL.Person();

                    AutoDCR.SWC.Setup.EL.Person objDA = new AutoDCR.SWC.Setup.EL.Person();

                    objDA = clsDA.GetExpertByID(iPersonID, -1);

                    if (objDA.PersonID > 0)
                    {
                        // The name stores its parts separated by '$': Initials "2" and Name "A$B"
                        // give "Mrs. A B".
                        lblName.Text = getInitials(objDA.Initials) + " " + objDA.Name.Replace('$', ' ');

                        lblDesign.Text = objDA.DesignationName;

                        lblDept.Text = objDA.DepartmentName;
                    }

                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Blank input gives an empty title, and a number outside the four enum values falls back
        /// to "Mr.". Non-numeric text throws, which Page_Load's catch absorbs.
        /// </summary>
        private string getInitials(string InitialS)
        {
            if (InitialS.Trim() != "")
            {
                switch (Convert.ToInt32(InitialS))
                {
                    case (int)AutoDCR.SWC.Global.Enums.enPersonInitials.INIT_MR: return "Mr.";
                    case (int)AutoDCR.SWC.Global.Enums.enPersonInitials.INIT_MRS: return "Mrs.";
                    case (int)AutoDCR.SWC.Global.Enums.enPersonInitials.INIT_MS: return "Ms.";
                    case (int)AutoDCR.SWC.Global.Enums.enPersonInitials.INIT_MISS: return "Miss";
                    default: return "Mr.";
                }
            }
            return "";
        }
    }
}
