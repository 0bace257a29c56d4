/*
 * Names the two record states, inactive as 0 and active as 1.
 */
namespace AutoDCR.SWC.Setup.EL
{
    public enum StatusFlag { INACTIVE = 0, ACTIVE = 1 }
}
