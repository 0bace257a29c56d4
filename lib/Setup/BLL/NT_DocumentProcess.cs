/*
 * Inserts one NT_DocumentProcess row built from the entity and returns Execute's result. Type and
 * SubType are written as short values.
 */
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class NT_DocumentProcess
    {
        public int Save(EL.NT_DocumentProcess o)
        {
            return DataAccess.Execute("INSERT INTO NT_DocumentProcess (DocumentID, CaseType, DocumentType, PlotUse, PlotAreaMin, PlotAreaMax, Type, SubType) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                o.DocumentID, o.CaseType, o.DocumentType, o.PlotUse, o.PlotAreaMin, o.PlotAreaMax, (short)o.Type, (short)o.SubType);
        }
    }
}
