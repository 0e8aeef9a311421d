using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

// The tests run one at a time: most share the program's settings in the registry, and under Mono
// CreateObject finds the stand-in for Excel by loading every assembly in the folder, which a
// profile test doing beside a report test has failed to do.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace EvveVan.Tests
{
    /// <summary>
    /// Runs code as the program runs it, and reaches the forms' private fields and handlers, which
    /// the program's own events call.
    /// </summary>
    static class AsTheProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Mono's Application.StartupPath is the folder of the process's first argument, which
        /// under dotnet test is the SDK's test host; the program runs the converter from its own
        /// folder, so the body runs with that argument set to the program in the tests' folder.
        /// Forms post their workers' completion to this thread, as to the program's.
        /// </summary>
        public static void Run(Action body)
        {
            string[] args = Environment.GetCommandLineArgs();
            string[] programArgs = (string[])args.Clone();
            programArgs[0] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvveVan.exe");
            SynchronizationContext previous = SynchronizationContext.Current;
            mono_runtime_set_main_args(programArgs.Length, programArgs);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                body();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
                mono_runtime_set_main_args(args.Length, args);
            }
        }

        public static T Field<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, Any).GetValue(obj);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, Any).Invoke(obj, args);
        }

        /// <summary>
        /// Runs the form's messages until its workers are done, the ones their completion starts
        /// included.
        /// </summary>
        public static void Pump(object form, params string[] workers)
        {
            while (workers.Any(worker => Field<BackgroundWorker>(form, worker).IsBusy))
                Application.DoEvents();
        }
    }
}
