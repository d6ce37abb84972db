// Stand-in for the read-only viewer "pDoc Signer.exe" (another program, not rebuilt), started as
// "path" true true|false "name": a window titled with the name that shows the document path.
using System;
using System.Windows.Forms;

namespace pDocSigner
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form viewer = new Form { Text = args.Length > 3 ? args[3] : string.Empty, Width = 600, Height = 200 };
            viewer.Controls.Add(new Label { Text = args.Length > 0 ? args[0] : string.Empty, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            Application.Run(viewer);
        }
    }
}
