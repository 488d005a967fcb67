// Stand-in for the driver's log window: it lists the writes made to the simulated card.
using System.Windows.Forms;

namespace AIOWDMNet
{
    public class AIOWDMLog : Form
    {
        public AIOWDMLog()
        {
            ListBox lbWrites = new ListBox();
            lbWrites.Name = "lbWrites";
            lbWrites.Dock = DockStyle.Fill;
            lock (AIOWDM.WriteLog)
                lbWrites.Items.AddRange(AIOWDM.WriteLog.ToArray());
            Controls.Add(lbWrites);
            ClientSize = new System.Drawing.Size(300, 400);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Driver Log";
        }
    }
}
