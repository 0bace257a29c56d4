using System;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public static class clsSetupCommon
    {
        // The Code of a product classification node (a process or document), "" when there is none.
        public static string GetProductclassificationCode(int iId)
        {
            return Convert.ToString(DataAccess.Scalar("SELECT Code FROM ProductClassification WHERE Id = @p0", iId));
        }
    }
}
