using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace pDocAnnotatorDuoCommon
{
    /// <summary>
    /// Finds the running copies of a program by its process name. Under Mono every program runs
    /// as the mono runtime process, so there a process also matches when the runtime's first
    /// argument is the program's exe (read from /proc/[id]/cmdline).
    /// </summary>
    public static class ProcessFinder
    {
        public static Process[] GetProcessesByName(string processName)
        {
            return Process.GetProcesses().Where(p => IsNamed(p, processName)).ToArray();
        }

        private static bool IsNamed(Process process, string processName)
        {
            try
            {
                string commandLine = "/proc/" + process.Id + "/cmdline";
                string[] arguments = File.Exists(commandLine) ? File.ReadAllText(commandLine).Split('\0') : new string[0];
                return process.ProcessName == processName || Path.GetFileName(arguments.Skip(1).FirstOrDefault(a => !a.StartsWith("-")) ?? string.Empty) == processName + ".exe";
            }
            catch (Exception)
            {
                // The process has ended meanwhile.
                return false;
            }
        }
    }
}
