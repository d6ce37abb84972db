/*
 * Checks the idle screen for each Signer/IdleDisplayType value the tests use: 1 the info screen, 2
 * a slideshow, 3 a video and 0 none. WithConfig first overwrites ConfigurationData.xml with only a
 * Signer section. The form scenarios then invoke the idle-screen assembly's entry point in a
 * process of their own, where a WinForms timer finds the visible HomeScreen, checks it and
 * double-clicks the corner logo so Main returns. The display-type 0 test and the second-start test
 * instead launch the exe under mono and look only at how it exits. The constructor moves any
 * existing GV10L folder aside, and Dispose deletes the test's folder and puts the old one back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using pDocAnnotatorDuoIdleScreen;
using Xunit;

namespace pDocAnnotatorDuoTests
{
    /// <summary>
    /// I1: the idle screen on the pen display, chosen by Signer/IdleDisplayType. Each form test runs
    /// Program.Main in a process of its own and closes the screen by double-clicking the corner logo.
    /// </summary>
    public class IdleScreenTests : KnownDataFiles
    {
        static readonly string ConfigFile = Support.DataFolder + "/ConfigurationData.xml";
        // Model 10 from SigUtil.ini, landscape pen display.
        static readonly string ImageFolder = Support.DataFolder + "/Idle Display/Images/GV10L";
        static readonly string VideoFile = Support.DataFolder + "/Idle Display/Video/idle test.mp4";
        /// <summary>
        /// An existing GV10L folder is kept here during a test, out of the path the slideshow
        /// reads.
        /// </summary>
        static readonly string MachineImageFolder = ImageFolder + ".machine";

        /// <summary>Each test starts with no GV10L folder; the machine's one is put back afterwards.</summary>
        public IdleScreenTests()
        {
            if (Directory.Exists(ImageFolder)) { Directory.Move(ImageFolder, MachineImageFolder); }
        }

        public override void Dispose()
        {
            // The test's own folder is deleted first, because moving a directory onto an existing
            // one fails.
            if (Directory.Exists(ImageFolder)) { Directory.Delete(ImageFolder, true); }
            if (Directory.Exists(MachineImageFolder)) { Directory.Move(MachineImageFolder, ImageFolder); }
            base.Dispose();
        }

        [Fact]
        public void InfoScreenShowsLogoNameVersionAndCopyright() => WithConfig("1", () => Support.RunInOwnProcess("pDocAnnotatorDuoTests.IdleScreenTests.InfoScreen"));

        [Fact]
        public void SlideshowAdvancesAndWraps() => WithConfig("2", () =>
        {
            Directory.CreateDirectory(ImageFolder + "/more");
            // Three single-colour 40×30 PNGs are written, one of them in a subfolder. Each file is
            // named after its colour so Slideshow can compare pixels, and all three must be found.
            foreach (var colour in new[] { "Red", "Lime", "more/Blue" })
                using (var bitmap = new Bitmap(40, 30)) { using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.FromName(Path.GetFileName(colour))); bitmap.Save(ImageFolder + "/" + colour + ".png"); }
            Support.RunInOwnProcess("pDocAnnotatorDuoTests.IdleScreenTests.Slideshow");
        });

        [Fact]
        public void SlideshowWithoutImagesSaysSoAndExits() => WithConfig("2", () =>
        {
            Directory.CreateDirectory(ImageFolder);
            // An empty GV10L folder leaves the slideshow with no images.
            Support.RunInOwnProcess("pDocAnnotatorDuoTests.IdleScreenTests.NoImages");
        });

        [Fact]
        public void VideoPlaysTheFileInTheVideoFolder() => WithConfig("3", () =>
        {
            // The file holds text, not video data; the Video scenario checks only the player's
            // URL, visibility and mode.
            File.WriteAllText(VideoFile, "not a real video");
            try { Support.RunInOwnProcess("pDocAnnotatorDuoTests.IdleScreenTests.Video"); }
            finally { File.Delete(VideoFile); }
        });

        [Fact]
        public void NoneExitsAtOnce() => WithConfig("0", () =>
        {
            using (var idle = StartIdleScreen())
            {
                // With display type 0 the exe must end by itself, with exit code 0, within 30
                // seconds.
                Assert.True(idle.WaitForExit(30000));
                Assert.Equal(0, idle.ExitCode);
            }
        });

        [Fact]
        public void SecondStartExitsWhileOneRuns() => WithConfig("1", () =>
        {
            using (var first = StartIdleScreen())
            {
                try
                {
                    // Still running after 5 seconds shows the first instance stays up; the second
                    // must exit on its own while the first keeps running.
                    Assert.False(first.WaitForExit(5000));
                    using (var second = StartIdleScreen()) Assert.True(second.WaitForExit(30000));
                    Assert.False(first.HasExited);
                }
                finally { if (!first.HasExited) first.Kill(); first.WaitForExit(); }
            }
        });

        // Scenarios, each run by RunInOwnProcess.

        static void InfoScreen() => ShowIdleScreen(form =>
        {
            var key = Registry.LocalMachine.OpenSubKey("Software\\pDoc Annotator Duo");
            Assert.Equal("Version:" + key.GetValue("Version"), Field<Label>(form, "lblversion").Text);
            Assert.Equal(key.GetValue("Copyright"), Field<Label>(form, "lblCopryRight").Text);
            Assert.True(Field<Label>(form, "lblAppName").Visible);
            Assert.NotNull(Field<PictureBox>(form, "picBoxLogo").Image);
        });

        static void Slideshow() => ShowIdleScreen(form =>
        {
            var images = Field<List<string>>(form, "_images");
            var timer = Field<Timer>(form, "timerSlideShow");
            Assert.Equal(3, images.Count);
            Assert.True(timer.Enabled);
            // The interval must equal the TimeSpan of 700 that WithConfig wrote.
            Assert.Equal(700, timer.Interval);
            // In the sequence 0, 1, 2, 0, three ticks must wrap back to the first image; the tick
            // handler is called directly instead of waiting for the timer.
            foreach (var index in new[] { 0, 1, 2, 0 })
            {
                var shown = (Bitmap)Field<PictureBox>(form, "picBoxLogo").Image;
                // The centre pixel of the shown image must match the colour in the file name, so
                // Lime.png must show Color.Lime.
                Assert.Equal(Color.FromName(Path.GetFileNameWithoutExtension(images[index])).ToArgb(), shown.GetPixel(shown.Width / 2, shown.Height / 2).ToArgb());
                Support.Call(form, "timerSlideShow_Tick", timer, EventArgs.Empty);
            }
        });

        static void NoImages()
        {
            string message = null;
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The message box is found by its caption, and its text is read through
                // msgbox_text before it is closed.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "pDoc Annotator Duo IdleScreen");
                if (box == null) return;
                timer.Stop();
                message = (string)Support.Call(box, "msgbox_text");
                box.Close();
            };
            timer.Start();
            // Runs the idle screen's Main on this thread; the message is asserted after Main
            // returns.
            typeof(HomeScreen).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            Assert.Equal("Unable to complete the operation. There are no images to display.", message);
        }

        static void Video() => ShowIdleScreen(form =>
        {
            var player = Field<AxWMPLib.AxWindowsMediaPlayer>(form, "axWindowsMediaPlayer1");
            Assert.True(player.Visible);
            Assert.True(File.Exists(player.URL), player.URL);
            Assert.Equal("idle test.mp4", Path.GetFileName(player.URL.Replace('\\', '/')));
            // uiMode none hides the player's controls, in line with the DisplayVideoBar 0 that
            // WithConfig writes.
            Assert.Equal("none", player.uiMode);
        });

        /// <summary>Runs Program.Main; once the idle screen is up, checks it, then double-clicks the corner logo, which must end Main.</summary>
        static void ShowIdleScreen(Action<HomeScreen> check)
        {
            HomeScreen shown = null;
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // Polled every 300 ms on the UI thread until a visible HomeScreen exists.
                shown = Application.OpenForms.OfType<HomeScreen>().FirstOrDefault(f => f.Visible);
                if (shown == null) return;
                timer.Stop();
                // The double-click sits in finally so Main still ends when a check fails, letting
                // the assertion reach the caller.
                try
                {
                    // The form must exactly fill the working area of the second screen.
                    Assert.Equal(Screen.AllScreens[1].WorkingArea, shown.Bounds);
                    check(shown);
                }
                finally { Support.Call(Field<PictureBox>(shown, "picGemLogo"), "OnDoubleClick", EventArgs.Empty); }
            };
            timer.Start();
            typeof(HomeScreen).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            // A null here means the timer never found the form before Main returned.
            Assert.NotNull(shown);
        }

        static T Field<T>(object target, string name) => (T)Support.Call(target, name);

        /// <summary>
        /// MONO_IOMAP=all lets Mono resolve paths written with backslashes or in the wrong letter
        /// case.
        /// </summary>
        static Process StartIdleScreen() => Process.Start(new ProcessStartInfo("mono", "pDocAnnotatorDuoIdleScreen.exe") { WorkingDirectory = Support.OutputFolder, UseShellExecute = false, EnvironmentVariables = { ["MONO_IOMAP"] = "all" } });

        /// <summary>Writes the Signer settings as the Administrator does (TimeSpan in ms, video bar off), then runs the test.</summary>
        static void WithConfig(string idleDisplayType, Action test)
        {
            // Only the Signer section is written, with TimeSpan 700, DisplayVideoBar 0 and an
            // image folder under CommonApplicationData ending in a backslash.
            File.WriteAllText(ConfigFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><pDocAnnotatorDuoInformation><Signer><IdleDisplayType>" + idleDisplayType
                + "</IdleDisplayType><DisplayVideoBar>0</DisplayVideoBar><TimeSpan>700</TimeSpan><ImageFolderPath>"
                + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\pDoc Annotator Duo\Idle Display\Images\</ImageFolderPath></Signer></pDocAnnotatorDuoInformation>");
            test();
        }
    }
}
