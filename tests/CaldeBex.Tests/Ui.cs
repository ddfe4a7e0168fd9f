/*
 * Runs WinForms tests on one background STA thread fed by a queue: Run posts a test body there,
 * publishes its Ui as current, and blocks the test thread until the body finishes. A timer on that
 * thread calls Answer on the current Ui, which records and closes message boxes and passes every
 * other open form to the handlers registered with When and CloseWhen. Get, Set, Click and Type
 * reach private members by reflection. Sample writes a text store of folders and items into a
 * fresh temp folder. Parallel tests are switched off because every test shares the static current.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CaldeBex.Tests
{
    // Drives the program's forms as a user does: a UI thread, a timer that answers the dialogs that open, message boxes recorded.
    public class Ui
    {
        /// <summary>
        /// Static and non-public flags are included so private fields and event handlers resolve by
        /// name.
        /// </summary>
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Handlers are tried in registration order; the first that returns true ends the handling
        /// of that form for that tick.
        /// </summary>
        private readonly List<Func<Form, bool>> handlers = new List<Func<Form, bool>>();
        /// <summary>
        /// Every form Answer has observed, kept so Run can also dispose forms that have already
        /// left OpenForms.
        /// </summary>
        private readonly HashSet<Form> seen = new HashSet<Form>();
        /// <summary>
        /// Text of each message box, in the order the boxes were answered; locked in Answer and
        /// SawMessage.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Actions the UI thread runs one at a time, in the order they were added.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        /// <summary>
        /// Null between tests, so timer ticks then do nothing.
        /// </summary>
        private static Ui current;
        /// <summary>
        /// Once one test times out, this stays true, so each later Run throws at once instead of
        /// waiting two more minutes on a thread that is still busy.
        /// </summary>
        private static bool stuck;

        // One UI thread for all tests (Mono's WinForms keeps its timers and queues per thread).
        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                // The timer is created on the UI thread, so its ticks arrive there; they only fire
                // while a body pumps messages, through a modal dialog, a message box or WaitFor,
                // not while the thread blocks on the queue.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += delegate { if (current != null) current.Answer(); };
                timer.Start();
                foreach (Action action in work.GetConsumingEnumerable()) action();
            });
            // As a background thread, it does not keep the test process alive after the last test.
            thread.IsBackground = true;
            // The apartment must be set before Start, and WinForms needs STA.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        // Runs body on the UI thread with the dialog timer going.
        public static void Run(Action<Ui> body)
        {
            // The exception is caught on the UI thread and stored here so it can be rethrown on
            // the test thread.
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                current = new Ui();
                try { body(current); }
                catch (Exception ex) { error = ex; }
                // Dispose every form here: Mono's form finalizers fail when the test domain unloads.
                foreach (Form open in Application.OpenForms.Cast<Form>().Concat(current.seen).ToList()) open.Dispose();
                // Clearing current before signalling stops a late tick from answering forms for a
                // finished test.
                current = null;
                done.Set();
            });
            if (stuck || !done.Wait(TimeSpan.FromMinutes(2)))
            {
                stuck = true;
                throw new TimeoutException("The UI thread is stuck in an earlier test.");
            }
            // ExceptionDispatchInfo rethrows with the original stack trace rather than this
            // line's.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        // When a form of type T opens, act once on it.
        public void When<T>(Action<T> act) where T : Form
        {
            // Each registration acts once at most, even if the form stays visible over many ticks.
            bool done = false;
            handlers.Add(form =>
            {
                if (done || !(form is T) || !form.Visible) return false;
                done = true;
                // BeginInvoke queues the action to run after the tick returns, so act can open
                // modal forms without nesting inside Answer.
                form.BeginInvoke(new Action(() => act((T)form)));
                return true;
            });
        }

        // Closes a form of type T once the condition holds.
        public void CloseWhen<T>(Func<bool> condition) where T : Form
        {
            handlers.Add(form =>
            {
                // There is no once-only flag here, so Close is queued on each tick while the form
                // is visible and the condition holds.
                if (!(form is T) || !form.Visible || !condition()) return false;
                form.BeginInvoke(new Action(form.Close));
                return true;
            });
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                seen.Add(form);
                // Message boxes are recognised by type name alone.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    // The Tag marks a box already recorded, since it can stay open for another
                    // tick before Close runs; boxes not yet shown are skipped.
                    if (form.Tag as string == "answered" || !form.IsHandleCreated || !form.Visible) continue;
                    form.Tag = "answered";
                    lock (Messages) Messages.Add((string)Get(form, "msgbox_text"));
                    form.BeginInvoke(new Action(form.Close));
                    continue;
                }
                // A copy is iterated so that a handler can register further handlers while the
                // loop runs.
                foreach (Func<Form, bool> handler in handlers.ToList())
                {
                    if (handler(form)) break;
                }
            }
        }

        // Pumps messages until the condition holds.
        public void WaitFor(Func<bool> condition, int seconds = 60)
        {
            // Application.DoEvents lets timer ticks and queued BeginInvoke actions run during the
            // wait; the timeout message lists what was recorded so far.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("Waited in vain; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public bool SawMessage(string text)
        {
            // Matches a substring anywhere in any recorded message.
            lock (Messages) return Messages.Any(m => m.Contains(text));
        }

        public static object Get(object target, string name)
        {
            // The lookup walks up the base types, because GetField and GetProperty do not return
            // private members declared on a base class; at each level a field wins over a
            // property.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, All);
                if (field != null) return field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, All);
                if (property != null) return property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Get(target, name);
        }

        public static void Set(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, All);
                if (field != null) { field.SetValue(target, value); return; }
                PropertyInfo property = type.GetProperty(name, All);
                if (property != null) { property.SetValue(target, value); return; }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        // Clicks a handler of the form's, as its button does.
        public static void Click(object target, string handler)
        {
            // The handler runs synchronously, with the target passed as the sender and
            // EventArgs.Empty as the event arguments.
            target.GetType().GetMethod(handler, All).Invoke(target, new object[] { target, EventArgs.Empty });
        }

        public static void Type(object form, string textBox, string text)
        {
            // Setting Text raises the control's TextChanged handlers, as typing would.
            Get<Control>(form, textBox).Text = text;
        }
    }

    // Makes the test stores and folders.
    public static class Sample
    {
        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets its own
            // folder.
            string path = Path.Combine(Path.GetTempPath(), "torvinia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        // A store with mails (with attachments, one named with its folder; a subject with characters Windows forbids in file names), a sub-folder, a contact, an appointment, a task and a folder of 35 mails.
        public static string Store()
        {
            // The header line and store section come first, and folders are written before the
            // items that name them.
            StringBuilder text = new StringBuilder("TORVINIA-STORE 1\n[store]\nDisplayName=Sample\n");
            Folder(text, "Inbox", "IPF.Note");
            Item(text, "Inbox", "IPM.Note", "Quarterly report", "Recipient=TO|Bob Stone|bob@example.com\nRecipient=CC|Carol Reed|carol@example.com\nBody=Numbers inside.\nAttachment=report.txt|" + Convert.ToBase64String(Encoding.UTF8.GetBytes("Q3: 42")));
            Item(text, "Inbox", "IPM.Note", "Lunch \"Friday\" *2pm* | Room 4", "Recipient=TO|Bob Stone|bob@example.com\nBodyHtml=<p>At noon?</p>\nAttachment=scans/page1.txt|cGFnZSAx\nAttachment=notes.txt|bm90ZXM=");
            Folder(text, "Inbox/Projects", "IPF.Note");
            Item(text, "Inbox/Projects", "IPM.Note", "Kick-off", "Body=Monday.");
            Folder(text, "Contacts", "IPF.Contact");
            Item(text, "Contacts", "IPM.Contact", "Dana Fox", "NameInfo.DisplayName=Dana Fox\nNameInfo.GivenName=Dana\nNameInfo.Surname=Fox\nProfessionalInfo.CompanyName=Fox Ltd\nProfessionalInfo.Title=Director\nElectronicAddresses.Email1.EmailAddress=dana@example.com\nTelephones.MobileTelephoneNumber=+44 7700 900123\nPhysicalAddresses.HomeAddress.City=Leeds\nPhysicalAddresses.HomeAddress.Country=United Kingdom\nPhysicalAddresses.HomeAddress.CountryCode=GB");
            Folder(text, "Calendar", "IPF.Appointment");
            Item(text, "Calendar", "IPM.Appointment", "Review meeting", "StartDate=2024-03-04T10:00:00\nEndDate=2024-03-04T11:00:00\nLocation=Room 4");
            Folder(text, "Tasks", "IPF.Task");
            Item(text, "Tasks", "IPM.Task", "File taxes", "StartDate=2024-04-01T09:00:00\nDueDate=2024-04-30T17:00:00");
            Folder(text, "Bulk", "IPF.Note");
            for (int i = 1; i <= 35; i++) Item(text, "Bulk", "IPM.Note", "Bulk mail " + i, "Body=Number " + i);
            // Each store file gets its own new folder.
            string path = Path.Combine(NewFolder(), "sample.ost");
            File.WriteAllText(path, text.ToString());
            return path;
        }

        private static void Folder(StringBuilder text, string path, string containerClass)
        {
            text.Append("[folder]\nPath=" + path + "\nContainerClass=" + containerClass + "\n");
        }

        private static void Item(StringBuilder text, string folder, string messageClass, string subject, string more)
        {
            // Every item shares the same sender and delivery time; more adds the item's own lines,
            // such as recipients, body and attachments.
            text.Append("[item]\nFolder=" + folder + "\nMessageClass=" + messageClass + "\nSubject=" + subject + "\nSenderName=Alice Green\nSenderEmailAddress=alice@example.com\nDeliveryTime=2024-01-02T10:00:00\n" + more + "\n");
        }
    }
}
