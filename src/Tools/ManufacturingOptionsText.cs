/*
 * Keys passed to ManufacturingOptions.SetText to choose which text receives a translation. The
 * editor sets every member from a translation id each time before it shows the options dialog.
 */
using System.Windows.Forms;


namespace MELTAZA.ELNOREN.Tools {
    public enum ManufacturingOptionsText {
        Caption,
        OK,
        Cancel,
        ToolpathDirectory,
        ToolDiameter,
        RawAxialRange,
        InterferenceChecking,
        MachineType,
        FeedRates,
        Fine,
        Standard,
        Coarse,
        FaceOff,
        TurnRates,
        StandardModel,
        Distance,
        CheckRingHeight,
        CheckRingAP,
        CheckRingML,
        CheckRingFeed,
        BigModel,
        ErrorInvalidEntryOrEntries
    }
}
