namespace AutoDCR.SWC.Setup.EL
{
    // A menu entry: Type M (module), P (page), SP (sub-page), PG, F (view), V, O, S; ParentId 0 = top level.
    public class Entitlement
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int GroupType { get; set; }
        public string ImagePath { get; set; }
        public string Tooltip { get; set; }
        public string URL { get; set; }
        public int ExecutionType { get; set; }
        public string FormControlId { get; set; }
        public string FormControlValue { get; set; }
        public int IsControlSelected { get; set; }
        public string UniqueId { get; set; }
        public int ClassificationId { get; set; }
        public int SequenceNo { get; set; }
        public string Code { get; set; }
    }
}
