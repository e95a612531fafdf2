/*
 * Shared helpers for the UI tests, which run one at a time because the assembly disables test
 * parallelisation and they share the viewer's folder and static state. TestDomain runs once when
 * the module loads. Dialogs answers modal forms from a WinForms timer while a blocking call runs,
 * and Priv reaches private members by reflection. AppFolder resets the viewer's history, temp
 * folder and open-mode flag, and PdfText reads page text through PDFium's native API.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using QUANETIX.BT.Common;
using QUANETIX.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declared here so the compiler, which matches the attribute by its full name, accepts
    /// ModuleInitializer on a framework that lacks the type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace QUANETIX.FT.Tests
{
    internal static class TestDomain
    {
        /// <summary>
        /// The runner's AppDomain base has no trailing separator under Mono, while the viewer's code
        /// appends file names to it directly, as it can on the program's own domain: add one.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            // If the non-public property is absent, the lookup yields null and the base is left
            // unchanged.
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(AppDomain.CurrentDomain);
            if (setup != null && !setup.ApplicationBase.EndsWith("/")) setup.ApplicationBase += "/";
        }
    }

    /// <summary>Answers the modal message dialogs that a call opens, so no test waits on one.</summary>
    public static class Dialogs
    {
        /// <summary>
        /// The timer runs on the UI thread, so it ticks only while action pumps messages, as a
        /// modal dialog's loop does. Each tick answers every modal form open at that moment. The
        /// result has one entry per message dialog answered, with its labels joined by "|", and is
        /// empty if none appeared.
        /// </summary>
        public static List<string> Answer(bool yes, Action action)
        {
            var messages = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
                    {
                        if (form is UIMessageForm)
                        {
                            // Controls[0] is taken as the holder of the message labels, which are
                            // joined in control order.
                            messages.Add(string.Join("|", form.Controls[0].Controls.OfType<Label>().Select(l => l.Text)));
                            // Setting DialogResult ends that form's ShowDialog with OK or Cancel
                            // and returns control to the code that opened it.
                            form.DialogResult = yes ? DialogResult.OK : DialogResult.Cancel;
                        }
                        else
                        {
                            // a file or folder dialog takes what it has selected
                            form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.Text == "Open")?.PerformClick();
                        }
                    }
                };
                timer.Start();
                // The timer is disposed once action returns, so dialogs opened later are not
                // answered.
                action();
            }
            return messages;
        }

        /// <summary>Runs the call while a timer acts on the first modal form of type T.</summary>
        public static void WithModal<T>(Action<T> act, Action call) where T : Form
        {
            // Unlike Answer, the timer stops at the first match, so act runs once, and dialogs
            // opened afterwards are left alone; if no modal T appears, act never runs.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                    if (form == null) return;
                    timer.Stop();
                    act(form);
                };
                timer.Start();
                call();
            }
        }
    }

    /// <summary>
    /// Looks members up by name across instance, static, public and non-public bindings; a Type
    /// passed as target reaches static members.
    /// </summary>
    public static class Priv
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string name)
        {
            var type = target as Type ?? target.GetType();
            var instance = target is Type ? null : target;
            // A field is tried before a property. If neither exists, null is cast to T, which
            // throws for a value type.
            return (T)(type.GetField(name, Flags)?.GetValue(instance) ?? type.GetProperty(name, Flags)?.GetValue(instance));
        }

        public static object Call(object target, string name, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            var instance = target is Type ? null : target;
            // GetMethod throws on an overloaded name, and an exception from the invoked method
            // arrives wrapped in TargetInvocationException.
            return type.GetMethod(name, Flags).Invoke(instance, args);
        }
    }

    /// <summary>Clears what the viewer keeps in its folder between tests: history and unpacked files.</summary>
    public static class AppFolder
    {
        public static string HistoryFile => Path.Combine(PathHelper.AppDir, "History.xml");

        public static void Reset()
        {
            // File.Delete does nothing when the file is missing, so Reset also works on a first
            // run.
            File.Delete(HistoryFile);
            // The flag is static, so without this reset it would carry over from an earlier test
            // in the same process.
            QUANETIX.FT.App.FormMain._isDoubleClickOpenMode = false;
            FileHelper.DeleteDir(PathHelper.AppTemporaryDir);
            // Forms left open by earlier tests are hidden, not disposed.
            Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToList().ForEach(f => f.Hide());
        }

        public static string NewDir()
        {
            // A new GUID per call gives each caller a folder no other call shares.
            var dir = Path.Combine(Path.GetTempPath(), "ft-tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>The text of a PDF page as PDFium reads it, for what a report prints.</summary>
    public static class PdfText
    {
        [DllImport("pdfium")] private static extern void FPDF_InitLibrary();
        [DllImport("pdfium")] private static extern IntPtr FPDF_LoadDocument(byte[] path, string password);
        [DllImport("pdfium")] private static extern void FPDF_CloseDocument(IntPtr document);
        [DllImport("pdfium")] private static extern IntPtr FPDF_LoadPage(IntPtr document, int index);
        [DllImport("pdfium")] private static extern void FPDF_ClosePage(IntPtr page);
        [DllImport("pdfium")] private static extern IntPtr FPDFText_LoadPage(IntPtr page);
        [DllImport("pdfium")] private static extern void FPDFText_ClosePage(IntPtr text);
        [DllImport("pdfium")] private static extern int FPDFText_CountChars(IntPtr text);
        [DllImport("pdfium")] private static extern int FPDFText_GetText(IntPtr text, int start, int count, byte[] result);

        /// <summary>Page 1 is the first.</summary>
        public static string Of(string path, int page)
        {
            FPDF_InitLibrary();
            // The path is passed as UTF-8 bytes with a trailing NUL, because the native call takes
            // a NUL-terminated path.
            var document = FPDF_LoadDocument(System.Text.Encoding.UTF8.GetBytes(path + "\0"), null);
            var handle = FPDF_LoadPage(document, page - 1);
            var text = FPDFText_LoadPage(handle);
            // GetText writes UTF-16 units followed by a NUL, so the buffer holds CountChars + 1
            // two-byte units: 10 characters need 22 bytes.
            var buffer = new byte[(FPDFText_CountChars(text) + 1) * 2];
            var written = FPDFText_GetText(text, 0, buffer.Length / 2 - 1, buffer);
            FPDFText_ClosePage(text);
            FPDF_ClosePage(handle);
            FPDF_CloseDocument(document);
            // written includes the NUL, so one unit is dropped: 11 written gives 20 bytes, which
            // is ten characters. Max keeps a zero return from going negative.
            return System.Text.Encoding.Unicode.GetString(buffer, 0, Math.Max(0, written - 1) * 2);
        }
    }
}
