// Stand-in for the .NET Compact Framework's Microsoft.WindowsCE.Forms.InputPanel, the device's soft
// input panel (SIP). No registry serves it; it holds only what dorneDex.OpenFileDialog calls.
// This machine has no soft input panel: it is shown only when a caller sets Enabled, and it covers
// none of the screen, so the visible desktop is the screen's working area.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        bool enabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }

        public Rectangle VisibleDesktop
        {
            // Ignores Enabled, unlike the device class, which excludes the panel's area.
            get { return Screen.PrimaryScreen.WorkingArea; }
        }
    }
}
