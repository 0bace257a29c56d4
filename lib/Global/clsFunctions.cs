using System;
using System.Web.UI.WebControls;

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

        // One item per value of the enum (a value that has two names once): text = its name ('_' shown as a space), value = its number.
        public static void FillEnumtoCbo(ListControl cbo, Type enumType)
        {
            cbo.Items.Clear();
            foreach (object o in Enum.GetValues(enumType))
                if (cbo.Items.FindByValue(Convert.ToInt32(o).ToString()) == null)
                    cbo.Items.Add(new ListItem(Enum.GetName(enumType, o).Replace('_', ' '), Convert.ToInt32(o).ToString()));
        }
    }
}
