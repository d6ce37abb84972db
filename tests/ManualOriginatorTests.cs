/*
 * Drives the Manual Originator form inside the test process through five jobs, each started by a
 * fact in a process of its own. Every job goes through Job, which snapshots the files in the
 * Written folders and rewrites the configuration from the form's defaults. It also starts a 200 ms
 * timer whose Answer handler lets Support.Answer deal with the form's dialogs, record their text
 * in Messages and supply the browse path, and then it shows the form. PushAndSign starts a TD
 * session from the form and can write the TD's status to the pipe. Afterwards Job kills the TD and
 * idle screen processes and puts every written file back byte for byte.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using pDocAnnotatorDuoManualOriginator;
using Xunit;

namespace pDocAnnotatorDuoTests
{
    /// <summary>
    /// Jobs M1-M5 of the Manual Originator, each run in a process of its own from bin/ on a fresh
    /// default configuration. The test plays the signer: once the TD has started it writes the TD's
    /// status on pDocNPIPE1 (and the xml the TD writes beside the document).
    /// </summary>
    public class ManualOriginatorTests : KnownDataFiles
    {
        /// <summary>
        /// Each fact passes the full name of a private static method below as a string, so renaming
        /// a method without its string fails only at run time.
        /// </summary>
        [Fact] public void M1_OpenListsSampleDocumentAndStartsIdleScreen() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.ManualOriginatorTests.Open");
        [Fact] public void M2_BrowseAddsAtMost25AndRefusesReadOnlyTildeAndDuplicates() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.ManualOriginatorTests.Browse");
        [Fact] public void M3_PushDocumentStoresRenamedSignedDocumentAndPrints() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.ManualOriginatorTests.Push");
        [Fact] public void M4_TerminateAndTimeoutMarkTheirRow() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.ManualOriginatorTests.TerminateAndTimeout");
        [Fact] public void M5_SelectAllAndConfirmRemoveFinishedRowsAndLogThem() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.ManualOriginatorTests.Confirm");

        /// <summary>
        /// The one document in the default configuration; row texts, file names and the renamed-row
        /// suffixes are all built on it.
        /// </summary>
        const string Sample = "pDoc Annotator Duo Sample Document";
        static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        // The printer stand-in (setup/printer.sh) writes each job here.
        static readonly string Printed = Home + "/PDF";
        /// <summary>
        /// Rewritten at the start of every Job from the form's own defaults and read back by Xml().
        /// </summary>
        static readonly string Config = Support.DataFolder + "/ConfigurationData.xml";
        /// <summary>
        /// The activity log that Confirm reads lives here, and the folder is also in Written so
        /// that its files are restored after each job.
        /// </summary>
        static readonly string LogFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/pDoc Signer Duo";
        /// <summary>
        /// The colours the form is expected to give finished rows: Green after DONE, Red after a
        /// cancel, a terminate or a timeout.
        /// </summary>
        static readonly Color Green = Color.FromArgb(113, 212, 69), Red = Color.FromArgb(243, 78, 78);
        // Where the jobs write: folder and file pattern.
        static readonly string[][] Written =
        {
            new[] { Support.DataFolder + "/Documents", "*" },
            new[] { Home + "/pDoc Annotator Duo", "*" }, new[] { Path.GetTempPath(), Sample + " *.tmp" },
            new[] { Path.GetTempPath(), "Ann-*.tmp" }, new[] { Printed, "*.pdf" }, new[] { LogFolder, "*" }
        };
        /// <summary>
        /// Static and never cleared, so the exact counts and indexes the jobs assert rely on each
        /// job running in a fresh process.
        /// </summary>
        static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Read by Answer on each timer tick to fill the file dialog; Browse sets it before every
        /// click.
        /// </summary>
        static string browse;

        /// <summary>
        /// Checks the default list and config entry, then that the idle screen process starts with
        /// the form and ends when the form closes.
        /// </summary>
        static void Open()
        {
            Job(form =>
            {
                ListBox list = Get<ListBox>(form, "lstDocuments");
                Assert.Equal(new[] { Sample }, list.Items.Cast<object>().Select(i => i.ToString()));
                Assert.EndsWith(Sample + ".pdf", Xml().SelectSingleNode("//Documents/Document").InnerText);
                Assert.True(WaitFor(() => Running("pDocAnnotatorDuoIdleScreen")), "idle screen started");
                form.Close();
                Assert.True(WaitFor(() => !Running("pDocAnnotatorDuoIdleScreen")), "idle screen ended with the form");
            });
        }

        static void Browse()
        {
            // A scratch folder holding three copies of the sample, so the refusals can be driven
            // by name and attribute alone.
            string folder = Path.Combine(Path.GetTempPath(), "mo-browse"), added = folder + "/Added.pdf";
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "Added", "Read only", "With~tilde" })
            {
                File.Copy(Support.DataFolder + "/Standard Forms/" + Sample + ".pdf", folder + "/" + name + ".pdf", true);
            }
            File.SetAttributes(folder + "/Read only.pdf", FileAttributes.ReadOnly);
            try
            {
                Job(form =>
                {
                    ListBox list = Get<ListBox>(form, "lstDocuments");
                    // Four clicks give one add and three refusals: the second Added is a
                    // duplicate, then read-only, then the ~ in the name, which makes the three
                    // messages checked below.
                    foreach (string name in new[] { "Added", "Added", "Read only", "With~tilde" })
                    {
                        browse = folder + "/" + name + ".pdf";
                        Get<Button>(form, "btnDocBrowse").PerformClick();
                    }
                    Assert.Equal(25, list.Items.Count);
                    // After the clicks the list holds exactly 25 entries: Added is inserted at
                    // index 0 and Old 0 to Old 23 follow it at 1 to 24.
                    Assert.Equal(new[] { "Added", "Old 0", "Old 23" }, new[] { 0, 1, 24 }.Select(i => list.Items[i].ToString()));
                    XmlNodeList kept = Xml().SelectNodes("//Documents/Document");
                    // The configuration keeps the same order and stores full paths, so its first
                    // and last entries match the list's ends.
                    Assert.Equal(new[] { added, folder + "/Old 23.pdf" }, new[] { kept[0].InnerText, kept[24].InnerText });
                    Assert.Equal(25, kept.Count);
                    Assert.Equal(3, Messages.Count);
                    Assert.Contains("already exists", Messages[0]);
                    Assert.Contains("read-only", Messages[1]);
                    Assert.Contains("special character ~", Messages[2]);
                }, config =>
                {
                    // A full list of 25: the oldest is dropped from the list and the file.
                    for (int i = 0; i < 25; i++)
                    {
                        // Appended after the default entry, so the file already holds more
                        // documents than the list may keep before anything is added.
                        config.SelectSingleNode("//Documents").AppendChild(config.CreateElement("Document")).InnerText = folder + "/Old " + i + ".pdf";
                    }
                });
            }
            finally
            {
                // The read-only flag is cleared before the recursive delete, which can refuse
                // read-only files.
                File.SetAttributes(folder + "/Read only.pdf", FileAttributes.Normal);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A push with no first name must be refused before any TD starts; the second push is
        /// signed DONE with pencil annotation 1.
        /// </summary>
        static void Push()
        {
            Job(form =>
            {
                // Counts the PDFs already there, so the print check below looks for one new file
                // rather than any file.
                int printed = Directory.Exists(Printed) ? Directory.GetFiles(Printed, "*.pdf").Length : 0;
                Get<Button>(form, "btnPushDoc").PerformClick();
                Assert.Equal(new[] { "A required field is empty" }, Messages);
                Assert.False(Running("pDocAnnotatorDuoTD"));

                ListViewItem row = PushAndSign(form, "DONE", "1");
                Assert.Equal(Green, row.BackColor);
                // The renamed row is the first name, then D, eight digits, T and six digits.
                Assert.Matches("^Ann-D\\d{8}T\\d{6}$", row.Text);
                Assert.True(File.Exists(Home + "/pDoc Annotator Duo/" + row.Text + ".pdf"), "stored in the storage folder");
                string documents = Support.DataFolder + "/Documents/";
                Assert.True(File.Exists(documents + row.Text + ".pdf") && File.Exists(documents + row.Text + ".xml"), "renamed in Documents");
                Assert.False(File.Exists(documents + Sample + ".pdf") || File.Exists(documents + Sample + ".xml"), "sent copy removed");
                Assert.Contains("Print a copy of the signed document?", Messages);
                // Printing happens outside the form, hence the longer 30 second wait.
                Assert.True(WaitFor(() => Directory.Exists(Printed) && Directory.GetFiles(Printed, "*.pdf").Length > printed, 30000), "printed");
            });
        }

        static void TerminateAndTimeout()
        {
            Job(form =>
            {
                // Taken before the first session starts, so it lies just past the moment that
                // session's 4 s timer would fire.
                DateTime firstDeadline = DateTime.Now.AddSeconds(4);
                // A private uint field read in milliseconds; it is changed before each push so the
                // session picks up the new value.
                Set(form, "_signingTimeout", 4000u);
                // No status is written, so the TD stays running and the next push finds it busy.
                ListViewItem terminated = PushAndSign(form, null, null);
                Get<TextBox>(form, "txtFirstName").Text = "Bob";
                Get<Button>(form, "btnPushDoc").PerformClick();
                Assert.Contains("Tablet Display is busy", Messages.Last());
                Assert.Single(Get<ListView>(form, "lvwDocuments").Items);
                // Answer accepts the confirmation, after which the row is renamed with the
                // Terminated suffix and turned red.
                Get<Button>(form, "btnTerminateSigningSession").PerformClick();
                Assert.Contains("terminate the signing session", Messages.Last());
                Assert.Equal(Sample + " (Terminated)", terminated.Text);
                Assert.Equal(Red, terminated.BackColor);
                Assert.True(WaitFor(() => !Running("pDocAnnotatorDuoTD") && Running("pDocAnnotatorDuoIdleScreen")), "TD ended, idle screen back");

                // The ended session's timer must not end the next one.
                Set(form, "_signingTimeout", 8000u);
                ListViewItem timedOut = PushAndSign(form, null, null);
                // The row must still read plain Sample one second after the first deadline,
                // showing the terminated session's timer did not end this session; only its own 8
                // s timeout may mark it later.
                WaitFor(() => DateTime.Now > firstDeadline.AddSeconds(1));
                Assert.Equal(Sample, timedOut.Text);
                Assert.True(WaitFor(() => timedOut.BackColor == Red), "timed out");
                Assert.Equal(Sample + " (Timed Out)", timedOut.Text);
                Assert.True(WaitFor(() => !Running("pDocAnnotatorDuoTD") && Running("pDocAnnotatorDuoIdleScreen")), "TD ended, idle screen back");
            });
        }

        static void Confirm()
        {
            // The log file name carries today's date in yyyy-MM-dd form.
            string log = LogFolder + "/ActivityLog." + DateTime.Now.ToString("yyyy-MM-dd") + ".xml";
            Job(form =>
            {
                ListViewItem cancelled = PushAndSign(form, "CANCEL", null);
                Assert.Equal(Red, cancelled.BackColor);
                // The cancelled session's TD is killed so the next push is not refused as busy.
                foreach (Process p in Processes("pDocAnnotatorDuoTD")) { p.Kill(); p.WaitForExit(); }
                ListViewItem open = PushAndSign(form, null, null);
                CheckBox selectAll = Get<CheckBox>(form, "chkboxSelectAll");
                // CheckBox has no PerformClick, so its protected OnClick is invoked through
                // Support.Call.
                Support.Call(selectAll, "OnClick", EventArgs.Empty);
                Assert.True(cancelled.Checked && !open.Checked, "only finished rows are selected");
                Get<Button>(form, "btnConfirm").PerformClick();
                // Lets the form finish removing the rows and writing the log before the list is
                // read.
                Support.Pump();
                Assert.Equal(new[] { open }, Get<ListView>(form, "lvwDocuments").Items.Cast<ListViewItem>());
                XmlDocument activity = new XmlDocument();
                activity.Load(log);
                // The last log entry must be a Confirm whose first child names the removed row
                // with its Cancelled suffix.
                Assert.Equal("Confirm", activity.DocumentElement.LastChild.Attributes["Type"].Value);
                Assert.Equal(Sample + " (Cancelled)", activity.DocumentElement.LastChild.FirstChild.InnerText);
            });
        }

        /// <summary>Pushes the selected document (first name Ann) and, when status is given, answers as the TD would.</summary>
        static ListViewItem PushAndSign(Form form, string status, string pencil)
        {
            // A first name is required, or the push is refused with a message.
            Get<TextBox>(form, "txtFirstName").Text = "Ann";
            Get<Button>(form, "btnPushDoc").PerformClick();
            Assert.True(WaitFor(() => Running("pDocAnnotatorDuoTD")), "TD started");
            // New rows are inserted at index 0, so this is the session just started.
            ListViewItem row = Get<ListView>(form, "lvwDocuments").Items[0];
            Assert.Equal(Sample, row.Text);
            // With a null status the session is left open for the caller to terminate, time out or
            // kill.
            if (status != null)
            {
                if (pencil != null)
                {
                    // Written beside the sent copy before the status is sent, standing in for what
                    // the TD writes on DONE.
                    File.WriteAllText(Support.DataFolder + "/Documents/" + Sample + ".xml", "<pDocAnnotatorDuo><PencilAnnotation>" + pencil + "</PencilAnnotation></pDocAnnotatorDuo>");
                }
                // Connects as a client to the pipe the originator serves; the status goes as bare
                // ASCII bytes with no terminator, and disposing the client ends the message.
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "pDocNPIPE1", PipeDirection.Out))
                {
                    pipe.Connect(5000);
                    byte[] bytes = Encoding.ASCII.GetBytes(status);
                    pipe.Write(bytes, 0, bytes.Length);
                }
                // The row counts as handled once its colour is neither empty nor the list's own
                // background.
                Assert.True(WaitFor(() => row.BackColor != Color.Empty && row.BackColor != row.ListView.BackColor), "row coloured");
            }
            return row;
        }

        /// <summary>Runs a job on the form (on the default configuration, edited when asked), answering its dialogs, then restores what it wrote.</summary>
        static void Job(Action<frmpDocManualOriginator> job, Action<XmlDocument> edit = null)
        {
            // Taken before anything runs, so the finally block can restore exactly these contents.
            Dictionary<string, byte[]> before = Files();
            // Folders that do not exist yet are removed again afterwards instead of being left
            // behind.
            string[] newFolders = Written.Select(w => w[0]).Where(d => !Directory.Exists(d)).ToArray();
            // The form's private CreateConfigurationFile is called on a throwaway instance so
            // every job starts from the defaults.
            Support.Call(new frmpDocManualOriginator(), "CreateConfigurationFile", Config);
            XmlDocument config = Xml();
            // The info screen: the slideshow ends at once when it has no images.
            config.SelectSingleNode("//IdleDisplayType").InnerText = "1";
            edit?.Invoke(config);
            config.Save(Config);
            // A Windows Forms timer ticks on this thread whenever messages are pumped, including
            // inside a modal dialog's own loop, so a dialog opened by PerformClick is answered
            // while the click is still blocked.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += Answer;
            answer.Start();
            frmpDocManualOriginator form = new frmpDocManualOriginator();
            try
            {
                form.Show();
                // Gives the form time to finish loading and start the idle screen before the job
                // acts.
                Support.Pump(500);
                job(form);
            }
            finally
            {
                // A job may already have closed the form, as Open does.
                if (!form.IsDisposed)
                {
                    form.Close();
                }
                Support.Pump(500);
                answer.Stop();
                // Leftover processes are killed before files are restored, so none of them is
                // still writing.
                foreach (Process p in Processes("pDocAnnotatorDuoTD").Concat(Processes("pDocAnnotatorDuoIdleScreen"))) { p.Kill(); p.WaitForExit(); }
                // Every file now present is deleted and then the snapshot is rewritten, which
                // removes the job's new files and reverts the changed ones.
                foreach (string file in Files().Keys) { File.Delete(file); }
                foreach (KeyValuePair<string, byte[]> file in before) { File.WriteAllBytes(file.Key, file.Value); }
                foreach (string folder in newFolders.Where(Directory.Exists)) { Directory.Delete(folder, true); }
            }
        }

        static void Answer(object sender, EventArgs e) => Support.Answer(typeof(frmpDocManualOriginator), Messages, browse);

        /// <summary>
        /// Reads a private member of the form by name through Support.Call.
        /// </summary>
        static T Get<T>(object form, string field) => (T)Support.Call(form, field);

        /// <summary>
        /// Reaches only private instance fields; a wrong name makes GetField return null and the
        /// call throws.
        /// </summary>
        static void Set(object form, string field, object value) => form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);

        static bool Running(string program) => Processes(program).Length > 0;

        // The program's own finder: under Mono a program runs as the runtime's process.
        static Process[] Processes(string program) => (Process[])Support.Call(typeof(frmpDocManualOriginator).Assembly.GetType("pDocAnnotatorDuoCommon.ProcessFinder"), "GetProcessesByName", program);

        /// <summary>
        /// Polls about every 100 ms while pumping messages, so form events and the answer timer
        /// keep running; the condition is checked once more at the end, so it may become true on
        /// the deadline.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            for (DateTime until = DateTime.Now.AddMilliseconds(milliseconds); !condition() && DateTime.Now < until;)
            {
                Support.Pump(100);
            }
            return condition();
        }

        static XmlDocument Xml()
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(Config);
            return xml;
        }

        /// <summary>
        /// Distinct is needed because two entries share the temp folder, and ToDictionary throws on
        /// a duplicate path.
        /// </summary>
        static Dictionary<string, byte[]> Files() => Written.Where(w => Directory.Exists(w[0])).SelectMany(w => Directory.GetFiles(w[0], w[1])).Distinct().ToDictionary(f => f, File.ReadAllBytes);
    }
}
