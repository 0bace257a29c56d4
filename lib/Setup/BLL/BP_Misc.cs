/*
 * Lists the BP_Misc rows under one ParentID, ordered by ID, selecting only ID, ParentID and
 * Description.
 */
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class BP_Misc
    {
        public List<EL.BP_Misc> GetMyDetailByParentId(int iParentID)
        {
            return DataAccess.GetList<EL.BP_Misc>("SELECT ID, ParentID, Description FROM BP_Misc WHERE ParentID = @p0 ORDER BY ID", iParentID);
        }
    }
}
