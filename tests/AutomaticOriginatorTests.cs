/*
 * Runs the Automatic Originator end to end. Each fact hands one static scenario to
 * Support.RunInOwnProcess. The scenario rewrites ConfigurationData.xml and runs Program.Main on
 * the test thread, while a background thread copies PDFs into the Monitor folder, plays the signer
 * by writing statuses into the pDocNPIPE1 pipe and answers message boxes. Program's private state
 * (_notify, _pDocWatcher, _isPdfPushed) and the forms' controls are reached by name through
 * Support.Call, and UI changes go through Invoke or BeginInvoke. Once its script is done, each
 * scenario ends the program by clicking the tray menu's first item. Job then deletes every aotest
 * file, the Storage folder, new printouts and any TD or idle-screen process left running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace pDocAnnotatorDuoTests
{
    /// <summary>
    /// Issue 9: the Automatic Originator's jobs O1-O4, each run through the program's own Main in a
    /// process of its own started from bin/ (beside the TD and the idle screen). The test plays the
    /// signer by writing the TD's status on pDocNPIPE1 once the originator has started the real TD.
    /// </summary>
    public class AutomaticOriginatorTests : KnownDataFiles
    {
        /// <summary>
        /// Program's type comes from the assembly loaded by name, so its private fields and methods
        /// are reached by name through Support.Call.
        /// </summary>
        static readonly Type Program = Assembly.Load("pDocAnnotatorDuoAutomaticOriginator").GetType("pDocAnnotatorDuoAutomaticOriginator.Program");
        static readonly string Config = Path.Combine(Support.DataFolder, "ConfigurationData.xml");
        static readonly string Monitor = Path.Combine(Support.DataFolder, "Monitor");
        static readonly string Documents = Path.Combine(Support.DataFolder, "Documents");
        /// <summary>
        /// Job deletes this whole folder with Directory.Delete after each run, because
        /// Directory.GetFiles over the temp folder lists only files and would never catch it.
        /// </summary>
        static readonly string Storage = Path.Combine(Path.GetTempPath(), "aotestStorage");
        static readonly string Sample = Path.Combine(Support.DataFolder, "Standard Forms", "pDoc Annotator Duo Sample Document.pdf");
        /// <summary>
        /// Printed jobs appear in this folder; comparing its listing before and after a run shows
        /// which files a job printed.
        /// </summary>
        static readonly string Printed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
        /// <summary>
        /// Static and never cleared, so it collects message-box texts across every step of a
        /// scenario; scenarios only read the last entry or compare counts.
        /// </summary>
        static readonly List<string> Messages = new List<string>();

        [Fact]
        public void O1_StartCreatesTheConfigurationWatchesTheInputFolderAndExitsFromTheTrayMenu() => Job(nameof(Start));

        [Fact]
        public void O2_ArrivingPdfIsMovedToDocumentsAndSentToTheTD_CancelDeletesTheSentCopy() => Job(nameof(Arrival));

        [Fact]
        public void O3_OperatorWindowFollowsTheSessionAndStoresUnderTheRequiredName() => Job(nameof(OperatorWindow));

        [Fact]
        public void O3_PrintQuestionAnsweredLateStillClosesTheWindow() => Job(nameof(LatePrintAnswer));

        [Fact]
        public void O3_WithoutConfirmationTheSignersDoneStoresUnderTheEnteredLastName() => Job(nameof(SignerFinishes));

        [Fact]
        public void O4_DoneStoresTheRenamedDocumentAndPrintsIt() => Job(nameof(Done));

        [Fact]
        public void O2_RefusedDocumentGetsItsMessageAndStaysInTheInputFolder() => Job(nameof(Refused));

        /// <summary>Runs a job in its own process; removes the files the job made.</summary>
        static void Job(string job)
        {
            // The snapshot is taken before the run so cleanup deletes only printouts that appeared
            // during this job; if ~/PDF held a.pdf before and a.pdf plus b.pdf after, only b.pdf
            // is removed.
            string[] printed = Printouts();
            try
            {
                // The scenario is named by this class's full name plus the method name, for
                // example pDocAnnotatorDuoTests.AutomaticOriginatorTests.Arrival.
                Support.RunInOwnProcess(typeof(AutomaticOriginatorTests).FullName + "." + job, 180);
            }
            finally
            {
                // This runs even when the job failed. Every file containing aotest in the Monitor,
                // Documents and temp folders was made by these tests, such as aotest2.pdf or
                // aotestConsent-D….pdf, and new printouts are added to the list.
                foreach (string file in new[] { Monitor, Documents, Path.GetTempPath() }.SelectMany(d => Directory.GetFiles(d, "*aotest*")).Concat(Printouts().Except(printed)))
                {
                    // The attributes are reset first because Refused leaves aotest6.pdf read-only,
                    // and File.Delete refuses read-only files.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                if (Directory.Exists(Storage)) { Directory.Delete(Storage, true); }
                // A failed script can leave the TD or the idle screen running, which would make
                // the next job's Running checks see a stale process.
                foreach (Process left in Running("pDocAnnotatorDuoTD").Concat(Running("pDocAnnotatorDuoIdleScreen"))) { left.Kill(); }
            }
        }

        static void Start()
        {
            // With no configuration file present, Main must create one; the first assertion in the
            // script checks that.
            File.Delete(Config);
            RunProgram(() =>
            {
                Assert.True(File.Exists(Config));
                // Exit must be the first item of the tray menu, because RunProgram ends Main by
                // clicking item 0.
                Assert.Equal("Exit pDoc Annotator Duo", ((NotifyIcon)Support.Call(Program, "_notify")).ContextMenuStrip.Items[0].Text);
                FileSystemWatcher watcher = (FileSystemWatcher)Support.Call(Program, "_pDocWatcher");
                Assert.True(watcher.EnableRaisingEvents);
                // The watcher's path is given forward slashes and stripped of a trailing slash
                // before comparing, so either separator form matches Monitor.
                Assert.Equal(Monitor, watcher.Path.Replace('\\', '/').TrimEnd('/'));
                Wait(() => Running("pDocAnnotatorDuoIdleScreen").Length > 0, "the idle screen is started");
            });
            // This is checked after RunProgram returns, that is, after the Exit click has ended
            // Main.
            Wait(() => Running("pDocAnnotatorDuoIdleScreen").Length == 0, "Exit ends the idle screen");
        }

        static void Arrival()
        {
            // Only OperatorConfirmation is changed; every other setting keeps the default that
            // CreateConfigurationFile writes.
            Configure("Operator/OperatorConfirmation=3");
            RunProgram(() =>
            {
                File.Copy(Sample, Path.Combine(Monitor, "aotest2.pdf"));
                string sent = Path.Combine(Documents, "aotest2.pdf");
                Process td = WaitForTD();
                // The TD's command line is read from /proc, where arguments are NUL-separated;
                // turning NUL into spaces lets one substring check cover several arguments in a
                // row.
                string arguments = File.ReadAllText("/proc/" + td.Id + "/cmdline").Replace('\0', ' ');
                Assert.Contains("aotest2.pdf True GemView 10 0000000001 1", arguments);
                Assert.True(File.Exists(sent));
                Assert.False(File.Exists(Path.Combine(Monitor, "aotest2.pdf")));
                // A CANCEL from the signer must make the program delete the copy it moved into
                // Documents.
                Signer("CANCEL");
                Wait(() => !File.Exists(sent), "the sent copy is deleted");
                // The TD is killed so the second arrival starts a fresh one; otherwise WaitForTD
                // could return the old process.
                td.Kill();
                Wait(() => Running("pDocAnnotatorDuoTD").Length == 0, "the TD ends");
                File.Copy(Sample, Path.Combine(Monitor, "aotest2b.pdf"));
                WaitForTD();
                // A status the program does not recognise must still end the session, which shows
                // as _isPdfPushed turning false.
                Signer("UNKNOWN");
                Wait(() => !(bool)Support.Call(Program, "_isPdfPushed"), "an unknown status ends the session");
            });
        }

        static void OperatorWindow()
        {
            // Storage is pointed at the temp folder so the stored file can be found here and
            // deleted later by Job.
            Configure("Operator/OperatorConfirmation=1", "Operator/DocumentPrintOption=1", "DocumentOptions/StorageFolderPath=" + Storage);
            RunProgram(() =>
            {
                File.Copy(Sample, Path.Combine(Monitor, "aotest3.pdf"));
                Form window = WaitForForm("frmpDocAutoOriginator");
                WaitForTD();
                Button save = (Button)Support.Call(window, "btnSaveSignedDoc");
                // BeginInvoke is used, not Invoke, because the click opens a modal message box; a
                // blocking Invoke would wait for that box to close, so Answer could never reach
                // it.
                window.BeginInvoke((Action)save.PerformClick);
                // The first save is attempted with no first name, so after Yes an OK box must
                // report the empty required field.
                Answer("Yes");
                Answer("OK");
                Assert.Equal("A required field is empty", Messages.Last());
                window.Invoke((Action)(() => ((TextBox)Support.Call(window, "txtFirstName")).Text = "aotestJane"));
                window.BeginInvoke((Action)save.PerformClick);
                Answer("Yes");
                // _saveClicked turning true shows the window has asked the TD for the document;
                // only then is the signer's reply written.
                Wait(() => (bool)Support.Call(window, "_saveClicked"), "Save Signed Document asks the TD");
                // After MESSAGETIMEOUT the frmSelectSignSession form is awaited, and its Save
                // button is pressed.
                Signer("MESSAGETIMEOUT");
                Form select = WaitForForm("frmSelectSignSession");
                select.BeginInvoke((Action)((Button)Support.Call(select, "btnSave")).PerformClick);
                Wait(() => !window.Visible, "the window closes after the TD's answer");
                // Each ? matches one character, so a name such as aotestJane-D12345678T123456.pdf
                // fits; exactly one such file must exist.
                Assert.Single(Directory.GetFiles(Storage, "aotestJane-D????????T??????.pdf"));
                Wait(() => Running("pDocAnnotatorDuoTD").Length == 0, "the window ends the TD");
            });
        }

        static void LatePrintAnswer()
        {
            Configure("Operator/OperatorConfirmation=1", "Operator/DocumentPrintOption=2", "DocumentOptions/StorageFolderPath=" + Storage);
            RunProgram(() =>
            {
                File.Copy(Sample, Path.Combine(Monitor, "aotest9.pdf"));
                Form window = WaitForForm("frmpDocAutoOriginator");
                WaitForTD();
                window.Invoke((Action)(() => ((TextBox)Support.Call(window, "txtFirstName")).Text = "aotestLate"));
                window.BeginInvoke((Action)((Button)Support.Call(window, "btnSaveSignedDoc")).PerformClick);
                Answer("Yes");
                Wait(() => (bool)Support.Call(window, "_saveClicked"), "Save Signed Document asks the TD");
                Signer("DONE");
                // The wait ensures the print question is on screen, and the four-second sleep
                // holds it open so the window must still close when the answer comes late.
                WaitForForm("MessageBoxForm");
                Thread.Sleep(4000);
                Answer("No");
                // The last recorded text must be the print question, which proves the No answer
                // went to it.
                Assert.Equal("Print a copy of the signed document?", Messages.Last());
                Wait(() => !window.Visible, "the window closes after the late answer");
                Assert.Single(Directory.GetFiles(Storage, "aotestLate-D????????T??????.pdf"));
                Wait(() => Running("pDocAnnotatorDuoIdleScreen").Length > 0, "the idle screen is back");
            });
        }

        static void SignerFinishes()
        {
            // The first-name label is emptied and a last-name label is set; the stored file must
            // then carry the text entered in txtLastName.
            Configure("Operator/OperatorConfirmation=2", "Operator/DocumentPrintOption=1", "FileNaming/FirstNameLabel=", "FileNaming/LastNameLabel=Last name",
                "DocumentOptions/StorageFolderPath=" + Storage);
            RunProgram(() =>
            {
                File.Copy(Sample, Path.Combine(Monitor, "aotest10.pdf"));
                Form window = WaitForForm("frmpDocAutoOriginator");
                Process td = WaitForTD();
                window.Invoke((Action)(() => ((TextBox)Support.Call(window, "txtLastName")).Text = "aotestLee"));
                // No save is clicked here, so the signer's DONE alone must make the window store
                // the document.
                Signer("DONE");
                td.Kill(); // the TD closes once it has reported DONE
                Wait(() => !window.Visible, "the window closes once the document is stored");
                Assert.Single(Directory.GetFiles(Storage, "aotestLee-D????????T??????.pdf"));
            });
        }

        static void Done()
        {
            // FileNamingOption 2 with StandardDocName aotestConsent must name both the stored copy
            // and the Documents copy aotestConsent rather than aotest4; print option 3 must
            // produce a printout.
            Configure("Operator/OperatorConfirmation=3", "DocumentOptions/MonitoringOption=2", "DocumentOptions/PollingTime=1", "Operator/DocumentPrintOption=3",
                "FileNaming/FileNamingOption=2", "FileNaming/StandardDocName=aotestConsent", "DocumentOptions/StorageFolderPath=" + Storage);
            // This snapshot is separate from Job's, so the printout wait below counts only files
            // that appear during this run.
            string[] printed = Printouts();
            RunProgram(() =>
            {
                File.Copy(Sample, Path.Combine(Monitor, "aotest4.pdf"));
                Process td = WaitForTD();
                Signer("DONE");
                td.Kill(); // the TD closes once it has reported DONE
                Wait(() => Directory.GetFiles(Storage, "aotestConsent-D????????T??????.pdf").Length == 1, "the renamed document is stored");
                // The Documents copy must be renamed rather than duplicated: the arrival name must
                // be gone and exactly one aotestConsent file must be present.
                Assert.False(File.Exists(Path.Combine(Documents, "aotest4.pdf")));
                Assert.Single(Directory.GetFiles(Documents, "aotestConsent-D*.pdf"));
                // Printing can be slow, so this wait allows 60 seconds instead of the default 30.
                Wait(() => Printouts().Except(printed).Any(), "the document is printed", 60);
                // Exit while the session is still closing would ask whether to end it
                Wait(() => !(bool)Support.Call(Program, "_isPdfPushed"), "the session ends");
            });
        }

        static void Refused()
        {
            // The helper drops a sample into Monitor and optionally alters it. It then calls
            // SignPDF directly on this thread and returns the text of the single message box
            // raised.
            string Refuse(string name, Action<string> prepare = null)
            {
                string path = Path.Combine(Monitor, name);
                File.Copy(Sample, path);
                prepare?.Invoke(path);
                // The message count is taken before the call; exactly one more must be recorded
                // afterwards, so a second box or no box at all fails the check.
                int answered = Messages.Count;
                // SignPDF runs synchronously here, so a WinForms timer on this thread answers the
                // modal box while the box's loop runs; disposing the timer stops further answers.
                using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // answered on this thread, inside the message box's own loop
                    answer.Tick += (s, e) => Support.Answer(Program, Messages, null);
                    answer.Start();
                    Support.Call(Program, "SignPDF", path);
                }
                Assert.Equal(answered + 1, Messages.Count);
                // A refused file must stay in place, and no TD may have been started.
                Assert.True(File.Exists(path));
                Assert.Empty(Running("pDocAnnotatorDuoTD"));
                return Messages.Last();
            }
            // Each case tests one reason for refusal: a ~ in the name, the read-only attribute,
            // and a leading dot for a hidden file.
            Assert.Contains("special character ~", Refuse("aotest~5.pdf"));
            Assert.Contains("read-only", Refuse("aotest6.pdf", p => File.SetAttributes(p, FileAttributes.ReadOnly)));
            Assert.Contains("hidden", Refuse(".aotest7.pdf"));
            string parameters = Path.Combine(Support.DataFolder, "SignatureParam.xml");
            // The parameter file is moved away to trigger the missing-file message, and the
            // finally block restores it even when the assertion fails.
            File.Move(parameters, parameters + ".aotest");
            try
            {
                Assert.Equal("Unable to locate the default parameter file.", Refuse("aotest8.pdf"));
            }
            finally
            {
                File.Move(parameters + ".aotest", parameters);
            }
        }

        /// <summary>The program's own default configuration with the given "Section/Node=value" changes.</summary>
        static void Configure(params string[] changes)
        {
            // Starting from the program's own defaults makes every unchanged setting match what a
            // fresh configuration holds.
            File.Delete(Config);
            Support.Call(Program, "CreateConfigurationFile", Config);
            XmlDocument xml = new XmlDocument();
            xml.Load(Config);
            // Splitting with a limit of 2 keeps a value that contains = whole, and a change such
            // as FirstNameLabel= sets the node to empty text. A path missing from the default file
            // makes SelectSingleNode return null, so setting InnerText throws.
            foreach (string[] change in changes.Select(c => c.Split(new[] { '=' }, 2)))
            {
                xml.SelectSingleNode("pDocAnnotatorDuoInformation/" + change[0]).InnerText = change[1];
            }
            xml.Save(Config);
            // The folder is created even when StorageFolderPath keeps its default; Job deletes it
            // afterwards.
            Directory.CreateDirectory(Storage);
        }

        /// <summary>Runs Main as the user does; the script runs meanwhile, then the tray menu's Exit ends the program.</summary>
        static void RunProgram(Action script)
        {
            // Set by the script thread; after Main returns, failure is rethrown so assertion
            // errors surface here instead of being lost on the background thread.
            Exception failure = null;
            bool done = false;
            // This WinForms timer is created before Main, so its ticks run on this thread inside
            // Main's message loop; every 200 ms it checks done and clicks Exit only after the
            // script has finished.
            System.Windows.Forms.Timer exit = new System.Windows.Forms.Timer { Interval = 200 };
            exit.Tick += (s, e) =>
            {
                if (!done) { return; }
                exit.Stop();
                ((NotifyIcon)Support.Call(Program, "_notify")).ContextMenuStrip.Items[0].PerformClick();
            };
            exit.Start();
            // The script needs its own thread because Main occupies this one with its message
            // loop; as a background thread it cannot keep the process alive.
            new Thread(() =>
            {
                try
                {
                    // The script waits until Main has shown the tray icon; the ?. covers _notify
                    // still being null early in startup.
                    Wait(() => ((NotifyIcon)Support.Call(Program, "_notify"))?.Visible == true, "the tray icon");
                    script();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                // done is set even when the script failed, so Exit is still clicked and Main
                // returns.
                done = true;
            }) { IsBackground = true }.Start();
            Support.Call(Program, "Main");
            // Once Main has returned, the Exit click must also have ended the TD.
            Wait(() => Running("pDocAnnotatorDuoTD").Length == 0, "Exit ends the TD");
            if (failure != null) { throw new Exception("Job failed", failure); }
        }

        /// <summary>What the printer stand-in has written (cups-pdf's output folder).</summary>
        static string[] Printouts() => Directory.Exists(Printed) ? Directory.GetFiles(Printed) : new string[0];

        /// <summary>The program's own lookup of a running program (by its exe under Mono).</summary>
        static Process[] Running(string program) => (Process[])Support.Call(Program.Assembly.GetType("pDocAnnotatorDuoCommon.ProcessFinder"), "GetProcessesByName", program);

        static Process WaitForTD()
        {
            Wait(() => Running("pDocAnnotatorDuoTD").Length > 0, "the TD is started");
            // Three more seconds pass before the TD is returned; only the first match is used,
            // since the scenarios expect a single TD.
            Thread.Sleep(3000);
            return Running("pDocAnnotatorDuoTD")[0];
        }

        /// <summary>Writes the status the TD writes on pDocNPIPE1.</summary>
        static void Signer(string status)
        {
            // This opens a write-only client on the local pipe pDocNPIPE1, so the program must
            // already be listening; Connect throws a TimeoutException after 10 seconds.
            using (NamedPipeClientStream client = new NamedPipeClientStream(".", "pDocNPIPE1", PipeDirection.Out))
            {
                client.Connect(10000);
                // The status goes out as plain ASCII bytes with no terminator; the client is
                // closed at the end of the using block.
                byte[] message = Encoding.ASCII.GetBytes(status);
                client.Write(message, 0, message.Length);
            }
        }

        static Form WaitForForm(string type)
        {
            Form form = null;
            Wait(() =>
            {
                try
                {
                    // Only visible forms of the named type count, so a form that is hidden but not
                    // yet disposed is not returned.
                    return (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible)) != null;
                }
                catch (InvalidOperationException)
                {
                    return false; // the program's thread changed the list of open forms meanwhile
                }
            }, type);
            return form;
        }

        /// <summary>Waits for a message box, keeps its text and clicks the given button.</summary>
        static void Answer(string reply)
        {
            Form box = WaitForForm("MessageBoxForm");
            // The box's text is read before the click, because the form may be disposed
            // afterwards.
            Messages.Add((string)Support.Call(box, "msgbox_text"));
            // Button texts may contain & mnemonics, which are stripped before matching, so &Yes
            // matches Yes; First throws if no button has that text.
            box.Invoke((Action)(() => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == reply).PerformClick()));
            Wait(() => box.IsDisposed || !box.Visible, "the message box closes");
        }

        static void Wait(Func<bool> condition, string what, int seconds = 30)
        {
            // The condition is checked every 100 ms, and one that is already true returns at once;
            // past the deadline the TimeoutException names what was awaited.
            for (DateTime until = DateTime.Now.AddSeconds(seconds); !condition(); Thread.Sleep(100))
            {
                if (DateTime.Now > until) { throw new TimeoutException("Waited in vain for " + what); }
            }
        }
    }
}
