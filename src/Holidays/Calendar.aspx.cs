/*
 * Declares view-state-backed integer properties and two enums for a calendar page whose Page_Load
 * does nothing. Each property stores its value under its own name followed by the page's ClientID,
 * so values set during one request survive postbacks of this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;

namespace TELRELOR.Admin.Holidays
{
    public partial class Calendar : System.Web.UI.Page
    {
        #region " Properties "

        /// <summary>
        /// The getter requires a prior set: with no stored value the ToString call on null throws,
        /// and a stored value that is not an integer makes Convert.ToInt32 throw. Every property
        /// below follows the same rule.
        /// </summary>
        private int calID
        {
            get
            {
                return Convert.ToInt32(this.ViewState["CalID" + this.ClientID].ToString());
            }
            set
            {
                this.ViewState["CalID" + this.ClientID] = value;
            }
        }

        private int RoleID
        {
            get
            {
                return Convert.ToInt32(this.ViewState["RoleID" + this.ClientID].ToString());
            }
            set
            {
                this.ViewState["RoleID" + this.ClientID] = value;
            }


        }
        private int PageID
        {
            get
            {
                return Convert.ToInt32(this.ViewState["PageID" + this.ClientID].ToString());
            }
            set
            {
                this.ViewState["PageID" + this.ClientID] = value;
            }
        }
        private int ID
        {
            get
            {
                return Convert.ToInt32(this.ViewState["ID" + this.ClientID].ToString());
            }
            set
            {
                this.ViewState["ID" + this.ClientID] = value;
            }

        }
        private int Flag
        {
            get
            {
                return Convert.ToInt32(this.ViewState["Flag" + this.ClientID].ToString());
            }
            set
            {
                this.ViewState["Flag" + this.ClientID] = value;

            }
        }
        private int DateTimeID
        {
            get
            {
                return Convert.ToInt32(this.ViewState["DateTimeID" + this.ClientID].ToString());
            }
            set
            {
                this.ViewState["DateTimeID" + this.ClientID] = value;
            }
        }

        private int CompanyID
        {

            get
            {
                return Convert.ToInt32(this.ViewState["CompanyID" + this.ClientID].ToString());
            }
            set
            {
                this.ViewState["CompanyID" + this.ClientID] = value;
            }
        }

        private int OrgID
        {
            get
            {
                return Convert.ToInt32(this.ViewState["OrgID" + this.ClientID].ToString());
            }
            set
            {
                this.ViewState["OrgID" + this.ClientID] = value;
            }
        }



        /// <summary>
        /// Underlying values start at 0, so January is 0 and December is 11.
        /// </summary>
        public enum Month
        {
            January, February, March, April, May, June, July, August, September, October, November, December

        }

        /// <summary>
        /// Sunday through Saturday are 0 to 6; EveryDay, weekday and weekendday follow as 7, 8 and
        /// 9.
        /// </summary>
        public enum Weekdays
        {
            Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, EveryDay, weekday, weekendday
        }

        #endregion
        /// <summary>
        /// Empty handler: none of the properties above is assigned or read here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
      
    }

}
