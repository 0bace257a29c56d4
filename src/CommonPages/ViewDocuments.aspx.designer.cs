namespace TELRELOR.Admin.CommonPages {
    
    
    public partial class ViewDocuments {
        
        /// <summary>
        /// Head1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// skin_color control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlLink skin_color;
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ltrDocuments control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltrDocuments;
        
        /// <summary>
        /// ltrDeptDocList1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltrDeptDocList1;
        
        /// <summary>
        /// ltrDeptDocList2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltrDeptDocList2;
        
        /// <summary>
        /// ltrDeptDocList3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltrDeptDocList3;
        
        /// <summary>
        /// ltrModels control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltrModels;
        
        /// <summary>
        /// ltrPopUps control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal ltrPopUps;
        
        /// <summary>
        /// hidAttachment control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hidAttachment;
        
        /// <summary>
        /// hidDocRemarkIDs control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hidDocRemarkIDs;
        
        /// <summary>
        /// lnkAttach control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton lnkAttach;
        
        /// <summary>
        /// lnkSave control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton lnkSave;
    }
}
