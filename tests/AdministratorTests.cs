/*
 * Runs three Administrator scenarios, each in its own process, by driving the form through its own
 * controls. Job snapshots the video folder and the scroll-bar registry values, starts a UI timer
 * that answers message boxes and file dialogs while the scenario runs, and restores the snapshot
 * afterwards. Message texts the form shows collect in Messages, and browse names the file a dialog
 * should pick. Open checks defaults and the filling-in of nodes missing from older configuration
 * files; Save checks validation on Apply and what OK writes; Video checks replacing and refusing
 * idle-display videos.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using pDocAnnotatorDuoAdministrator;
using Xunit;

namespace pDocAnnotatorDuoTests
{
    /// <summary>
    /// Jobs A1-A3 of the Administrator, each in a process of its own, through the form's own
    /// buttons; message boxes are answered (Yes or OK) and file dialogs open the file in browse.
    /// The files, the video folder and the registry values the jobs write are restored after each.
    /// </summary>
    public class AdministratorTests : KnownDataFiles
    {
        /// <summary>
        /// Each test passes the full name of one private static scenario, which runs in a separate
        /// process.
        /// </summary>
        [Fact] public void A1_OpenCreatesOrCompletesTheConfigurationAndFillsTheTabs() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.AdministratorTests.Open");
        [Fact] public void A2_ApplyRefusesBadValuesAndOkWritesBothFilesAndTheScrollWidth() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.AdministratorTests.Save");
        [Fact] public void A3_VideoBrowseReplacesTheVideoAndRefusesReadOnlyAndLargeFiles() => Support.RunInOwnProcess("pDocAnnotatorDuoTests.AdministratorTests.Video");

        /// <summary>
        /// Paths inside the data folder that the form reads and writes.
        /// </summary>
        static readonly string Config = Support.DataFolder + "/ConfigurationData.xml", Param = Support.DataFolder + "/SignatureParam.xml";
        static readonly string VideoFolder = Support.DataFolder + "/Idle Display/Video";
        const string Metrics = @"Control Panel\Desktop\WindowMetrics";
        /// <summary>
        /// Static, because the timer's handler and the scenarios share it; each check clears it
        /// before the click it judges.
        /// </summary>
        static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// The file the next file dialog should open; set before each browse click.
        /// </summary>
        static string browse;

        static void Open()
        {
            Job(() =>
            {
                // With no configuration file the form must create one with defaults, which the
                // asserts below check.
                File.Delete(Config);
                frmpDocAdministrator form = Show();
                RegistryKey product = Registry.LocalMachine.OpenSubKey(@"Software\pDoc Annotator Duo");
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\pDoc Annotator Duo\\", Text(form, "txtSaveFolder"));
                Assert.Equal(new[] { "5", "10", "File name" }, new[] { "txtImagesTimeInterval", "txtSigningSessionTimeOut", "txtFirstName" }.Select(t => Text(form, t)));
                Assert.True(Get<RadioButton>(form, "rdoImageScreen").Checked && Get<RadioButton>(form, "rdoOptManual").Checked && Get<RadioButton>(form, "rdoScrollDefaultWidth").Checked);
                Assert.Equal(Color.Black.ToArgb(), Get<Label>(form, "lblLineInkColor").BackColor.ToArgb());
                Assert.Equal("Version:" + product.GetValue("Version"), Text(form, "lblVersion"));
                Assert.Equal(product.GetValue("Copyright"), Text(form, "lblCopyRight"));
                form.Close();

                // These nodes are removed to imitate an older file; reopening must add them back
                // with the values asserted afterwards.
                string[] added = { "DocumentOptions/MonitoringOption", "DocumentOptions/PollingTime", "Operator/OperatorConfirmation", "Operator/CancelledDocument" };
                XmlDocument older = Xml(Config);
                foreach (string node in added)
                {
                    XmlNode old = older.DocumentElement.SelectSingleNode(node);
                    old.ParentNode.RemoveChild(old);
                }
                older.Save(Config);
                Show().Close();
                // The null-conditional read gives null for a node still missing, so the comparison
                // fails without throwing.
                Assert.Equal(new[] { "1", "3", "1", "0" }, added.Select(n => Xml(Config).DocumentElement.SelectSingleNode(n)?.InnerText));
            });
        }

        static void Save()
        {
            Job(() =>
            {
                frmpDocAdministrator form = Show();
                // Valid values; each bad case below starts from these, so only one field is
                // invalid at a time.
                var good = new Dictionary<string, string> { { "txtImagesTimeInterval", "7" }, { "txtSigningSessionTimeOut", "30" }, { "txtScrollWidth", "20" } };
                // Choosing a custom scroll width makes txtScrollWidth part of the validation.
                Get<RadioButton>(form, "rdoScrollWidth").Checked = true;
                byte[][] before = { File.ReadAllBytes(Config), File.ReadAllBytes(Param) };
                object width = Registry.CurrentUser.OpenSubKey(Metrics)?.GetValue("ScrollWidth");
                // Each case is field, bad text and the name of the constant whose text must be the
                // only message shown.
                foreach (string[] bad in new[]
                {
                    new[] { "txtImagesTimeInterval", "", "MSG_TIME_SPAN_NULL_EMPTY" }, new[] { "txtImagesTimeInterval", "0", "MSG_TIME_INTERVAL_LIMITS" },
                    new[] { "txtImagesTimeInterval", "301", "MSG_TIME_INTERVAL_LIMITS" }, new[] { "txtSigningSessionTimeOut", "", "MSG_TIMEOUT_INTERVAL_LIMTS" },
                    new[] { "txtSigningSessionTimeOut", "4", "MSG_TIMEOUT_INTERVAL_LIMTS" }, new[] { "txtScrollWidth", "16", "MSG_SCROLL_WIDTH_LIMITS" }
                })
                {
                    foreach (KeyValuePair<string, string> value in good) { Get<TextBox>(form, value.Key).Text = value.Value; }
                    Get<TextBox>(form, bad[0]).Text = bad[1];
                    Messages.Clear();
                    Get<Button>(form, "btnApply").PerformClick();
                    // Exactly one message is expected; a second message or none fails the test.
                    Assert.Equal(new[] { Support.Call(typeof(frmpDocAdministrator), bad[2]) }, Messages);
                }
                // No refused Apply may change either file or the registry width.
                Assert.Equal(before, new[] { File.ReadAllBytes(Config), File.ReadAllBytes(Param) });
                Assert.Equal(width, Registry.CurrentUser.OpenSubKey(Metrics)?.GetValue("ScrollWidth"));

                foreach (KeyValuePair<string, string> value in good) { Get<TextBox>(form, value.Key).Text = value.Value; }
                Messages.Clear();
                Get<Button>(form, "btnOK").PerformClick();
                // Pumps messages so the restart notice is answered and the window finishes
                // closing.
                Support.Pump();
                Assert.Equal(new[] { Support.Call(typeof(frmpDocAdministrator), "MSG_RESTART") }, Messages);
                Assert.True(form.IsDisposed, "OK closes the window");
                XmlDocument config = Xml(Config), param = Xml(Param);
                Assert.Equal(new[] { "7000", "30" }, new[] { "TimeSpan", "SigningSessionTimeOutInMinutes" }.Select(n => config.SelectSingleNode("//Signer/" + n).InnerText));
                // The default black colour is written as "#000000", the custom-width choice as
                // "3", and the width as typed.
                Assert.Equal(new[] { "#000000", "3", "20" }, new[] { "PencilMarkups/LineColor", "ScrollBar/DisplayScrollBarOption", "ScrollBar/ScrollBarWidth" }.Select(n => param.DocumentElement.SelectSingleNode(n).InnerText));
                RegistryKey metrics = Registry.CurrentUser.OpenSubKey(Metrics);
                // Values are compared as the strings the registry holds.
                Assert.Equal(new object[] { "-300", "-300" }, new[] { metrics.GetValue("ScrollWidth"), metrics.GetValue("ScrollHeight") });
            });
        }

        static void Video()
        {
            string source = Path.Combine(Path.GetTempPath(), "admin-video") + "/";
            Directory.CreateDirectory(source);
            File.WriteAllText(source + "new.mp4", "new");
            File.WriteAllText(source + "read only.mp4", "read only");
            File.SetAttributes(source + "read only.mp4", FileAttributes.ReadOnly);
            // SetLength gives the file its size without writing content.
            using (FileStream large = File.Create(source + "large.mp4")) { large.SetLength(524288001); }
            try
            {
                Job(() =>
                {
                    // A video already in the folder, which a successful browse must replace.
                    File.WriteAllText(VideoFolder + "/old.mp4", "old");
                    frmpDocAdministrator form = Show();
                    Get<TabControl>(form, "tabAdministrator").SelectedTab = Get<TabPage>(form, "tabIdleDisplay");
                    Get<RadioButton>(form, "rdoVideoScreen").Checked = true;
                    // Each pick is the file to browse and the expected message constant, or null
                    // when none may appear; the last pick is new.mp4 inside the video folder.
                    foreach (string[] pick in new[] { new[] { "new.mp4", null }, new[] { "read only.mp4", "MSG_VIDEO_FILE_READONLY" }, new[] { "large.mp4", "MSG_VIDEO_FILE_SIZE_EXCEED" }, new[] { VideoFolder + "/new.mp4", null } })
                    {
                        browse = Path.Combine(source, pick[0]);
                        Messages.Clear();
                        Get<Button>(form, "btnBrowseVideo").PerformClick();
                        Assert.Equal(pick[1] == null ? new object[0] : new[] { Support.Call(typeof(frmpDocAdministrator), pick[1]) }, Messages);
                        // After every pick, accepted or refused, the folder holds only new.mp4
                        // with its original text, so refused files never replace it.
                        Assert.Equal(new[] { "new.mp4" }, Directory.GetFiles(VideoFolder).Select(Path.GetFileName));
                        Assert.Equal("new", File.ReadAllText(VideoFolder + "/new.mp4"));
                        Assert.EndsWith("Video\\new.mp4", Text(form, "txtVideoPath"));
                    }
                });
            }
            finally
            {
                Directory.Delete(source, true);
            }
        }

        /// <summary>Runs a job answering its dialogs, then restores the video folder and the scroll width.</summary>
        static void Job(Action job)
        {
            // Snapshot of every video file with its content, written back in the finally block.
            Dictionary<string, byte[]> files = Directory.GetFiles(VideoFolder).ToDictionary(f => f, File.ReadAllBytes);
            RegistryKey metrics = Registry.CurrentUser.OpenSubKey(Metrics);
            // A missing key or value is saved as null, which later means delete rather than set.
            Dictionary<string, object> values = new[] { "ScrollWidth", "ScrollHeight" }.ToDictionary(v => v, v => metrics?.GetValue(v));
            // A Windows Forms timer, so it ticks on the UI thread even while a modal dialog runs
            // its own message loop.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += Answer;
            answer.Start();
            try
            {
                job();
            }
            finally
            {
                // Copied to an array first, because closing a form removes it from OpenForms
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) { form.Close(); }
                answer.Stop();
                // Files the scenario added are deleted, then the saved ones are written back.
                foreach (string file in Directory.GetFiles(VideoFolder)) { File.Delete(file); }
                foreach (KeyValuePair<string, byte[]> file in files) { File.WriteAllBytes(file.Key, file.Value); }
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Metrics))
                {
                    foreach (KeyValuePair<string, object> value in values)
                    {
                        // The second argument stops DeleteValue from throwing when the value is
                        // already gone.
                        if (value.Value == null) { key.DeleteValue(value.Key, false); }
                        else { key.SetValue(value.Key, value.Value); }
                    }
                }
                // If the key did not exist beforehand, the one created above for restoring is
                // removed again.
                if (metrics == null) { Registry.CurrentUser.DeleteSubKeyTree(Metrics, false); }
            }
        }

        /// <summary>
        /// Called on every tick; passes the shared message list and the file to browse.
        /// </summary>
        static void Answer(object sender, EventArgs e) => Support.Answer(typeof(frmpDocAdministrator), Messages, browse);

        static frmpDocAdministrator Show()
        {
            frmpDocAdministrator form = new frmpDocAdministrator();
            form.Show();
            // Gives the form's load handler time to run before the scenario inspects its controls.
            Support.Pump(500);
            return form;
        }

        /// <summary>
        /// Casts whatever Support.Call returns for the named member of the form.
        /// </summary>
        static T Get<T>(object form, string field) => (T)Support.Call(form, field);

        static string Text(object form, string field) => Get<Control>(form, field).Text;

        /// <summary>
        /// Loads a new document on each call, so asserts see what is on disk at that moment.
        /// </summary>
        static XmlDocument Xml(string path)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            return xml;
        }
    }
}
