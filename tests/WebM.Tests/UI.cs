using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace WebM.Tests
{
    // Drives the program's forms as a user's clicks do: their handlers are private, and BackgroundWorker
    // completions and Invoke calls run on the message loop, which a test pumps itself.
    public static class UI
    {
        // Pumps the message loop until the condition holds, at most the given seconds; returns the condition.
        public static bool waitFor(Func<bool> condition, int seconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        // Calls a private method (a handler, as the control wired to it would), keeping the handler's own stack trace.
        public static object call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        // Reads a private field (a control or a worker of the form).
        public static T field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
