/*
 * Tests the TD's PDFSigner window inside the test process, and runs the TD and KeypadSigner
 * executables as mono child processes. Session opens the window on a fresh temp copy of the sample
 * PDF and waits for its page image. Draw makes one stroke from a mouse down and up pair. Status
 * serves pDocNPIPE1 around an action and returns the text the TD writes, and Command sends
 * operator commands on pDocNPIPE2. The checks then read the PDF bytes, its first page content or
 * the PencilAnnotation of the xml written beside it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text.pdf;
using pDocAnnotatorDuoTD;
using Xunit;

namespace pDocAnnotatorDuoTests
{
    /// <summary>
    /// Jobs T1-T3 of the TD. The test plays the originator: it serves pDocNPIPE1 for the TD's
    /// status and writes the operator's commands on pDocNPIPE2.
    /// </summary>
    public class TDTests : KnownDataFiles
    {
        /// <summary>
        /// As in the other class, each fact names a static method as a string and runs it in a
        /// process of its own.
        /// </summary>
        [Fact] public void T1_DoneWithAStrokeStampsItWritesXml1AndReportsDone() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.TDTests.DoneWithStroke");
        [Fact] public void T1_DoneWithNothingWrittenReportsFormUnchangedAndCancelReportsCancel() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.TDTests.UnchangedAndCancel");
        [Fact] public void T2_SaveRequestAnsweredByTheSigner() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.TDTests.SaveRequestAnswered");
        [Fact] public void T2_SaveRequestTimesOutThenResumeAndSaveConfirmed() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.TDTests.SaveRequestTimesOut");

        [Fact]
        public void T1_AScreenIndexBeyondTheScreensEndsTheTDWithAFailureStatus()
        {
            // The fifth argument, 9, is the screen index that the test's name says lies beyond the
            // screens.
            using (Process td = Start(Path.Combine(Support.OutputFolder, "pDocAnnotatorDuoTD.exe"), "\"missing.pdf\" \"True\" \"name\" \"serial\" \"9\" \"0\""))
            {
                Assert.True(td.WaitForExit(30000));
                Assert.Equal(1, td.ExitCode);
            }
        }

        [Fact]
        public void T3_KeypadSignerAnswersFormUnchangedAndErrorWhenNothingListens()
        {
            string pdf = Copy();
            // Before KeypadSigner runs, the keypad TD reports ERROR.
            Assert.Equal("ERROR", Status(() => Keypad(pdf)));
            using (Process keypad = Start(Path.Combine(Support.OutputFolder, "KeypadSigner.exe"), string.Empty))
            {
                try
                {
                    // Blocks until KeypadSigner writes its first line, so it is listening before
                    // the TD is started again.
                    keypad.StandardOutput.ReadLine();
                    Assert.Equal("FORMUNCHANGED", Status(() => Keypad(pdf)));
                }
                finally { keypad.Kill(); }
            }
            File.Delete(pdf);
        }

        static void DoneWithStroke()
        {
            Session((form, pdf) =>
            {
                // With the confirmation flag on, Done only opens the question panel, and the
                // status is sent from Yes.
                form.GetType().GetField("_showConfirmationMsg", Flags).SetValue(form, true);
                Draw(form, 100, 100, 200, 150);
                Support.Call(form, "btnDone_Click", null, EventArgs.Empty);
                Assert.True(Get<Panel>(form, "pnlConfirm").Visible, "DONE question asked");
                Assert.Equal("DONE", Status(() => Support.Call(form, "btnYes_Click", null, EventArgs.Empty)));
                Assert.Equal("1", Xml(pdf));
                // The stroke is in the page content at the page coordinates it was drawn at
                float scale = (float)Support.Call(form, "_scale");
                PdfReader reader = new PdfReader(pdf);
                string content = Encoding.ASCII.GetString(reader.GetPageContent(1));
                // Expects a single move-to, line-to and stroke, the path the one drawn stroke
                // should produce.
                Match move = Regex.Match(content, @"([\d.]+) ([\d.]+) m\s+([\d.]+) ([\d.]+) l\s+S");
                Assert.True(move.Success, content);
                // PDF numbers use a dot, so they are parsed with the invariant culture whatever
                // the machine's locale.
                float[] at = Enumerable.Range(1, 4).Select(i => float.Parse(move.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                Assert.Equal(new[] { 100 / scale, 792 - 100 / scale, 200 / scale, 792 - 150 / scale }, at, new Near());
                Assert.True(form.IsDisposed, "closed");
            });
        }

        static void UnchangedAndCancel()
        {
            Session((form, pdf) =>
            {
                byte[] before = File.ReadAllBytes(pdf);
                // With no confirmation and nothing drawn, Done reports at once, writes 0 and
                // leaves the PDF byte for byte as it was.
                form.GetType().GetField("_showConfirmationMsg", Flags).SetValue(form, false);
                Assert.Equal("FORMUNCHANGED", Status(() => Support.Call(form, "btnDone_Click", null, EventArgs.Empty)));
                Assert.Equal("0", Xml(pdf));
                Assert.Equal(before, File.ReadAllBytes(pdf));
            });
            Session((form, pdf) =>
            {
                byte[] before = File.ReadAllBytes(pdf);
                Draw(form, 100, 100, 200, 150);
                // Cancel keeps the drawn stroke out of the file and writes no xml.
                Assert.Equal("CANCEL", Status(() => Support.Call(form, "btnCancel_Click", null, EventArgs.Empty)));
                Assert.Equal(before, File.ReadAllBytes(pdf));
                Assert.False(File.Exists(Path.ChangeExtension(pdf, ".xml")));
                Assert.True(form.IsDisposed, "closed");
            });
        }

        static void SaveRequestAnswered()
        {
            Session((form, pdf) =>
            {
                Draw(form, 100, 100, 200, 150);
                Command("SAVESIGNEDDOC");
                Assert.True(WaitFor(() => Get<Panel>(form, "pnlConfirm").Visible), "question asked");
                Assert.False(Get<Button>(form, "btnDone").Enabled);
                // A second request while the question is open is answered MSGRUNNING rather than
                // asking again.
                Assert.Equal("MSGRUNNING", Status(() => Command("SAVESIGNEDDOC")));
                // No answers DISAGREE and returns to signing, which re-enables Done.
                Assert.Equal("DISAGREE", Status(() => Support.Call(form, "btnNo_Click", null, EventArgs.Empty)));
                Assert.True(Get<Button>(form, "btnDone").Enabled, "signing goes on");
                Command("SAVESIGNEDDOC");
                Assert.True(WaitFor(() => Get<Panel>(form, "pnlConfirm").Visible), "asked again");
                Assert.Equal("DONE", Status(() => Support.Call(form, "btnYes_Click", null, EventArgs.Empty)));
                Assert.Equal("1", Xml(pdf));
            });
        }

        static void SaveRequestTimesOut()
        {
            Session((form, pdf) =>
            {
                Draw(form, 100, 100, 200, 150);
                // Shortened so the unanswered question times out within the wait.
                Get<Timer>(form, "tmrMessage").Interval = 300;
                Assert.Equal("MESSAGETIMEOUT", Status(() => Command("SAVESIGNEDDOC")));
                Assert.False(Get<Button>(form, "btnYes").Enabled || Get<Button>(form, "btnDone").Enabled, "no answer after the timeout");
                Command("RESUMESIGNING");
                Assert.True(WaitFor(() => Get<Button>(form, "btnDone").Enabled && !Get<Panel>(form, "pnlConfirm").Visible), "signing resumed");
                Assert.Equal("MESSAGETIMEOUT", Status(() => Command("SAVESIGNEDDOC")));
                // SAVECONFIRMED saves without asking, reports DONE and closes the window.
                Assert.Equal("DONE", Status(() => Command("SAVECONFIRMED")));
                Assert.Equal("1", Xml(pdf));
                Assert.True(WaitFor(() => form.IsDisposed), "closed");
            });
        }

        #region Helpers

        const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        /// <summary>The TD's window on a copy of the sample document, as Program shows it.</summary>
        static void Session(Action<PDFSigner, string> job)
        {
            string pdf = Copy();
            // The two fields are set the way Program sets them before showing the form.
            PDFSigner form = new PDFSigner { _orgPDFFile = pdf, _useTabletDisplay = true };
            try
            {
                form.Show();
                // The page is rendered after Show, so jobs wait until exactly one page image
                // exists.
                Assert.True(WaitFor(() => ((System.Collections.IList)Support.Call(form, "_pageImages")).Count == 1), "page shown");
                job(form, pdf);
            }
            finally
            {
                if (!form.IsDisposed) { form.Close(); }
                Support.Pump(100);
                File.Delete(pdf);
                File.Delete(Path.ChangeExtension(pdf, ".xml"));
            }
        }

        static string Copy()
        {
            // A Guid in the name keeps each call's copy apart from any other copy.
            string pdf = Path.Combine(Path.GetTempPath(), "td-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.Copy(Path.Combine(Support.DataFolder, "Standard Forms", "pDoc Annotator Duo Sample Document.pdf"), pdf);
            return pdf;
        }

        static void Draw(PDFSigner form, int x1, int y1, int x2, int y2)
        {
            Support.Call(form, "picDocument_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Support.Call(form, "picDocument_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
        }

        /// <summary>Serves pDocNPIPE1 while the action runs and returns the status the TD writes.</summary>
        static string Status(Action action)
        {
            // The server exists before the action runs, so the TD's connect finds it; waiting
            // asynchronously lets the action run on this thread.
            using (NamedPipeServerStream server = new NamedPipeServerStream("pDocNPIPE1", PipeDirection.In, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                Task wait = server.WaitForConnectionAsync();
                action();
                Assert.True(WaitFor(() => wait.IsCompleted), "TD connected on pDocNPIPE1");
                // One read of at most 100 bytes returns the whole status.
                byte[] buffer = new byte[100];
                return Encoding.ASCII.GetString(buffer, 0, server.Read(buffer, 0, buffer.Length));
            }
        }

        static void Command(string command)
        {
            using (NamedPipeClientStream client = new NamedPipeClientStream(".", "pDocNPIPE2", PipeDirection.Out))
            {
                client.Connect(10000);
                // command.Length serves as the byte count because ASCII encodes one byte per
                // character.
                client.Write(Encoding.ASCII.GetBytes(command), 0, command.Length);
            }
        }

        static void Keypad(string pdf)
        {
            // False as the second argument starts the keypad path; the process is not awaited,
            // since Status waits on the pipe instead.
            Start(Path.Combine(Support.OutputFolder, "pDocAnnotatorDuoTD.exe"), "\"" + pdf + "\" \"False\" \"name\" \"serial\" \"0\" \"0\"");
        }

        static Process Start(string exe, string arguments)
        {
            // Runs the executable under mono with its output redirected and the output folder as
            // working directory.
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Support.OutputFolder });
        }

        static string Xml(string pdf)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.ChangeExtension(pdf, ".xml"));
            return xml.SelectSingleNode("pDocAnnotatorDuo/PencilAnnotation").InnerText;
        }

        static T Get<T>(Form form, string name) => (T)form.GetType().GetField(name, Flags).GetValue(form);

        /// <summary>
        /// Takes seconds, unlike the millisecond WaitFor of the originator tests, and pumps every
        /// 50 ms.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < until) { Support.Pump(50); }
            return condition();
        }

        /// <summary>
        /// Coordinates match within half a unit; GetHashCode returns 0 so that any two values are
        /// compared through Equals.
        /// </summary>
        class Near : System.Collections.Generic.IEqualityComparer<float>
        {
            public bool Equals(float a, float b) => Math.Abs(a - b) < 0.5;
            public int GetHashCode(float f) => 0;
        }

        #endregion
    }
}
