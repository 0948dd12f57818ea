/*
 * Holds the settings as plain public fields with their defaults: Wheel mode, every key Keys.None,
 * each flag false, a move ratio of 10 and an item count of 1.
 */
namespace Kuru2
{
    using System;
    using System.Windows.Forms;

    // Form Main: holds the settings that FormSet reads and writes.
    public class FormMain : Form
    {
        public enum OPERATION
        {
            Wheel,
            Mouse,
            Key
        }

        /// <summary>
        /// FormSetTest compares every public field by reflection, so a new field takes part in its
        /// OK and Cancel round trip.
        /// </summary>
        public OPERATION eModeOpe = OPERATION.Wheel;
        public bool bRButtonCancel = false;
        public bool bClickExec = false;
        public int iMoveRatio = 10;
        public Keys keyShow = Keys.None;
        public Keys keyOK = Keys.None;
        public Keys keyCancel = Keys.None;
        public Keys keyUp = Keys.None;
        public Keys keyDown = Keys.None;
        public bool bAutoKey = false;
        public bool bWarpMenu = false;
        public bool bWheelRev = false;
        public int maxItemShow = 1;
    }
}
