/*
 * Numeric device kinds, with the explicit values 1 and 2.
 */
using System.Windows.Forms;

using MELTAZA.ELNOREN.Forms.Controls;

namespace MELTAZA.ELNOREN.Tools {
    public enum DeviceType {
        TTSocket = 1,
        TRSocket = 2,
    }
}
