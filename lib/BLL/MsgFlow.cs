using System;
using System.Data;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.BLL
{
    // The flow of a message: its steps (Message_Flow) grouped by submission (FlowGroup), each to its targets.
    public class MsgFlow
    {
        // Message_Flow.ActionType; 0 = an ordinary step.
        public enum ActionType { MarkComplete = 1 }

        private const string FlowSelect = "SELECT MF.FlowId, MF.FlowGroup, MF.FlowStatus, MF.ActionType, MF.MsgFlowSrcPostId, MF.InwardDate, MF.OutwardDate, " +
            "MF.Remarks, replace(coalesce(SP.Name, ''), '$', ' ') AS SourceName, coalesce(SD.DesignationName, '') AS SourceDesignationName, " +
            "replace(coalesce(TP.Name, ''), '$', ' ') AS TargetName, coalesce(TD.DesignationName, '') AS TargetDesignationName " +
            "FROM Message_Flow MF LEFT JOIN Message_Flow_Target MFT ON MFT.FlowId = MF.FlowId " +
            "LEFT JOIN Person SP ON SP.PersonID = MF.SourceId LEFT JOIN Designation SD ON SD.DesignationID = SP.DesignID " +
            "LEFT JOIN Person TP ON TP.PersonID = MFT.TargetId LEFT JOIN Designation TD ON TD.DesignationID = TP.DesignID ";

        // Every step of the message with the remark its target wrote (PersonName, DesignationName).
        public static DataTable GetFlowOfMessage(long lMsgID)
        {
            return DataAccess.GetTable("SELECT MF.MsgFlowSrcPostId, MF.ActionType, MF.Remarks, MF.InwardDate, " +
                "coalesce(TP.Name, '') AS PersonName, coalesce(TD.DesignationName, '') AS DesignationName " +
                "FROM Message_Flow MF LEFT JOIN Message_Flow_Target MFT ON MFT.FlowId = MF.FlowId " +
                "LEFT JOIN Person TP ON TP.PersonID = MFT.TargetId LEFT JOIN Designation TD ON TD.DesignationID = TP.DesignID " +
                "WHERE MF.MsgId = @p0 ORDER BY MF.FlowId", (int)lMsgID);
        }

        // The number of the last submission; 0 when the message has no flow.
        public int GetMaxFlowGroup(int iMsgID, string s2)
        {
            return Convert.ToInt32(DataAccess.Scalar("SELECT coalesce(max(FlowGroup), 0) FROM Message_Flow WHERE MsgId = @p0", iMsgID));
        }

        // The steps of one submission in their order. The flag, the delay (All_Flow_Groups) and the text are passed with
        // the same value by every caller and filter nothing.
        public DataTable GetFlowGroup(int iMsgID, short iFlowGroup, bool b3, int iDelay, string s5)
        {
            return DataAccess.GetTable(FlowSelect + "WHERE MF.MsgId = @p0 AND MF.FlowGroup = @p1 ORDER BY MF.FlowId", iMsgID, (int)iFlowGroup);
        }

        // The time from the first inward date to the last outward date (now while a step is open), of one submission or,
        // with bWholeMessage, of all of them; e.g. "1days 2hrs 30min ".
        public string GetTotalFlowTime(int iMsgID, short iFlowGroup, bool b3, bool bWholeMessage, int iDelay, string s6)
        {
            DataTable dt = DataAccess.GetTable("SELECT min(InwardDate) AS StartDate, max(OutwardDate) AS EndDate, " +
                "bool_or(extract(year FROM OutwardDate) <= 1900) AS IsOpen FROM Message_Flow WHERE MsgId = @p0 AND (@p2 OR FlowGroup = @p1)",
                iMsgID, (int)iFlowGroup, bWholeMessage);
            if (dt.Rows.Count == 0 || dt.Rows[0]["StartDate"] == DBNull.Value)
                return "";
            DateTime dtEnd = Convert.ToBoolean(dt.Rows[0]["IsOpen"]) ? DateTime.Now : Convert.ToDateTime(dt.Rows[0]["EndDate"]);
            TimeSpan ts = dtEnd.Subtract(Convert.ToDateTime(dt.Rows[0]["StartDate"]));
            string sTime = "";
            if (ts.Days > 0)
                sTime = ts.Days + "days ";
            if (ts.Hours > 0)
                sTime += ts.Hours + "hrs ";
            if (ts.Minutes > 0)
                sTime += ts.Minutes + "min ";
            return sTime == "" ? "0min" : sTime;
        }
    }
}
