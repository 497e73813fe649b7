using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DigestClient;
using Iveonik.Controls;
using Microsoft.Win32;
using Ralrilor.Common;
using Ralrilor.Digest;
using Ralrilor.Digest.DesktopForms;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The main window's jobs through DesktopMainForm itself (run under xvfb-run): sources, digest,
    /// save and open, zoom, and what the window keeps between runs.
    /// </summary>
    public class MainFormTests
    {
        private static readonly string _dataDir = Path.Combine(Path.GetTempPath(), "DesktopTests_data_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The main window as Program makes it, with its processing dialog over the DigestClient
        /// processor; the quick help stays off so that nothing waits for a user.
        /// </summary>
        private class TestForm : DesktopMainForm
        {
            public TestForm(string[] args)
                : base(args)
            {
                _InteractionForm = new GetDigestForm(new DigestProcessorAsync(), Assembly.GetExecutingAssembly());
            }

            public DigestRibbonPanel Panel
            {
                get { return digestRibbonPanel; }
            }
        }

        private static TestForm NewForm()
        {
            if (IOSync.CurrentDataDirectory == null)
            {
                Directory.CreateDirectory(_dataDir);
                IOSync.CurrentDataDirectory = _dataDir;
            }
            if (Product.ActiveProduct == null)
            {
                Product.ActiveProduct = new Product(ProductsID.DigestDesktop, Registry.CurrentUser.CreateSubKey(@"Software\DesktopTests"));
            }
            SettingsFormManager.Instance.ShowQuickHelpInfo = false;
            return new TestForm(new string[0]);
        }

        private static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? typeof(DesktopMainForm);
            MethodInfo info = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            return info.Invoke(target is Type ? null : target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)typeof(DesktopMainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Presses the named buttons, one on each dialog or message that opens, in order.
        /// </summary>
        private static System.Windows.Forms.Timer PressOnOpeningForms(params string[] buttons)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            List<Form> done = new List<Form>();
            int next = 0;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    Button button = next < buttons.Length && form.Visible && !done.Contains(form) ? FindButton(form, buttons[next]) : null;
                    if (button != null)
                    {
                        done.Add(form);
                        next++;
                        form.BeginInvoke((MethodInvoker)button.PerformClick);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        private static Button FindButton(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                Button button = control as Button ?? FindButton(control, text);
                if (button != null && button.Text.Replace("&", "") == text)
                {
                    return button;
                }
            }
            return null;
        }

        private static string WriteSource(string name, string text)
        {
            string dir = Path.Combine(Path.GetTempPath(), "DesktopTests_src");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static TextProcessingResult MakeDigest(IEnumerable<BaseSourceItem> sources)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            GetDigestForm dialog = new GetDigestForm(new DigestProcessorAsync(), Assembly.GetExecutingAssembly());
            Assert.Equal(DialogResult.OK, dialog.ShowDialog(null, sources, new TextProcessParams()));
            return dialog.TextProcessingResult;
        }

        /// <summary>
        /// Open sources replaces the list and enables making a digest; Append adds to it.
        /// </summary>
        [Fact]
        public void OpenAndAppendSources_FillTheSourceList()
        {
            using (TestForm form = NewForm())
            {
                Call(form, "OpenSources", new List<string> { WriteSource("a.txt", "One."), WriteSource("b.txt", "Two.") });
                Call(form, "LoadFiles", new List<string> { WriteSource("c.txt", "Three.") });

                Assert.Equal(3, form.Panel.Files.Count);
                Assert.True(Field<ButtonItem>(form, "makeDigestQuickStart").Enabled);
            }
        }

        /// <summary>
        /// The processing dialog makes a digest of a file and a clipboard text, one document each.
        /// </summary>
        [Fact]
        public void ProcessingDialog_MakesDigestOfFileAndClipboardText()
        {
            string file = WriteSource("solar.txt", "Solar power grows fast. Solar panels are cheap. The sun shines on solar panels.");

            TextProcessingResult result = MakeDigest(new BaseSourceItem[]
            {
                new FileItem(file), new ClipboardItem("Wind power is clean. Wind turbines are tall.")
            });

            Assert.Equal(2, result.Documents.Count);
        }

        /// <summary>
        /// Cancel in the processing dialog; the cancelled run ends while its message is still
        /// open, and after OK the dialog closes.
        /// </summary>
        [Fact]
        public void CancelledRun_EndingUnderItsMessage_ClosesDialogAfterOk()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            GetDigestForm dialog = new GetDigestForm(new DigestProcessorAsync(), Assembly.GetExecutingAssembly());
            List<BaseSourceItem> sources = new List<BaseSourceItem>();
            for (int i = 0; i < 40; i++)
            {
                sources.Add(new ClipboardItem(new StringBuilder().Insert(0, "Solar panels turn the light of the sun into power. ", 2000).ToString()));
            }
            Form message = null;
            bool closedByTest = false;
            int step = 0;
            DateTime since = DateTime.Now;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                double seconds = (DateTime.Now - since).TotalSeconds;
                if (step == 0 && dialog.Visible)
                {
                    step = 1;
                    dialog.BeginInvoke((MethodInvoker)(() => ((Button)dialog.Controls["button1"]).PerformClick()));
                }
                else if (step == 1)
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form != dialog && form.Visible)
                        {
                            message = form;
                            step = 2;
                            since = DateTime.Now;
                        }
                    }
                }
                else if (step == 2 && seconds > 2)
                {
                    // The cancelled run has ended meanwhile; OK is pressed now.
                    foreach (Control control in message.Controls)
                    {
                        if (control is Button && control.Text == "OK")
                        {
                            ((Button)control).PerformClick();
                        }
                    }
                    step = 3;
                    since = DateTime.Now;
                }
                else if (step == 3 && seconds > 5)
                {
                    // A dialog left open is closed here, so that the test fails instead of hanging.
                    closedByTest = true;
                    message.Close();
                    dialog.Close();
                }
            };
            timer.Start();

            dialog.ShowDialog(null, sources, new TextProcessParams());
            timer.Stop();

            Assert.NotNull(message);
            Assert.False(closedByTest);
            Assert.False(dialog.Visible);
        }

        /// <summary>
        /// A query over the size limit is not sent; after its message the dialog answers Cancel.
        /// </summary>
        [Fact]
        public void ProcessingDialog_QueryOverSizeLimit_IsCancelled()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            GetDigestForm dialog = new GetDigestForm(new DigestProcessorAsync(), Assembly.GetExecutingAssembly());
            string text = new string('a', DigestProcessorAsync.MaxQuerySize + 1);
            System.Windows.Forms.Timer timer = PressOnOpeningForms("OK");

            DialogResult result = dialog.ShowDialog(null, new BaseSourceItem[] { new ClipboardItem(text) }, new TextProcessParams());
            timer.Stop();

            Assert.Equal(DialogResult.Cancel, result);
        }

        /// <summary>
        /// A run stopped with Abort at a missing source keeps the digest made before, still
        /// unsaved.
        /// </summary>
        [Fact]
        public void AbortedRun_KeepsTheUnsavedDigest()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (TestForm form = NewForm())
            {
                form.Panel.Files.Add(new FileItem(WriteSource("first.txt", "Tides rise twice a day. The moon pulls the tides.")));
                Call(form, "getDigestCommand_Executed", form, EventArgs.Empty);
                TextProcessingResult digest = form.Panel.TextProcessingResult;
                form.Panel.Files.Add(new FileItem(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt")));
                System.Windows.Forms.Timer timer = PressOnOpeningForms("Abort");

                Call(form, "getDigestCommand_Executed", form, EventArgs.Empty);
                timer.Stop();

                Assert.NotNull(digest);
                Assert.Same(digest, form.Panel.TextProcessingResult);
                Assert.Equal("DigestGenerated", Field<object>(form, "_digestState").ToString());
            }
        }

        /// <summary>
        /// A saved digest opens again in the window with its documents.
        /// </summary>
        [Fact]
        public void SavedDigest_OpensInTheWindow()
        {
            TextProcessingResult digest = MakeDigest(new BaseSourceItem[] { new ClipboardItem("Rain falls. Rain makes rivers. Rivers reach the sea.") });
            string path = Path.Combine(Path.GetTempPath(), "DesktopTests_" + Guid.NewGuid().ToString("N") + ".digest");
            Call(typeof(DesktopMainForm), "SaveDigest", digest, path);

            using (TestForm form = NewForm())
            {
                Call(form, "LoadDigestFile", path);

                Assert.Equal(digest.Documents[0].Name, form.Panel.TextProcessingResult.Documents[0].Name);
                Assert.False(Field<ButtonItem>(form, "makeDigestQuickStart").Enabled);
            }
        }

        /// <summary>
        /// A save whose write fails is reported and answers Cancel, so the digest still counts
        /// as unsaved.
        /// </summary>
        [Fact]
        public void SaveDigest_FailedWrite_AnswersCancel()
        {
            TextProcessingResult digest = MakeDigest(new BaseSourceItem[] { new ClipboardItem("Snow falls. Snow melts in spring.") });
            using (TestForm form = NewForm())
            {
                form.Panel.Show(digest);
                Field<SaveFileDialog>(form, "saveDigestFileDialog").FileName = "/proc/DesktopTests.digest";
                System.Windows.Forms.Timer timer = PressOnOpeningForms("Save", "OK");

                object result = Call(form, "TrySaveDigest");
                timer.Stop();

                Assert.Equal(DialogResult.Cancel, result);
            }
        }

        /// <summary>
        /// An existing file that is not a digest, given as the only argument, opens as a source.
        /// </summary>
        [Fact]
        public void CommandLine_SourceFile_OpensAsSource()
        {
            using (TestForm form = NewForm())
            {
                Call(form, "ProcessCommandLine", (object)new[] { WriteSource("argument.txt", "Given.") });

                Assert.Single(form.Panel.Files);
            }
        }

        /// <summary>
        /// A browser zoom key moves the zoom slider instead, and the slider sets the view's text
        /// size.
        /// </summary>
        [Fact]
        public void ZoomKey_MovesSliderAndFontSize()
        {
            using (TestForm form = NewForm())
            {
                SliderItem slider = Field<SliderItem>(form, "zoomSlider");
                slider.Value = 2;
                WebbrowserIS.BeforeZoomPressedCancelEventArgs args =
                    new WebbrowserIS.BeforeZoomPressedCancelEventArgs(WebbrowserIS.ZoomDirection.In);

                Call(form, "digestRibbonPanel1_BeforeZoomPressed", form.Panel, args);

                Assert.True(args.Cancel);
                Assert.Equal(3, slider.Value);
                Assert.Equal(3, form.Panel.FontSize);
            }
        }

        /// <summary>
        /// Closing keeps the zoom and the recent files; the next window reads them back.
        /// </summary>
        [Fact]
        public void Close_SavesSettingsThatNextStartRestores()
        {
            string source = WriteSource("kept.txt", "Kept.");
            using (TestForm form = NewForm())
            {
                Call(form, "LoadFiles", new List<string> { source });
                Field<SliderItem>(form, "zoomSlider").Value = 4;
                Call(form, "DesktopMainForm_FormClosed", form, new FormClosedEventArgs(CloseReason.UserClosing));
            }

            using (TestForm form = NewForm())
            {
                Call(form, "DesktopMainForm_Load", form, EventArgs.Empty);

                Assert.Equal(4, Field<SliderItem>(form, "zoomSlider").Value);
                Assert.Equal(source, Field<Stack<string>>(form, "_recentFiles").Peek());
            }
        }

        /// <summary>
        /// A window opened again under the same name has its own resizes recorded.
        /// </summary>
        [Fact]
        public void WindowSettings_FollowTheNewWindowOfAName()
        {
            NewForm().Dispose();
            Form first = new Form { Name = "DesktopTestsWindow", Width = 300 };
            SettingsFormManager.Instance.AddForm(first);
            first.Dispose();
            Form second = new Form { Name = "DesktopTestsWindow" };
            SettingsFormManager.Instance.AddForm(second);

            second.Width = 500;
            typeof(Form).GetMethod("OnResizeEnd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(second, new object[] { EventArgs.Empty });

            Assert.Equal(500, SettingsFormManager.Instance.FormsList.Find(w => w.WindowName == "DesktopTestsWindow").Width);
            second.Dispose();
        }
    }
}
