using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Role
    {
        public List<EL.Role> GetAllRoles(int iOrgID)
        {
            return DataAccess.GetList<EL.Role>("SELECT R.RoleID, R.RoleName FROM Role R WHERE R.OrgID = @p0 ORDER BY R.RoleName", iOrgID);
        }
    }
}
