// Stand-in, not the real tools: the build puts this program beside RFPCfgControl.exe as EVxiBrowse.exe
// and ENetTest.exe, the separate tools that the Programs menu starts. It is a plain window that shows
// its own file name.
using System.IO;
using System.Windows.Forms;

static class Program
{
    static void Main()
    {
        Form form = new Form();
        form.Text = Path.GetFileName(Application.ExecutablePath);
        form.Controls.Add(new Label { Text = form.Text + " (stand-in)", Dock = DockStyle.Fill });
        Application.Run(form);
    }
}
