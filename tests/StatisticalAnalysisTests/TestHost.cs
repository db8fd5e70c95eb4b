/*
 * Shared helpers for the control tests: building the three-item data set, answering
 * RequestTestData, hosting a control on a visible form and finding child controls by name. They
 * also call protected event methods, send real mouse clicks through the xdotool program and close
 * message boxes from a timer. Clicks and timers rely on Application.DoEvents pumping messages on
 * the test thread, so everything runs on the thread that created the form.
 */
using System;
using System.Windows.Forms;
using StatisticalAnalysisData;

namespace StatisticalAnalysisTests
{
    /// <summary>
    /// Builds a small data set with the data library's calls and hosts a control on a shown form,
    /// answering its RequestTestData as the example does.
    /// </summary>
    static class TestHost
    {
        /// <summary>
        /// VDD (limits 1 to 3) has DUTs 1 to 3 with fails 3.5 and 0.5. IDD (0 to 10) has DUTs 1 to
        /// 3 and no fails, and FREQ (10 to 20) has only DUTs 1 and 2.
        /// </summary>
        public static TestItemCollection BuildItems()
        {
            TestItemCollection items = new TestItemCollection();
            items.Add(BuildItem("VDD", "T1", 1.0, 3.0, new double[,] { { 1, 1.0 }, { 1, 2.0 }, { 1, 3.0 }, { 2, 2.5 }, { 2, 3.5 }, { 3, 0.5 } }));
            items.Add(BuildItem("IDD", "T2", 0.0, 10.0, new double[,] { { 1, 5.0 }, { 2, 6.0 }, { 2, 7.0 }, { 3, 4.0 }, { 3, 5.0 }, { 3, 6.0 } }));
            items.Add(BuildItem("FREQ", "T3", 10.0, 20.0, new double[,] { { 1, 15.0 }, { 1, 16.0 }, { 2, 14.0 } }));
            return items;
        }

        // measurements: one (DUT, value) pair a row
        public static TestDataCollection BuildItem(string name, string id, double lower, double upper, double[,] measurements)
        {
            TestDataCollection item = new TestDataCollection(name, id, "P1", "V");
            for (int i = 0; i < measurements.GetLength(0); i++)
            {
                int dut_no = (int)measurements[i, 0];
                double value = measurements[i, 1];
                // A value on a limit counts as OK; only values strictly outside the limits are NG.
                item.AddMeasurement(dut_no, name + "_Site" + dut_no, lower, upper, value, value < lower || value > upper ? "NG" : "OK");
            }
            return item;
        }

        public static int[] AllNumbers(TestItemCollection items)
        {
            int[] numbers = new int[items.ItemCount];
            for (int i = 0; i < numbers.Length; i++) numbers[i] = i;
            return numbers;
        }

        public static bool[] Flags(TestItemCollection items, Func<TestDataCollection, bool> flag)
        {
            bool[] flags = new bool[items.ItemCount];
            for (int i = 0; i < flags.Length; i++) flags[i] = flag(items[i]);
            return flags;
        }

        public static RequestTestDataEventHandler Handler(TestItemCollection items)
        {
            // Answers every request with the asked item and DUT_NO_TOTAL, so the controls show
            // figures pooled over all DUTs.
            return delegate (object sender, RequestTestDataEventArgs e)
            {
                e.ItemData = items[e.ItemNo];
                e.DUTNo = TestDataCollection.DUT_NO_TOTAL;
            };
        }

        public static Form Show(Control control)
        {
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(900, 700);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            // Pumping messages once lets the form lay out and load before the test touches it.
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and returns the first match, and a missing name throws on
            // the empty result.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs action while a timer closes the first modal box that opens and records its text.
        /// </summary>
        public static string CloseMessageBox(Action action)
        {
            string text = null;
            Timer timer = new Timer();
            // The timer ticks on this thread, which keeps processing messages while the modal
            // box's loop runs inside action. If no box opens, the text stays null.
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        text = form.Text + "|" + MessageText(form);
                        // Stopping first keeps a later tick from closing another form.
                        timer.Stop();
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            action();
            timer.Stop();
            timer.Dispose();
            return text;
        }

        /// <summary>
        /// A real click at the middle of control through the X server, with keys held (such as
        /// "ctrl") or none.
        /// </summary>
        public static void Click(Control control, int button, string keys)
        {
            System.Drawing.Point point = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            Xdotool(string.Format("mousemove {0} {1}", point.X, point.Y));
            if (keys != null) Xdotool("keydown " + keys);
            // Button 1 is the left button and 3 the right.
            Xdotool("click " + button);
            if (keys != null) Xdotool("keyup " + keys);
        }

        private static void Xdotool(string command)
        {
            System.Diagnostics.Process.Start("xdotool", command).WaitForExit();
            // The X events reach the form as window messages, so about 300 ms (15 times 20 ms) of
            // pumping lets it handle them before the next step.
            for (int i = 0; i < 15; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Calls a protected On... method of a control, as the framework does for its events.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            System.Reflection.MethodInfo info = null;
            // DeclaredOnly looks at one class at a time, so the loop climbs from the runtime type
            // to the first base that declares the method.
            for (Type type = control.GetType(); info == null; type = type.BaseType)
            {
                info = type.GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
            }
            info.Invoke(control, new object[] { e });
        }

        private static string MessageText(Control control)
        {
            // Reads the text from a private field named msgbox_text, and if the form has no such
            // field the message part is empty.
            System.Reflection.FieldInfo field = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field != null ? (string)field.GetValue(control) : "";
        }
    }
}
