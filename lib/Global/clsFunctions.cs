using System;

namespace AutoDCR.SWC.Global
{
    public static class clsFunctions
    {
        public static void ErrorLog(DateTime dt, string sApplication, string sPage, string sMethod, string sMessage)
        {
            try
            {
                DataAccess.Execute("INSERT INTO ErrorLog (LogDate, Application, Page, Method, Message) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    dt, sApplication, sPage, sMethod, sMessage);
            }
            catch
            {
            }
        }
    }
}
