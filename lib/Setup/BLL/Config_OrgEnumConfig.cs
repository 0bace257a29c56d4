using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Config_OrgEnumConfig
    {
        // The organisation's captions of the members of the enum type, in member order.
        public List<EL.Config_OrgEnumConfig> GetOrgEnums(int iOrgId, Type enumType)
        {
            return DataAccess.GetList<EL.Config_OrgEnumConfig>("SELECT * FROM Config_OrgEnumConfig WHERE OrgId = @p0 AND EnumName = @p1 ORDER BY MemberValue",
                iOrgId, enumType.Name);
        }
    }
}
