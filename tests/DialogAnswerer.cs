using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CALLEMEX;

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs a screen opens, as a user would: a timer on the UI thread finds the open dialog,
    /// records its text and lets the handler fill it in; message boxes get OK (or Yes).
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        public List<string> Messages { get; } = new List<string>();
        private readonly Timer _timer = new Timer { Interval = 100 };

        public DialogAnswerer(Func<Form, bool> handler = null)
        {
            _timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        Messages.Add(MessageText(f));
                        var buttons = (f.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as Button[]) ?? AllControls(f).OfType<Button>();
                        var ok = buttons.FirstOrDefault(b => b != null && (b.Text == "OK" || b.Text == "Yes"));
                        if (ok != null) ok.PerformClick(); else f.Close();
                    }
                    else if (handler != null && f.Modal && handler(f))
                    {
                        return;
                    }
                }
            };
            _timer.Start();
        }

        private static string MessageText(Form f)
        {
            var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return (field?.GetValue(f) as string) ?? f.Text;
        }

        public static IEnumerable<Control> AllControls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));

        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        public static object Call(object o, string name, params object[] args)
        {
            try { return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Shows a main window and opens the screen of the kinocd from its menu (StartKino) as a user does.</summary>
        public static (FormCallemexMain, T) OpenMenu<T>(string kinoCd) where T : Form
        {
            var main = new FormCallemexMain();
            main.Show();
            DataRow row = DbAccess.GetInstance().ExecuteQuery("MenuMaster.GetMenu", new Dictionary<string, object> { { "kengengrp", "1" } })
                .AsEnumerable().First(r => (string)r["kinocd"] == kinoCd);
            Call(Field<FormMainMenu>(main, "_menuDlg"), "StartKino", row);
            return (main, main.dockPanel2.Documents.OfType<T>().Single());
        }

        public void Dispose() => _timer.Dispose();
    }
}
