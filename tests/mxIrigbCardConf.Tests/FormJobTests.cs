/*
 * Tests the configuration form end to end through FormTestBase. SetCard chooses the card kind
 * through environment variables, and the registry key at KeyPath holds the saved settings. Open
 * shows a form whose load reads those settings, and the tests then check what reached the card and
 * the controls. CaptureMessage returns the text of the message box an action shows, and WaitFor
 * pumps the message loop until the form's timed status updates appear. Each test starts with the
 * key deleted, so any value a test finds was written by the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using mxirigcs;
using Xunit;

namespace mxIrigbCardConf.Tests
{
    public class FormJobTests : FormTestBase
    {
        /// <summary>
        /// Apply is expected to end with this text even after it has saved, as the Apply tests show
        /// by finding the registry filled in afterwards.
        /// </summary>
        private const string ServiceMessage = "mxIrigSyncTime Service is not running!";

        /// <summary>
        /// Each row gives the hardware id, the revision code, the expected combo items joined with
        /// '|', and which group boxes are enabled. The two card 4 rows differ only in revision
        /// "200", which turns off the digital group boxes and the input signal type.
        /// </summary>
        [Theory]
        [InlineData("3", null, "Fiber|Port 1", "Port 1|Port 2|Port 3|Port 4", "Free run|Fiber In|Port 1 In", false, true, true, true)]
        [InlineData("4", null, "Port 1", "Port 1", "Free run|Port 1 In", true, false, false, true)]
        [InlineData("4", "200", "Port 1", "Port 1", "Free run|Port 1 In", false, false, false, false)]
        [InlineData("5", null, "TTL|DIFF", "DIFF", "Free run|TTL In|DIFF In", true, true, true, true)]
        public void StartShowsWhatTheCardKindHasAndCancelCloses(string hwid, string revcode, string inputs, string outputs, string syncSources,
                                                                 bool digital, bool output, bool fiberStatus, bool inputSignalType)
        {
            SetCard(hwid, revcode);
            var form = this.Open();

            Assert.Equal(inputs, Items(form, "comboBoxInputPort"));
            Assert.Equal(outputs, Items(form, "comboBoxOutputPort"));
            Assert.Equal(syncSources, Items(form, "comboBoxTimeSyncSrc"));
            Assert.Equal(digital, Find<GroupBox>(form, "groupBoxDin").Enabled);
            Assert.Equal(digital, Find<GroupBox>(form, "groupBoxDout").Enabled);
            Assert.Equal(output, Find<GroupBox>(form, "groupBoxOutput").Enabled);
            Assert.Equal(output, Find<GroupBox>(form, "groupBoxInternalRtcOutput").Enabled);
            Assert.Equal(fiberStatus, Find<TextBox>(form, "textBoxStatusPortFiber").Visible);
            Assert.Equal(inputSignalType, Find<ComboBox>(form, "comboBoxInputSignalType").Enabled);

            // Cancel is expected to dispose the form, not just hide it.
            Find<Button>(form, "buttonCancel").PerformClick();
            Assert.True(form.IsDisposed);
        }

        /// <summary>
        /// A missing id, an unknown id and text that is not a number must all take the same
        /// not-found path.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("9")]
        [InlineData("not a number")]
        public void StartWithoutAKnownCardSaysDeviceNotFoundAndCloses(string hwid)
        {
            SetCard(hwid);
            FormMxIrigbConfig form = null;

            // The lambda assigns the form inside CaptureMessage, because the message box appears
            // while Open runs and the form must still be reachable afterwards.
            Assert.Equal("Selmeria Irig-B device not found!", CaptureMessage(() => form = this.Open()));
            Assert.False(form.Visible);
        }

        [Fact]
        public void SavedSettingsReachTheCardAndTheForm()
        {
            SetCard("3");
            using (var key = Registry.LocalMachine.CreateSubKey(KeyPath))
            {
                key.SetValue("InPortFiberSignalType", 0);
                key.SetValue("InPortFiberInverse", 1);
                key.SetValue("InPortFiberParity", 0);
                key.SetValue("InPort1SignalType", 1);
                key.SetValue("InPort1Inverse", 1);
                key.SetValue("InPort1Parity", 1);
                // For n from 1 to 4 this writes OutputMode 0,1,2,3, SignalType 1,0,1,0 and Inverse
                // 0,1,1,0. For example, port 3 gets mode 2, type 1 and inverse 1.
                for (int n = 1; n <= 4; n++)
                {
                    key.SetValue("OutPort" + n + "OutputMode", n - 1);
                    key.SetValue("OutPort" + n + "SignalType", n % 2);
                    key.SetValue("OutPort" + n + "Inverse", n / 2 % 2);
                }

                key.SetValue("PpsOutputWidth", 42);
                key.SetValue("IrigBOutputParity", 1);
                key.SetValue("SyncTimeSource", 1);
                key.SetValue("SyncTime", 77);
                key.SetValue("SyncTimeEnable", 1);
            }

            // The values are written before Open, so any card setting asserted below was pushed by
            // the form's load.
            var form = this.Open();
            var card = mxIrig.mxIrigbOpen(0);

            var type = _SIGNAL_TYPE_.TYPE_UNKNOWN;
            var mode = _OUTPUT_MODE_.MODE_UNKNOWN;
            var parity = _PARITY_CHECK_MODE_.PARITY_CHECK_NONE;
            bool inverse = false;
            int width = 0;
            var source = _RTC_SYNC_SOURCE_.TIMESRC_UNKNOWN;
            mxIrig.mxIrigbGetInputSignalType(card, _PORT_LIST_.PORT_1, ref type, ref inverse);
            // Input parity is read by sync source rather than by port, so Port 1 uses
            // TIMESRC_PORT1.
            mxIrig.mxIrigbGetInputParityCheckMode(card, _RTC_SYNC_SOURCE_.TIMESRC_PORT1, ref parity);
            Assert.Equal(new object[] { _SIGNAL_TYPE_.TYPE_DIFFERENTIAL, true, _PARITY_CHECK_MODE_.PARITY_CHECK_ODD }, new object[] { type, inverse, parity });
            mxIrig.mxIrigbGetOutputSignalType(card, _PORT_LIST_.PORT_3, ref type, ref mode, ref inverse);
            // Port 3's mode 2, type 1 and inverse 1 from the loop above arrive as IRIG-B,
            // differential and inverted.
            Assert.Equal(new object[] { _SIGNAL_TYPE_.TYPE_DIFFERENTIAL, _OUTPUT_MODE_.MODE_IRIGB, true }, new object[] { type, mode, inverse });
            mxIrig.mxIrigbGetPpsWidth(card, ref width);
            mxIrig.mxIrigbGetOutputParityCheckMode(card, ref parity);
            mxIrig.mxIrigbGetSyncTimeSrc(card, ref source);
            // On card 3 the saved SyncTimeSource 1 maps to the fiber source.
            Assert.Equal(new object[] { 42, _PARITY_CHECK_MODE_.PARITY_CHECK_ODD, _RTC_SYNC_SOURCE_.TIMESRC_FIBER }, new object[] { width, parity, source });

            var inPort = Find<ComboBox>(form, "comboBoxInputPort");
            // The input combo opens on Fiber at index 0, whose saved type 0, inverse 1 and parity
            // 0 read as TTL, Inverse and Even.
            Assert.Equal("TTL Inverse Even", InputShown(form));
            inPort.SelectedIndex = 1;
            Assert.Equal("Differential Inverse Odd", InputShown(form));
            var outPort = Find<ComboBox>(form, "comboBoxOutputPort");
            var shown = new string[4];
            for (int n = 0; n < 4; n++)
            {
                outPort.SelectedIndex = n;
                shown[n] = Find<ComboBox>(form, "comboBoxOutputSignalType").Text + " " + Find<ComboBox>(form, "comboBoxOutputPolarity").Text + " " + Find<ComboBox>(form, "comboBoxOutputMode").Text;
            }

            // This traces the loop values: port 1 has mode 0, type 1 and inverse 0, and reads as
            // "Differential Normal From Fiber In"; port 4 has mode 3, type 0 and inverse 0, and
            // reads as "TTL Normal PPS from internal RTC".
            Assert.Equal(new[] { "Differential Normal From Fiber In", "TTL Inverse From Port 1 In", "Differential Inverse IRIG-B from internal RTC", "TTL Normal PPS from internal RTC" }, shown);
            Assert.Equal("42", Find<TextBox>(form, "textBoxPpsWidth").Text);
            Assert.Equal("Odd", Find<ComboBox>(form, "comboBoxOutputParityMode").Text);
            Assert.Equal("Fiber In", Find<ComboBox>(form, "comboBoxTimeSyncSrc").Text);
            Assert.Equal("77", Find<TextBox>(form, "textBoxSyncPerSec").Text);
            Assert.True(Find<CheckBox>(form, "checkBoxSyncPerTime").Checked);
            form.Close();

            // Card 4 lists only Free run and Port 1 In, so a saved source 2 has to appear at index
            // 1. The saved value is therefore not the list index on this card.
            SetCard("4");
            using (var key = Registry.LocalMachine.CreateSubKey(KeyPath))
            {
                key.SetValue("SyncTimeSource", 2);
            }

            Assert.Equal("Port 1 In", Find<ComboBox>(this.Open(), "comboBoxTimeSyncSrc").Text);
        }

        [Fact]
        public void ApplySavesTheFormUnderTheNamesItReadsBack()
        {
            SetCard("3");
            var form = this.Open();
            Find<ComboBox>(form, "comboBoxInputPort").SelectedIndex = 1;
            Find<ComboBox>(form, "comboBoxInputSignalType").SelectedIndex = 1;
            Find<ComboBox>(form, "comboBoxInputPolarity").SelectedIndex = 1;
            Find<ComboBox>(form, "comboBoxInputParityMode").SelectedIndex = 1;
            Find<ComboBox>(form, "comboBoxOutputPort").SelectedIndex = 2;
            Find<ComboBox>(form, "comboBoxOutputSignalType").SelectedIndex = 1;
            Find<ComboBox>(form, "comboBoxOutputPolarity").SelectedIndex = 1;
            Find<ComboBox>(form, "comboBoxOutputMode").SelectedIndex = 2;
            Find<TextBox>(form, "textBoxPpsWidth").Text = "25";
            Find<ComboBox>(form, "comboBoxOutputParityMode").SelectedIndex = 1;
            Find<ComboBox>(form, "comboBoxTimeSyncSrc").SelectedIndex = 2;
            Find<TextBox>(form, "textBoxSyncPerSec").Text = "30";
            Find<CheckBox>(form, "checkBoxSyncPerTime").Checked = true;

            // OK saves, and then shows the service text checked here.
            Assert.Equal(ServiceMessage, CaptureMessage(Find<Button>(form, "buttonOk").PerformClick));

            using (var key = Registry.LocalMachine.OpenSubKey(KeyPath))
            {
                // This builds the exact set of 23 expected value names: three each for the Fiber
                // and Port 1 inputs, three for each of the four outputs, and five general
                // settings. Comparing the sorted names fails on any extra or missing value.
                var names = new[] { "Fiber", "1" }.SelectMany(p => new[] { "InPort" + p + "SignalType", "InPort" + p + "Inverse", "InPort" + p + "Parity" })
                    .Concat(Enumerable.Range(1, 4).SelectMany(n => new[] { "OutPort" + n + "OutputMode", "OutPort" + n + "SignalType", "OutPort" + n + "Inverse" }))
                    .Concat(new[] { "PpsOutputWidth", "IrigBOutputParity", "SyncTimeSource", "SyncTime", "SyncTimeEnable" });
                Assert.Equal(names.OrderBy(n => n), key.GetValueNames().OrderBy(n => n));
                // Output index 2 is saved as OutPort3, and sync index 2 on card 3 is saved as
                // source 2. The other values are the selected indexes or the typed numbers.
                Assert.Equal(new object[] { 1, 1, 1, 1, 1, 2, 25, 1, 2, 30, 1 },
                             new[] { "InPort1SignalType", "InPort1Inverse", "InPort1Parity", "OutPort3SignalType", "OutPort3Inverse", "OutPort3OutputMode",
                                     "PpsOutputWidth", "IrigBOutputParity", "SyncTimeSource", "SyncTime", "SyncTimeEnable" }.Select(n => key.GetValue(n)));
            }
        }

        /// <summary>
        /// On card 4, index 1 (Port 1 In) saves as source 2 and index 0 saves as 0, the reverse of
        /// the mapping read at load.
        /// </summary>
        [Theory]
        [InlineData(1, 2)]
        [InlineData(0, 0)]
        public void ApplyOnCard4SavesTheSyncIndexAsItsSource(int index, int saved)
        {
            SetCard("4");
            var form = this.Open();
            Find<ComboBox>(form, "comboBoxTimeSyncSrc").SelectedIndex = index;

            CaptureMessage(Find<Button>(form, "buttonOk").PerformClick);

            using (var key = Registry.LocalMachine.OpenSubKey(KeyPath))
            {
                Assert.Equal(saved, key.GetValue("SyncTimeSource"));
            }
        }

        /// <summary>
        /// A negative width and a zero period each get their own message, while an empty width that
        /// cannot parse gets the general one.
        /// </summary>
        [Theory]
        [InlineData("-1", "10", "Invalid Value: PPS Width")]
        [InlineData("", "10", "Invalid Value!")]
        [InlineData("5", "0", "Invalid Value: Time Sync Period")]
        public void ApplyRefusesABadNumberAndSavesNothing(string ppsWidth, string period, string message)
        {
            SetCard("3");
            var form = this.Open();
            Find<TextBox>(form, "textBoxPpsWidth").Text = ppsWidth;
            Find<TextBox>(form, "textBoxSyncPerSec").Text = period;

            Assert.Equal(message, CaptureMessage(Find<Button>(form, "buttonOk").PerformClick));
            // The key was deleted before the test, so its absence proves validation stops Apply
            // before anything is written.
            Assert.Null(Registry.LocalMachine.OpenSubKey(KeyPath));
        }

        /// <summary>
        /// Card 3's input opens on Fiber, and choosing Differential there is expected to fall back
        /// to TTL, so the saved fiber type stays 0.
        /// </summary>
        [Fact]
        public void DifferentialIsRefusedOnAPortWithoutIt()
        {
            SetCard("3");
            var form = this.Open();
            var signalType = Find<ComboBox>(form, "comboBoxInputSignalType");
            signalType.SelectedIndex = 1;

            Assert.Equal("TTL", signalType.Text);
            CaptureMessage(Find<Button>(form, "buttonOk").PerformClick);
            using (var key = Registry.LocalMachine.OpenSubKey(KeyPath))
            {
                Assert.Equal(0, key.GetValue("InPortFiberSignalType"));
            }
        }

        [Fact]
        public void SetSystemTimeToInternalRtcSetsTheCardClock()
        {
            SetCard("3");
            var rtctime = new RTCTIME { year = 2010, mon = 1, mday = 1 };
            mxIrig.mxIrigbSetTime(mxIrig.mxIrigbOpen(0), ref rtctime);
            var form = this.Open();
            var time = Find<TextBox>(form, "textBoxStatusTime");
            var button = Find<Button>(form, "buttonSetTimeToRtc");
            // The status box shows the card clock in a yyyy/ format, so this waits for the year
            // written above to show before clicking.
            WaitFor(() => time.Text.StartsWith("2010/"));

            button.PerformClick();

            // The button is expected to write the PC's current time, which the status then shows
            // under today's date, with the button enabled.
            WaitFor(() => time.Text.StartsWith(DateTime.Now.ToString("yyyy/MM/dd")) && button.Enabled);
        }

        [Fact]
        public void LiveStatusShowsTheSignalsAndTheCardTime()
        {
            // The third argument sets MXIRIG_STATUS, which the asserts below expect to read as
            // Normal for Fiber and Parity Error for Port 1.
            SetCard("3", null, "0,3");
            // tzs 1, tz 5 and tzh 1 are expected to show as -5.5, tq 3 as "Accuracy < 100ns", and
            // lsp 1 as the checked leap-second radio button.
            var rtctime = new RTCTIME { year = 2020, mon = 2, mday = 3, tzs = 1, tz = 5, tzh = 1, tq = 3, lsp = 1 };
            mxIrig.mxIrigbSetTime(mxIrig.mxIrigbOpen(0), ref rtctime);
            var form = this.Open();

            // The wait waits only for the time zone box, since that one is empty until the first
            // status update.
            WaitFor(() => Find<TextBox>(form, "textBoxStatusTimeZone").Text != "");
            Assert.Equal("Normal", Find<TextBox>(form, "textBoxStatusPortFiber").Text);
            Assert.Equal("Parity Error", Find<TextBox>(form, "textBoxStatusPort1").Text);
            Assert.Equal("-5.5", Find<TextBox>(form, "textBoxStatusTimeZone").Text);
            Assert.Equal("Accuracy < 100ns", Find<TextBox>(form, "textBoxStatusTimeQuality").Text);
            Assert.True(Find<RadioButton>(form, "radioButtonStatusLsp").Checked);
            // Only the tens digit of the seconds is fixed, which allows up to nine seconds of
            // clock run between setting and reading.
            Assert.StartsWith("2020/02/03 00:00:0", Find<TextBox>(form, "textBoxStatusTime").Text);
            form.Close();

            // Card 4 has no fiber port, so the same status must leave the fiber box empty. The
            // wait is on Port 1 to be sure the update has run.
            SetCard("4", null, "0,3");
            form = this.Open();
            WaitFor(() => Find<TextBox>(form, "textBoxStatusPort1").Text != "");
            Assert.Equal("", Find<TextBox>(form, "textBoxStatusPortFiber").Text);
        }

        [Fact]
        public void DigitalOutReachesTheCardAndComesBackOnDigitalIn()
        {
            SetCard("5");
            var card = mxIrig.mxIrigbOpen(0);
            for (int channel = 0; channel < 4; channel++)
            {
                // Only channel 1 is set high, so the form's load must show checkBoxDout1 checked
                // and leave checkBoxDout2 clear, numbering the boxes by channel.
                mxIrig.mxIrigbSetDigitalOutputSignal(card, channel, channel == 1 ? 1 : 0);
            }

            var form = this.Open();
            Assert.True(Find<CheckBox>(form, "checkBoxDout1").Checked);
            Assert.False(Find<CheckBox>(form, "checkBoxDout2").Checked);

            // Checking the box is expected to write channel 2 at once, with no Apply, as the read
            // below checks.
            Find<CheckBox>(form, "checkBoxDout2").Checked = true;

            int value = 0;
            mxIrig.mxIrigbGetDigitalOutputSignal(card, 2, ref value);
            Assert.Equal(1, value);
            // Digital in is expected to follow digital out on this card, so Din2 should become
            // checked once the status updates.
            WaitFor(() => Find<CheckBox>(form, "checkBoxDin2").Checked);
        }

        /// <summary>
        /// Joins the input signal type, polarity and parity texts with spaces, in the order the
        /// asserts above expect.
        /// </summary>
        private static string InputShown(Form form)
        {
            return Find<ComboBox>(form, "comboBoxInputSignalType").Text + " " + Find<ComboBox>(form, "comboBoxInputPolarity").Text + " " + Find<ComboBox>(form, "comboBoxInputParityMode").Text;
        }
    }
}

