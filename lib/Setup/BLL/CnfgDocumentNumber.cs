using System.Collections.Generic;
using System.Text;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class CnfgDocumentNumber
    {
        private const string SelectFormat = "SELECT D.ID, D.DocID, D.DocName, D.OrgId, D.Separator, D.SeedValue, D.Digits, D.DocStatus, " +
            "D.CalYearFormat, D.FinYearFormat, D.DocumentTypeID, PC.Name AS DocumentTypeName, " +
            "EXISTS (SELECT 1 FROM CnfgDocumentCount C WHERE C.DocNumConfigID = D.ID) AS InUse " +
            "FROM CnfgDocumentNumber D LEFT JOIN ProductClassification PC ON PC.Id = D.DocumentTypeID ";

        // The first format found with its DocString, or an empty one (ID 0).
        private EL.CnfgDocumentNumber First(string sql, params object[] values)
        {
            foreach (EL.CnfgDocumentNumber doc in DataAccess.GetList<EL.CnfgDocumentNumber>(sql, values))
            {
                FillDocString(doc);
                return doc;
            }
            return new EL.CnfgDocumentNumber();
        }

        private List<EL.CnfgDocNumberAttributes> Attributes(int iDocNumConfigID)
        {
            return DataAccess.GetList<EL.CnfgDocNumberAttributes>("SELECT * FROM CnfgDocNumberAttributes WHERE DocNumConfigID = @p0 " +
                "ORDER BY SortOrder, ID", iDocNumConfigID);
        }

        // Prefix + abbreviation (else name) + Suffix of each attribute, each followed by its separator (else the format's).
        private void FillDocString(EL.CnfgDocumentNumber doc)
        {
            StringBuilder sb = new StringBuilder();
            string sSeparator = string.Empty;
            foreach (EL.CnfgDocNumberAttributes attr in Attributes(doc.ID))
            {
                sb.Append(sSeparator).Append(attr.Prefix)
                    .Append(string.IsNullOrEmpty(attr.AttributeAbbreviation) ? attr.AttributeName : attr.AttributeAbbreviation).Append(attr.Suffix);
                sSeparator = !string.IsNullOrEmpty(attr.Separator) ? attr.Separator : doc.Separator == '\0' ? "/" : doc.Separator.ToString();
            }
            doc.DocString = sb.ToString();
        }

        public EL.CnfgDocumentNumber GetDocNumberDetails(int iID)
        {
            return First(SelectFormat + "WHERE D.ID = @p0", iID);
        }

        // Adds the stored attribute rows of a format to objDoc.DocumentNumberList, except those it already holds (same ID).
        public void GetDocNumberAttributes(int iDocNumConfigID, EL.CnfgDocumentNumber objDoc)
        {
            foreach (EL.CnfgDocNumberAttributes attr in Attributes(iDocNumConfigID))
                if (!objDoc.DocumentNumberList.Exists(a => a.ID == attr.ID))
                    objDoc.DocumentNumberList.Add(attr);
        }

        // The format of a document and document type (header copies, status 0, left out); iOrgId -1: of any organisation.
        // sFilter: every caller passes "" (no filter).
        public EL.CnfgDocumentNumber GetDocumentByDocumentTypeId(int iDocID, int iDocumentTypeID, string sFilter, int iOrgId)
        {
            return First(SelectFormat + "WHERE D.DocID = @p0 AND D.DocumentTypeID = @p1 AND D.DocStatus <> 0 AND (@p2 <= 0 OR D.OrgId = @p2) " +
                "ORDER BY D.ID LIMIT 1", iDocID, iDocumentTypeID, iOrgId);
        }

        // The document's format in force (neither draft, deactivated nor a header copy); iOrgId -1: of any organisation.
        // sFilter: every caller passes "" (no filter).
        public EL.CnfgDocumentNumber GetDocumentSeries(int iDocID, string sFilter, int iOrgId)
        {
            return First(SelectFormat + "WHERE D.DocID = @p0 AND D.DocStatus NOT IN (0, @p1, @p2) AND (@p3 <= 0 OR D.OrgId = @p3) ORDER BY D.ID LIMIT 1",
                iDocID, (int)Enums.enDocStatus.Draft, (int)Enums.enDocStatus.DeActived, iOrgId);
        }

        // One row per document type of the process (its children that document numbering applies to), with the
        // organisation's format of that type: ID 0 and status Draft where it has none yet.
        public List<EL.CnfgDocumentNumber> GetDocumentListByProcess(int iProcessID, int iOrgId)
        {
            List<EL.CnfgDocumentNumber> list = DataAccess.GetList<EL.CnfgDocumentNumber>(
                "SELECT coalesce(D.ID, 0) AS ID, PC.ParentId AS DocID, D.DocName, D.OrgId, D.Separator, D.SeedValue, D.Digits, " +
                "coalesce(D.DocStatus, @p2) AS DocStatus, D.CalYearFormat, D.FinYearFormat, PC.Id AS DocumentTypeID, PC.Name AS DocumentTypeName, " +
                "EXISTS (SELECT 1 FROM CnfgDocumentCount C WHERE C.DocNumConfigID = D.ID) AS InUse " +
                "FROM ProductClassification PC LEFT JOIN CnfgDocumentNumber D ON D.DocID = PC.ParentId AND D.DocumentTypeID = PC.Id " +
                "AND D.DocStatus <> 0 AND D.OrgId = @p1 " +
                "WHERE PC.ParentId = @p0 AND PC.IsDocNumApplied = 1 ORDER BY PC.SortOrder, PC.Id", iProcessID, iOrgId, (int)Enums.enDocStatus.Draft);
            foreach (EL.CnfgDocumentNumber doc in list)
                FillDocString(doc);
            return list;
        }

        // The number series of a format and their current counts.
        public List<EL.CnfgDocumentCount> GetDocumentNumberList(int iDocNumConfigID)
        {
            return DataAccess.GetList<EL.CnfgDocumentCount>("SELECT * FROM CnfgDocumentCount WHERE DocNumConfigID = @p0 ORDER BY ID",
                iDocNumConfigID);
        }

        // Inserts the format (its new ID is written back) or updates it (its organisation stays), then its attribute rows:
        // a flagged row is deleted, a row with an ID is updated, a new one is added.
        public bool SaveDocumentNumber(EL.CnfgDocumentNumber objDoc)
        {
            object separator = objDoc.Separator == '\0' ? null : objDoc.Separator.ToString();
            if (objDoc.ID > 0)
                DataAccess.Execute("UPDATE CnfgDocumentNumber SET DocID = @p1, DocName = @p2, Separator = @p3, SeedValue = @p4, Digits = @p5, " +
                    "DocStatus = @p6, CalYearFormat = @p7, FinYearFormat = @p8, DocumentTypeID = @p9 WHERE ID = @p0",
                    objDoc.ID, objDoc.DocID, objDoc.DocName, separator, objDoc.SeedValue, objDoc.Digits, (int)objDoc.DocStatus,
                    objDoc.CalYearFormat, objDoc.FinYearFormat, (int)objDoc.DocumentTypeID);
            else
                objDoc.ID = System.Convert.ToInt32(DataAccess.Scalar("INSERT INTO CnfgDocumentNumber (DocID, DocName, OrgId, Separator, SeedValue, " +
                    "Digits, DocStatus, CalYearFormat, FinYearFormat, DocumentTypeID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9) RETURNING ID",
                    objDoc.DocID, objDoc.DocName, objDoc.OrgId, separator, objDoc.SeedValue, objDoc.Digits, (int)objDoc.DocStatus,
                    objDoc.CalYearFormat, objDoc.FinYearFormat, (int)objDoc.DocumentTypeID));

            foreach (EL.CnfgDocNumberAttributes attr in objDoc.DocumentNumberList)
            {
                if (attr.Deleted)
                {
                    if (attr.ID > 0)
                        DataAccess.Execute("DELETE FROM CnfgDocNumberAttributes WHERE ID = @p0 AND DocNumConfigID = @p1", attr.ID, objDoc.ID);
                }
                else if (attr.ID > 0)
                    DataAccess.Execute("UPDATE CnfgDocNumberAttributes SET Prefix = @p2, AttributeName = @p3, Suffix = @p4, Separator = @p5, " +
                        "Display = @p6, SortOrder = @p7, NewSeries = @p8, AttributeID = @p9, AttributeAbbreviation = @p10 " +
                        "WHERE ID = @p0 AND DocNumConfigID = @p1", attr.ID, objDoc.ID, attr.Prefix, attr.AttributeName, attr.Suffix,
                        attr.Separator, attr.Display, attr.SortOrder, attr.NewSeries, attr.AttributeID, attr.AttributeAbbreviation);
                else
                    attr.ID = System.Convert.ToInt32(DataAccess.Scalar("INSERT INTO CnfgDocNumberAttributes (DocNumConfigID, Prefix, AttributeName, " +
                        "Suffix, Separator, Display, SortOrder, NewSeries, AttributeID, AttributeAbbreviation) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9) RETURNING ID", objDoc.ID, attr.Prefix, attr.AttributeName,
                        attr.Suffix, attr.Separator, attr.Display, attr.SortOrder, attr.NewSeries, attr.AttributeID, attr.AttributeAbbreviation));
            }
            return true;
        }

        // Deletes the formats of a document and document type that have this status, with their attribute rows.
        public bool DeleteByDocumentStatus(int iDocID, int iDocumentTypeID, string sDocStatus)
        {
            int iStatus = System.Convert.ToInt32(sDocStatus);
            DataAccess.Execute("DELETE FROM CnfgDocNumberAttributes WHERE DocNumConfigID IN (SELECT ID FROM CnfgDocumentNumber " +
                "WHERE DocID = @p0 AND DocumentTypeID = @p1 AND DocStatus = @p2)", iDocID, iDocumentTypeID, iStatus);
            return DataAccess.Execute("DELETE FROM CnfgDocumentNumber WHERE DocID = @p0 AND DocumentTypeID = @p1 AND DocStatus = @p2",
                iDocID, iDocumentTypeID, iStatus) > 0;
        }

        public bool UpdateStatusByDocumentTypeId(int iID, int iDocumentTypeID, Enums.enDocStatus status)
        {
            return DataAccess.Execute("UPDATE CnfgDocumentNumber SET DocStatus = @p2 WHERE ID = @p0 AND DocumentTypeID = @p1",
                iID, iDocumentTypeID, (int)status) > 0;
        }
    }
}
