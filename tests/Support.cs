using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pDocAnnotatorDuoTests
{
    /// <summary>
    /// Runs a job in a process of its own started from the output folder, as the programs are:
    /// the originators find the TD, the idle screen and the viewer beside their own exe.
    /// </summary>
    public static class Support
    {
        public static readonly string Exe = new Uri(typeof(Support).Assembly.CodeBase).LocalPath;
        public static readonly string OutputFolder = Path.GetDirectoryName(Exe);
        public static readonly string DataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/pDoc Annotator Duo";

        /// <summary>Runs the static method "Class.Method" of this assembly in a new process; returns what it printed.</summary>
        public static string RunInOwnProcess(string scenario, int timeoutSeconds = 120)
        {
            var start = new ProcessStartInfo("mono", "\"" + Exe + "\" " + scenario)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = OutputFolder
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(timeoutSeconds * 1000)) { process.Kill(); throw new TimeoutException(scenario + " did not finish"); }
                Assert.True(process.ExitCode == 0, scenario + " failed:\n" + output.Result + error.Result);
                return output.Result;
            }
        }

        /// <summary>The entry point of the process that RunInOwnProcess starts.</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            var dot = args[0].LastIndexOf('.');
            var type = typeof(Support).Assembly.GetType(args[0].Substring(0, dot), true);
            try
            {
                type.GetMethod(args[0].Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                return 0;
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine(ex.InnerException);
                return 1;
            }
        }

        /// <summary>Calls a member that is not public: a method, or a field or property when no args are given.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            var type = target as Type ?? target.GetType();
            var instance = target is Type ? null : target;
            var method = type.GetMethod(name, flags);
            if (method != null) return method.Invoke(instance, args);
            var field = type.GetField(name, flags);
            if (field != null) return field.GetValue(instance);
            return type.GetProperty(name, flags).GetValue(instance);
        }

        /// <summary>Keeps the text of each message box and clicks Yes or OK; a file dialog opens the file in browse.</summary>
        public static void Answer(Type mainForm, List<string> messages, string browse)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !mainForm.IsInstanceOfType(f)).ToArray())
            {
                List<Control> controls = Controls(form).ToList();
                Button button(string text) => controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text);
                object text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                if (text != null)
                {
                    messages.Add((string)text);
                    (button("Yes") ?? button("OK")).PerformClick();
                }
                else if (button("Open") != null)
                {
                    controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = browse;
                    button("Open").PerformClick();
                }
            }
        }

        public static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        /// <summary>Lets queued window messages run, so that handlers raised by the code under test complete.</summary>
        public static void Pump(int milliseconds = 200)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }
    }

    /// <summary>
    /// Each test starts from the shipped settings (setup/SignatureParam.xml, no ConfigurationData.xml,
    /// no certificate) and puts the machine's own files back afterwards.
    /// </summary>
    public abstract class KnownDataFiles : IDisposable
    {
        static readonly string[] Names = { "ConfigurationData.xml", "SignatureParam.xml", "pDocAnnotatorDuo.pfx" };
        readonly Dictionary<string, byte[]> _machine = new Dictionary<string, byte[]>();

        protected KnownDataFiles()
        {
            foreach (string path in Names.Select(n => Path.Combine(Support.DataFolder, n)))
            {
                _machine[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
                File.Delete(path);
            }
            File.Copy(Path.Combine(Support.OutputFolder, "..", "setup", "SignatureParam.xml"), Path.Combine(Support.DataFolder, "SignatureParam.xml"));
        }

        public virtual void Dispose()
        {
            foreach (KeyValuePair<string, byte[]> file in _machine)
            {
                if (file.Value == null) { File.Delete(file.Key); }
                else { File.WriteAllBytes(file.Key, file.Value); }
            }
        }
    }
}
