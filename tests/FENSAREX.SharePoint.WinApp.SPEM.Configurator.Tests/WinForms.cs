using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SpemWinAppTests
{
    /// <summary>
    /// Answers the message boxes a program shows while it is alive (a timer on the thread that
    /// created it closes each box with Answer), so modal loops end; keeps the boxes' texts.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.Yes;

        public MessageBoxes()
        {
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = Answer;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    internal static class WinForms
    {
        /// <summary>Runs the message loop until the condition holds (or the time is up).</summary>
        public static void PumpUntil(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump()
        {
            PumpUntil(() => false, 0);
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void SetStatic(Type type, string name, object value)
        {
            type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }
    }
}
