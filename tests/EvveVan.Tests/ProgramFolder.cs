using System;
using System.IO;
using System.Runtime.InteropServices;

namespace EvveVan.Tests
{
    /// <summary>
    /// Mono's Application.StartupPath is the folder of the process's first argument, which under
    /// dotnet test is the SDK's test host. The program runs the converter from its own folder, so
    /// code that reads test files runs with that argument set to the program in the tests' folder.
    /// </summary>
    static class ProgramFolder
    {
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public static void Run(Action body)
        {
            string[] args = Environment.GetCommandLineArgs();
            string[] programArgs = (string[])args.Clone();
            programArgs[0] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvveVan.exe");
            mono_runtime_set_main_args(programArgs.Length, programArgs);
            try
            {
                body();
            }
            finally
            {
                mono_runtime_set_main_args(args.Length, args);
            }
        }
    }
}
