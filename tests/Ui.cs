using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Drives the modal windows that a screen opens while a test clicks it: each message box is
    /// answered (OK unless told otherwise) and its text kept; each other dialog is handed to the
    /// next handler. A timer finds them from inside the dialog's own message loop.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 40 };
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Queue<Action<Form>> dialogs = new Queue<Action<Form>>();
        private readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        public readonly List<string> Messages = new List<string>();
        private Exception error;

        public Ui()
        {
            foreach (Form f in Application.OpenForms) seen.Add(f);
            timer.Tick += Tick;
            timer.Start();
        }

        public Ui Dialog(Action<Form> handler)
        {
            dialogs.Enqueue(handler);
            return this;
        }

        public Ui Answer(DialogResult answer)
        {
            answers.Enqueue(answer);
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (seen.Contains(f) || !f.Visible || !f.Modal) continue;
                seen.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(f));
                    f.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                }
                else
                {
                    // Run outside the timer's tick, so that a message box that the handler
                    // causes is answered too.
                    Action<Form> handler = dialogs.Count > 0 ? dialogs.Dequeue() : null;
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        try
                        {
                            if (handler == null) throw new InvalidOperationException("unexpected dialog " + f.Text);
                            handler(f);
                        }
                        catch (Exception ex)
                        {
                            error = error ?? ex;
                            f.Close();
                        }
                    }));
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            if (error != null) throw new InvalidOperationException("a dialog failed", error);
        }

        /// <summary>A control or component that a form holds in a field.</summary>
        public static T Get<T>(object form, string field)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, field);
        }

        public static void Click(object form, string field)
        {
            object item = Get<object>(form, field);
            if (item is ToolStripItem tool) tool.PerformClick();
            else ((Button)item).PerformClick();
        }

        /// <summary>Types a path into a file dialog and presses its Open or Save button.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            List<Control> controls = dialog.Controls.Cast<Control>().ToList();
            controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        }

        /// <summary>Presses a key in a control.</summary>
        public static void Key(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>Lets the forms handle what is waiting in the message queue.</summary>
        public static void Pump()
        {
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }
    }
}
