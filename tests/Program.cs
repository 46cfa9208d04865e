using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Xunit;

namespace CSHotkey.Tests
{
    /// <summary>
    /// Runs each [Fact] of this assembly in a process of its own, as the program has one process
    /// with one single-instance mutex and one message loop, and prints "N passed, N failed".
    /// A test that is not done in a minute fails. Given a test's name, runs that test on the main
    /// thread.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            var tests = typeof(Program).Assembly.GetTypes().OrderBy(type => type.Name)
                .SelectMany(type => type.GetMethods().Where(method => method.IsDefined(typeof(FactAttribute))).OrderBy(method => method.MetadataToken));
            if (args.Length == 1)
                return Run(tests.Single(method => method.DeclaringType.Name + "." + method.Name == args[0]));

            int passed = 0, failed = 0;
            foreach (var test in tests)
            {
                var name = test.DeclaringType.Name + "." + test.Name;
                var process = Process.Start(new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                    "\"" + Assembly.GetEntryAssembly().Location + "\" " + name) { UseShellExecute = false });
                if (!process.WaitForExit(60000))
                    process.Kill();
                process.WaitForExit();
                if (process.ExitCode == 0)
                    passed++;
                else
                    failed++;
                Console.WriteLine("{0} {1}", process.ExitCode == 0 ? "PASS" : "FAIL", name);
            }
            Console.WriteLine("{0} passed, {1} failed", passed, failed);
            return failed == 0 ? 0 : 1;
        }

        static int Run(MethodInfo method)
        {
            var test = Activator.CreateInstance(method.DeclaringType);
            try
            {
                method.Invoke(test, null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return 1;
            }
            finally
            {
                (test as IDisposable)?.Dispose();
            }
        }
    }
}
