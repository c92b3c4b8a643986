/*
 * Runs a timer on a thread-pool thread, first after 200 ms and then every 200 ms, that scans the
 * open forms and answers each new message box or file dialog once. The click is posted to the
 * form's own UI thread with BeginInvoke. Message texts go to Messages and the names the file
 * dialogs proposed go to Proposed, both under a lock so that Said can read them while the timer
 * runs. Files is consumed front to back, one path per dialog. Dispose stops the timer, so only
 * dialogs that appear while the driver lives are answered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AtomConfigurator.Tests
{
    /// <summary>
    /// Answers the message boxes and file dialogs that the program's handlers open, as a user
    /// would: a message box is recorded and confirmed, a file dialog gets the next queued path
    /// (a null path cancels it).
    /// </summary>
    public sealed class DialogDriver : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<string> Files = new Queue<string>();
        /// <summary>The file names the file dialogs proposed before the queued path was typed in.</summary>
        public readonly List<string> Proposed = new List<string>();
        /// <summary>Answers No where a message box asks, instead of OK or Yes (Mono's No button is named so).</summary>
        public bool AnswerNo;
        private readonly System.Threading.Timer timer;
        /// <summary>
        /// Forms already answered. A form stays in OpenForms until its posted click runs, and this
        /// set keeps a later tick from answering it twice.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();

        public DialogDriver(params string[] files)
        {
            foreach (string f in files) Files.Enqueue(f);
            timer = new System.Threading.Timer(_ => Tick(), null, 200, 200);
        }

        private void Tick()
        {
            Form[] forms;
            // The list is read from the timer thread while the UI thread may be opening or closing
            // forms, so any failure here just skips this tick.
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); } catch (Exception) { return; }
            foreach (Form form in forms)
            {
                string type = form.GetType().FullName;
                if (handled.Contains(form) || !form.IsHandleCreated || !form.Visible) continue;
                if (type.Contains("MessageBox"))
                {
                    handled.Add(form);
                    // The box text is not read through a public member: every private string field
                    // of the box is joined with spaces, so Said matches on any part of them.
                    lock (Messages)
                        Messages.Add(string.Join(" ", form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))));
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        // With AnswerNo the button labelled No is chosen, else one whose
                        // DialogResult is OK or Yes; failing both, the first button found is
                        // clicked, and a box with no button is closed.
                        Button ok = All(form).OfType<Button>().FirstOrDefault(b => AnswerNo ? b.Text == "No"
                                : b.DialogResult == DialogResult.OK || b.DialogResult == DialogResult.Yes)
                            ?? All(form).OfType<Button>().FirstOrDefault();
                        if (ok != null) ok.PerformClick(); else form.Close();
                    });
                }
                else if (type.EndsWith("CommonDialog+DialogForm") && Files.Count > 0)
                {
                    // A file dialog that opens while Files is empty is left alone until a later
                    // tick.
                    handled.Add(form);
                    string path = Files.Dequeue();
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        // The editable combo box is the file name field; its text before the
                        // queued path replaces it is what Proposed records.
                        ComboBox name = All(form).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        lock (Proposed) Proposed.Add(name.Text);
                        name.Text = path ?? "";
                        Button accept = path == null ? All(form).OfType<Button>().First(b => b.Text == "Cancel")
                            : form.AcceptButton as Button ?? All(form).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save");
                        accept.PerformClick();
                    });
                }
            }
        }

        public bool Said(string text)
        {
            lock (Messages) return Messages.Any(m => m.Contains(text));
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each control before its children, so nested
        /// buttons and combo boxes are found too.
        /// </summary>
        private static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control x in All(child)) yield return x;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
