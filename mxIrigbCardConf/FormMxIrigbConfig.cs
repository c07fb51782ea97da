/*
 * Edits and monitors the settings of one IRIG-B card through the mxIrig driver calls, from a
 * single Windows Forms dialog. Load opens the card and builds the input and output port lists for
 * its hardware ID. It then pushes the saved registry values to the card with GetParameter and
 * reads the card back into PortInfo objects and combo boxes. The combo box handlers copy each
 * change into the PortInfo of the selected port. Apply checks two text boxes, writes the registry
 * with SetParameter and sets a named event. Background workers poll status, time and digital
 * inputs until FormClosing cancels them and FormClosed waits, disposes them and closes the card
 * handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using mxirigcs;

using Microsoft.Win32;
using System.Security.AccessControl;

namespace mxIrigbCardConf
{
    /// <summary>
    /// Configuration form for card 0. It reads and writes port settings through mxIrig, keeps them
    /// in the registry and signals the sync service on Apply.
    /// </summary>
    public class FormMxIrigbConfig : Form
    {
        /// <summary>
        /// Per-port settings edited in the form and saved by SetParameter. port picks the card port
        /// in driver calls and the registry value names. supportDifferential is checked only on the
        /// input side.
        /// </summary>
        class PortInfo
        {
            /// <summary>
            /// Text added to the port combo box. Input and output lists may hold entries with the
            /// same name, such as Port 1 or DIFF.
            /// </summary>
            public string name;
            /// <summary>
            /// Driver port selector for every get and set call on this entry. SetParameter also
            /// builds the registry value names from it and skips entries whose port it does not
            /// map.
            /// </summary>
            public _PORT_LIST_ port = _PORT_LIST_.MXIRIG_DEFAULT_PORT;
            public bool supportDifferential = true;
            /// <summary>
            /// Starts as MXIRIG_TYPE_NONE. Load replaces NONE with TTL after reading the card, so
            /// the value can always be used as an index into the two-entry signal type list.
            /// </summary>
            public _SIGNAL_TYPE_ signalType = _SIGNAL_TYPE_.MXIRIG_TYPE_NONE;
            /// <summary>
            /// Filled by mxIrigbGetInputParityCheckMode for input entries only and saved as
            /// InPort*Parity. Output entries keep the enum's default value, which nothing reads.
            /// </summary>
            public _PARITY_CHECK_MODE_ parityCheckMode;
            /// <summary>
            /// True is shown as polarity index 1 and stored in the registry as DWORD 1. False is
            /// index 0 and DWORD 0.
            /// </summary>
            public bool inverse;
            /// <summary>
            /// Used only by output entries. Load replaces NONE, and the numeric value doubles as
            /// the mode combo box index.
            /// </summary>
            public _OUTPUT_MODE_ outputMode = _OUTPUT_MODE_.MXIRIG_OUTPUT_MODE_NONE;

            /// <summary>
            /// Every field keeps its initializer here. Load then sets name, port and
            /// supportDifferential on each new instance before adding it to a list.
            /// </summary>
            public PortInfo()
            {

            }
        }
        /// <summary>
        /// Set in Load from mxIrigbOpen(0) and closed in FormClosed. Every driver call, including
        /// those on worker threads, uses it, so it must stay open until all three workers have
        /// finished.
        /// </summary>
        IntPtr irigbCardHandle;
        /// <summary>
        /// Polls signal status and card time. Created and started near the end of Load, cancelled
        /// in FormClosing, disposed in FormClosed.
        /// </summary>
        BackgroundWorker workerReportStatus;
        /// <summary>
        /// Stays null unless groupBoxDin is still enabled when Load reaches the point where it
        /// would start.
        /// </summary>
        BackgroundWorker workerReportDiStatus;

        /// <summary>
        /// Combo box indexes are cast straight to and from enum values (_SIGNAL_TYPE_,
        /// _PARITY_CHECK_MODE_, _OUTPUT_MODE_, _RTC_SYNC_SOURCE_). The order of each array must
        /// match the numeric order of its enum. Reordering an entry changes what is sent to the
        /// card and saved in the registry.
        /// </summary>
        private string[] irigSignalTypeString = { "TTL", "Differential" };
        /// <summary>
        /// Index 0 means inverse is false and any other index means true. The polarity handlers
        /// compare only against 0.
        /// </summary>
        private string[] irigSignalPolarityString = { "Normal", "Inverse" };
        /// <summary>
        /// The input side offers None as index 2, while the output parity list below stops at Odd.
        /// </summary>
        private string[] irigSignalInputParityString = { "Even", "Odd", "None" };
        private string[] irigSignalOutputParityString = { "Even", "Odd" };
        /// <summary>
        /// Used whole for the two PCIe branches. The MXIRIG_USB_1T1D branch adds its own three
        /// labels, so this array sets no order for that card.
        /// </summary>
        private string[] irigSignalOutputModeString = { "From Fiber In", "From Port 1 In", "IRIG-B from internal RTC", "PPS from internal RTC" };
        /// <summary>
        /// PCIE_V1 adds all three entries, so its combo index equals the _RTC_SYNC_SOURCE_ value.
        /// PCIE_C37 adds only entries 0 and 2, and MXIRIG_USB_1T1D uses its own labels.
        /// </summary>
        private string[] irigSyncSourceString = { "Free run", "Fiber In", "Port 1 In" };
        /// <summary>
        /// Indexed by (int)_IRIG_SIGNAL_STATUS_ in the status worker, so the entries must follow
        /// that enum's order. A status past the fourth entry throws IndexOutOfRangeException on the
        /// worker thread.
        /// </summary>
        private string[] irigSignalStatusString = { "Normal", "Off Line", "Frame Error", "Parity Error" };
        /// <summary>
        /// Indexed by rtctime.tq; the 16 entries cover indexes 0 through 15.
        /// </summary>
        private string[] irigTimeQualityString = { "Normal operation","Accuracy < 1ns",
	                                                "Accuracy < 10ns","Accuracy < 100ns",
	                                                "Accuracy < 1us","Accuracy < 10us",
	                                                "Accuracy < 100us","Accuracy < 1ms",
	                                                "Accuracy < 10ms","Accuracy < 100ms",
	                                                "Accuracy < 1s","Accuracy < 10s",
	                                                "Unknown accuracy, 0xC","Unknown accuracy, 0xD",
	                                                "Unknown accuracy, 0xE","Time not reliable" };

        /// <summary>
        /// Starts at MAX_BOARD_HWID, which none of the three branches in Load match. After Load it
        /// selects the PCIE_C37 handling in the status worker, the sync source mapping and
        /// SetParameter.
        /// </summary>
        private int hardwareId = (int)_IRIGB_BOARD_HWID_.MAX_BOARD_HWID;
        /// <summary>
        /// Overwritten in Load from the DEVICEID register. Only the PCIE_C37 branch tests it.
        /// </summary>
        private uint revCode = 0x20;
        /// <summary>
        /// Created in Load but started only from buttonSetTimeToRtc_Click. The button stays
        /// disabled while it runs.
        /// </summary>
        private BackgroundWorker workerSetTimeToRtc;
        /// <summary>
        /// Order matches the items of comboBoxInputPort. Every input handler finds its entry with
        /// ElementAt(comboBoxInputPort.SelectedIndex).
        /// </summary>
        private LinkedList<PortInfo> inPortList;
        /// <summary>
        /// Order matches the items of comboBoxOutputPort. For PCIE_C37 its only entry is the same
        /// object as the only input entry.
        /// </summary>
        private LinkedList<PortInfo> outPortList;

        /// <summary>
        /// Only creates controls and wires the form events. The card is opened in Load, so no
        /// driver call runs while the form is constructed.
        /// </summary>
        public FormMxIrigbConfig()
        {
            // Creates the controls with their designer defaults, such as "10" in
            // textBoxSyncPerSec, which GetParameter may overwrite later.
            InitializeComponent();
            this.Load += new EventHandler(FormMxIrigbConfig_Load);
            this.FormClosed += new FormClosedEventHandler(FormMxIrigbConfig_FormClosed);
            this.FormClosing += new FormClosingEventHandler(FormMxIrigbConfig_FormClosing);
        }
        #region private function
        /// <summary>
        /// Runs before FormClosed, so the workers are asked to stop before the card handle is
        /// closed there. CancelAsync only sets CancellationPending. Each polling loop sees it at
        /// the top of its next pass, after its current card calls and Sleep. This also runs when
        /// Load closes the form early, while the workers are still null.
        /// </summary>
        private void FormMxIrigbConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            //關閉查詢時間的 Thread
            if (this.workerReportStatus != null && this.workerReportStatus.IsBusy)
            {
                this.workerReportStatus.CancelAsync();
            }

            if (this.workerReportDiStatus != null && this.workerReportDiStatus.IsBusy)
            {
                this.workerReportDiStatus.CancelAsync();
            }

            if (workerSetTimeToRtc != null && workerSetTimeToRtc.IsBusy)
            {
                workerSetTimeToRtc.CancelAsync();
            }
        }

        private void FormMxIrigbConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Waits for the workers to leave their card calls before the handle is closed below.
            // Their Invoke calls and completion need the message loop meanwhile.
            while ((workerReportStatus != null && workerReportStatus.IsBusy)
                   || (workerReportDiStatus != null && workerReportDiStatus.IsBusy)
                   || (workerSetTimeToRtc != null && workerSetTimeToRtc.IsBusy))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            // Disposed only after the wait above, when no DoWork is still running. Setting each
            // field to null makes the checks here and in FormClosing skip it afterwards.
            if (workerReportStatus != null)
            {
                workerReportStatus.Dispose();
                workerReportStatus = null;
            }

            if (workerReportDiStatus != null)
            {
                workerReportDiStatus.Dispose();
                workerReportDiStatus = null;
            }

            if (workerSetTimeToRtc != null)
            {
                workerSetTimeToRtc.Dispose();
                workerSetTimeToRtc = null;
            }

            // Closes the handle opened in Load. This also runs when Load closes the form after a
            // failed open, a failed hardware ID read or an unknown hardware ID.
            mxIrig.mxIrigbClose(this.irigbCardHandle);
        }

        /// <summary>
        /// Runs once, before the form is first shown. Each failure path calls Close and returns.
        /// Port lists, combo box handlers, workers and the button handlers are therefore set up
        /// only when the card opens, its revision reads and its hardware ID is one of the three
        /// handled here.
        /// </summary>
        private void FormMxIrigbConfig_Load(object sender, EventArgs e)
        {
            // Opens card index 0; a returned handle of -1 or 0 counts as failure.
            this.irigbCardHandle = mxIrig.mxIrigbOpen(0);
            if ((int)this.irigbCardHandle == -1 || (int)this.irigbCardHandle == 0)
            {
                MessageBox.Show("Selmeria Irig-B device not found!");
                this.Close();
                return;
            }

            // Created only after the open succeeds. SetParameter, which walks them, is reachable
            // only through Apply, and its handler is attached at the end of Load.
            inPortList = new LinkedList<PortInfo>();
            outPortList = new LinkedList<PortInfo>();

            // The port lists and card-specific items are built only when the hardware ID is read.
            // Otherwise the form reports the device as not found and closes, as for an unknown ID.
            if (mxIrig.mxIrigbGetHardwareID(this.irigbCardHandle, ref this.hardwareId))
            {
                // Reads the DEVICEID register into revCode. A failed read closes the form even
                // though the hardware ID was read.
                if (!mxIrig.mxirigb_getreg(this.irigbCardHandle, (uint)_FPGA_REGS_.DEVICEID, ref this.revCode))
                {
                    MessageBox.Show("Selmeria Irig-B device revision code getting fail!");
                    this.Close();
                    return;
                }

                // Three hardware IDs are handled, each with its own port layout and control setup.
                // Any other ID closes the form with the not-found message.
                if (this.hardwareId == (int)_MXIRIG_CARD_ID_.MXIRIG_PCIE_V1)
                {
                    // The fiber input cannot be differential. Choosing Differential for it in the
                    // input type box falls back to TTL.
                    var pinfo_fiberIn = new PortInfo();
                    pinfo_fiberIn.name = "Fiber";
                    pinfo_fiberIn.port = _PORT_LIST_.MXIRIG_FIBER_IN_PORT;
                    pinfo_fiberIn.supportDifferential = false;
                    inPortList.AddLast(pinfo_fiberIn);

                    var pinfo_port1In = new PortInfo();
                    pinfo_port1In.name = "Port 1";
                    pinfo_port1In.port = _PORT_LIST_.MXIRIG_IN_PORT_1;
                    pinfo_port1In.supportDifferential = true;
                    inPortList.AddLast(pinfo_port1In);

                    // Output port 1 is identified by MXIRIG_IN_PORT_1, not by an out-port value.
                    // SetParameter maps that port to the "OutPort1" value names, and GetParameter
                    // applies the OutPort1* values to MXIRIG_IN_PORT_1. All three places must
                    // change together.
                    var pinfo_port1 = new PortInfo();
                    pinfo_port1.name = "Port 1";
                    pinfo_port1.port = _PORT_LIST_.MXIRIG_IN_PORT_1;
                    pinfo_port1.supportDifferential = true;
                    outPortList.AddLast(pinfo_port1);

                    // Output ports 2 to 4 use their own out-port values and are saved as OutPort2*
                    // to OutPort4*.
                    var pinfo_port2 = new PortInfo();
                    pinfo_port2.name = "Port 2";
                    pinfo_port2.port = _PORT_LIST_.MXIRIG_OUT_PORT_2;
                    pinfo_port2.supportDifferential = true;
                    outPortList.AddLast(pinfo_port2);

                    var pinfo_port3 = new PortInfo();
                    pinfo_port3.name = "Port 3";
                    pinfo_port3.port = _PORT_LIST_.MXIRIG_OUT_PORT_3;
                    pinfo_port3.supportDifferential = true;
                    outPortList.AddLast(pinfo_port3);

                    var pinfo_port4 = new PortInfo();
                    pinfo_port4.name = "Port 4";
                    pinfo_port4.port = _PORT_LIST_.MXIRIG_OUT_PORT_4;
                    pinfo_port4.supportDifferential = true;
                    outPortList.AddLast(pinfo_port4);

                    // The Enabled state of the digital groups later decides whether the input
                    // poller starts and whether the output check boxes are read and wired. It must
                    // be set here, before those steps.
                    this.groupBoxDin.Enabled = false;
                    this.groupBoxDout.Enabled = false;

                    // Adds all three sync sources, so on this card the index and the enum value
                    // are the same.
                    comboBoxTimeSyncSrc.Items.AddRange(irigSyncSourceString);
                    // Adds all four mode labels. The mode combo box index is cast straight to
                    // _OUTPUT_MODE_.
                    comboBoxOutputMode.Items.AddRange(irigSignalOutputModeString);
                }
                else if (this.hardwareId == (int)_MXIRIG_CARD_ID_.MXIRIG_PCIE_C37)
                {
                    // Compares the hexadecimal text of revCode, so this matches revCode 0x200
                    // only. That revision also loses the digital I/O groups and the input signal
                    // type choice.
                    if (revCode.ToString("X") == "200")
                    {
                        this.groupBoxDout.Enabled = false;
                        this.groupBoxDin.Enabled = false;
                        // Only the control is disabled. The shared port entry keeps the type read
                        // from the card, and SetParameter still saves it.
                        comboBoxInputSignalType.Enabled = false;
                    }

                    // The same PortInfo object goes into both inPortList and outPortList. Signal
                    // type and polarity chosen on the input side and on the output side therefore
                    // change one shared entry, and SetParameter writes both the InPort1* and
                    // OutPort1* values from it.
                    var pinfo_port1 = new PortInfo();
                    pinfo_port1.name = "Port 1";
                    pinfo_port1.port = _PORT_LIST_.MXIRIG_IN_PORT_1;
                    pinfo_port1.supportDifferential = true;
                    inPortList.AddLast(pinfo_port1);
                    // These three assignments give the same object values it already holds before
                    // it is added to the output list as well.
                    pinfo_port1.name = "Port 1";
                    pinfo_port1.port = _PORT_LIST_.MXIRIG_IN_PORT_1;
                    pinfo_port1.supportDifferential = true;
                    outPortList.AddLast(pinfo_port1);

                    // This card gets no output or internal RTC settings here. The fiber status
                    // line is hidden, and the status worker skips fiber for this ID.
                    this.groupBoxOutput.Enabled = false;
                    this.groupBoxInternalRtcOutput.Enabled = false;
                    this.textBoxStatusPortFiber.Visible = false;
                    this.labelStatusIrig0.Visible = false;
                    // Only Din3 is hidden. Whether the digital groups stay enabled on this card
                    // depends on the revision check above.
                    this.checkBoxDin3.Visible = false;

                    // This card lists only two sync sources, so index 1 stands for
                    // MXIRIG_SYNC_BY_IN_PORT_1 rather than matching the enum value. The load code
                    // and SetParameter translate between the two for this hardware ID only.
                    comboBoxTimeSyncSrc.Items.Add(irigSyncSourceString[0]/*Free run*/);
                    comboBoxTimeSyncSrc.Items.Add(irigSyncSourceString[2]/*Port 1 In*/);
                    // All four mode labels are added even though groupBoxOutput is disabled, so
                    // the output port handler can still set the mode index from the card value.
                    comboBoxOutputMode.Items.AddRange(irigSignalOutputModeString);
                }
                else if (this.hardwareId == (int)_MXIRIG_CARD_ID_.MXIRIG_USB_1T1D)
                {

                    // On this card the TTL input is addressed as MXIRIG_FIBER_IN_PORT and DIFF as
                    // MXIRIG_IN_PORT_1. Its settings are saved under the InPortFiber* and InPort1*
                    // names, and the fiber and port 1 status lines show TTL and DIFF.
                    var pinfo_ttl = new PortInfo();
                    // On this card the label text is the interface name, not a port number.
                    pinfo_ttl.name = "TTL";
                    pinfo_ttl.port = _PORT_LIST_.MXIRIG_FIBER_IN_PORT;
                    pinfo_ttl.supportDifferential = false;
                    inPortList.AddLast(pinfo_ttl);

                    var pinfo_diff = new PortInfo();
                    pinfo_diff.name = "DIFF";
                    pinfo_diff.port = _PORT_LIST_.MXIRIG_IN_PORT_1;
                    pinfo_diff.supportDifferential = true;
                    inPortList.AddLast(pinfo_diff);

                    // A separate object from the DIFF input entry, unlike the PCIE_C37 branch.
                    // Input and output settings therefore stay independent, and this one is saved
                    // under the OutPort1* names.
                    var pinfo_outdiff = new PortInfo();
                    pinfo_outdiff.name = "DIFF";
                    pinfo_outdiff.port = _PORT_LIST_.MXIRIG_IN_PORT_1;
                    pinfo_outdiff.supportDifferential = true;
                    outPortList.AddLast(pinfo_outdiff);

                    // There is a single output port, so the port selector is hidden. Index 0 is
                    // still selected below, so the other output boxes load.
                    labelOutputPort.Visible = false;
                    comboBoxOutputPort.Visible = false;
                    labelInputInterface.Visible = false;
                    comboBoxInputSignalType.Visible = false;
                    labelStatusIrig0.Text = "TTL:";
                    labelStatusIrig1.Text = "DIFF:";
                    // The PPS width box is hidden, but buttonOk_Click still parses
                    // textBoxPpsWidth. The box is filled from the card further down, so it
                    // normally holds a valid number.
                    labelOutputPpsWidth.Visible = false;
                    textBoxPpsWidth.Visible = false;
                    // The index is cast to _RTC_SYNC_SOURCE_, so these labels take the places of
                    // Free run, Fiber In and Port 1 In. TTL In lines up with the fiber source,
                    // matching the TTL input's MXIRIG_FIBER_IN_PORT address.
                    comboBoxTimeSyncSrc.Items.AddRange(new string[] { "Free run", "TTL In", "DIFF In" });
                    // The fourth mode label is left out, so only mode values 0 to 2 can be chosen
                    // for this card.
                    comboBoxOutputMode.Items.AddRange(new string[] { "From TTL In", "From DIFF In", "IRIG-B from internal RTC" });
                }
                else
                {
                    // An unknown hardware ID gets the same message and early close as a failed
                    // open.
                    MessageBox.Show("Selmeria Irig-B device not found!");
                    this.Close();
                    return;
                }
            }
            else
            {
                MessageBox.Show("Selmeria Irig-B device not found!");
                this.Close();
                return;
            }

            // Filled after the card-specific branch and before any SelectedIndex is set, because
            // the port handlers index into these lists.
            comboBoxInputSignalType.Items.AddRange(irigSignalTypeString);
            comboBoxInputPolarity.Items.AddRange(irigSignalPolarityString);
            comboBoxInputParityMode.Items.AddRange(irigSignalInputParityString);

            // Output signal type and polarity reuse the input label arrays. Output parity gets the
            // two-entry list.
            comboBoxOutputSignalType.Items.AddRange(irigSignalTypeString);
            comboBoxOutputPolarity.Items.AddRange(irigSignalPolarityString);
            comboBoxOutputParityMode.Items.AddRange(irigSignalOutputParityString);

            // Runs before the card is read back below. Registry values are pushed to the card
            // first, then the port lists and combo boxes are filled from what the card reports, so
            // the form shows the saved settings whenever the registry key exists. This call also
            // fills textBoxSyncPerSec and checkBoxSyncPerTime.
            GetParameter();

            //Input port
            foreach (var item in inPortList)
            {
                // Reads type and polarity straight into the PortInfo fields through ref arguments.
                mxIrig.mxIrigbGetInputSignalType(this.irigbCardHandle, item.port, ref item.signalType, ref item.inverse);
                // The parity call takes a sync source, not a port. The fiber port maps to
                // MXIRIG_SYNC_BY_FIBER and any other input to MXIRIG_SYNC_BY_IN_PORT_1, the same
                // pairs GetParameter uses when it writes.
                mxIrig.mxIrigbGetInputParityCheckMode(this.irigbCardHandle,
                                                      (item.port == _PORT_LIST_.MXIRIG_FIBER_IN_PORT ? _RTC_SYNC_SOURCE_.MXIRIG_SYNC_BY_FIBER : _RTC_SYNC_SOURCE_.MXIRIG_SYNC_BY_IN_PORT_1),
                                                      ref item.parityCheckMode);

                //default type if signal type = None
                if (item.signalType == _SIGNAL_TYPE_.MXIRIG_TYPE_NONE)
                {
                    // MXIRIG_TYPE_NONE has no entry in the signal type combo box, whose index is
                    // set from this value.
                    item.signalType = _SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
                }

                // Items are added in inPortList order, which keeps each combo index equal to the
                // ElementAt position.
                comboBoxInputPort.Items.Add(item.name);
            }

            // Handlers are attached after the combo boxes are filled and before the first
            // SelectedIndex assignment. Setting the port index below then raises
            // comboBoxInputPort_SelectedIndexChanged, which loads the first port into the type,
            // polarity and parity boxes. Their own handlers write the same values back into the
            // PortInfo.
            this.comboBoxInputSignalType.SelectedIndexChanged += comboBoxInputSignalType_SelectedIndexChanged;
            this.comboBoxInputPolarity.SelectedIndexChanged += comboBoxInputPolarity_SelectedIndexChanged;
            this.comboBoxInputParityMode.SelectedIndexChanged += comboBoxInputParityMode_SelectedIndexChanged;
            this.comboBoxInputPort.SelectedIndexChanged += comboBoxInputPort_SelectedIndexChanged;

            // Needs at least one entry in comboBoxInputPort. With an empty inPortList, index 0
            // throws ArgumentOutOfRangeException.
            comboBoxInputPort.SelectedIndex = 0;

            //Output port
            foreach (var item in outPortList)
            {
                // For the PCIE_C37 shared entry, this overwrites the signalType and inverse that
                // the input loop read. The input boxes were already loaded from those earlier
                // values.
                mxIrig.mxIrigbGetOutputSignalType(this.irigbCardHandle, item.port, ref item.signalType, ref item.outputMode, ref item.inverse);

                //default type if signal type = None
                if (item.signalType == _SIGNAL_TYPE_.MXIRIG_TYPE_NONE)
                {
                    item.signalType = _SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
                }

                //default mode if OutputMode = None
                if (item.outputMode == _OUTPUT_MODE_.MXIRIG_OUTPUT_MODE_NONE)
                {
                    // MXIRIG_OUTPUT_MODE_NONE has no entry in the mode combo box, whose index is
                    // set from this value.
                    item.outputMode = _OUTPUT_MODE_.MXIRIG_OUTPUT_PORT_IN_1_TO_OUT_PORT_1;
                }

                // Items are added in outPortList order, as on the input side.
                comboBoxOutputPort.Items.Add(item.name);
            }

            this.comboBoxOutputSignalType.SelectedIndexChanged += comboBoxOutputSignalType_SelectedIndexChanged;
            this.comboBoxOutputPolarity.SelectedIndexChanged += comboBoxOutputPolarity_SelectedIndexChanged;
            this.comboBoxOutputMode.SelectedIndexChanged += comboBoxOutputMode_SelectedIndexChanged;
            this.comboBoxOutputPort.SelectedIndexChanged += comboBoxOutputPort_SelectedIndexChanged;

            // Same as the input side: needs at least one output port, and raises the output port
            // handler to load the first port.
            comboBoxOutputPort.SelectedIndex = 0;

            // Starts at Even. The value left after the call selects the combo box index.
            _PARITY_CHECK_MODE_ outputParityCheckMode = _PARITY_CHECK_MODE_.MXIRIG_EVEN;
            mxIrig.mxIrigbGetOutputParityCheckMode(this.irigbCardHandle, ref outputParityCheckMode);
            // The parity enum value is used directly as the index into the Even/Odd list.
            comboBoxOutputParityMode.SelectedIndex = (int)outputParityCheckMode;


            // Shown as plain milliseconds. buttonOk_Click later requires this text to parse as 0
            // or more.
            int ppsWidthMs = 0;
            mxIrig.mxIrigbGetPpsWidth(this.irigbCardHandle, ref ppsWidthMs);
            textBoxPpsWidth.Text = ppsWidthMs.ToString();

            // Starts at NONE, which is index 0 in every card's sync list.
            _RTC_SYNC_SOURCE_ syncSrc = _RTC_SYNC_SOURCE_.MXIRIG_SYNC_NONE;
            mxIrig.mxIrigbGetSyncTimeSrc(this.irigbCardHandle, ref syncSrc);
            // Reverse of this card's two-entry list. Only MXIRIG_SYNC_BY_IN_PORT_1 maps to index
            // 1; every other source read from the card shows as Free run.
            if (hardwareId == (int)_MXIRIG_CARD_ID_.MXIRIG_PCIE_C37)
            {
                switch (syncSrc)
                {
                    case _RTC_SYNC_SOURCE_.MXIRIG_SYNC_BY_IN_PORT_1:
                        comboBoxTimeSyncSrc.SelectedIndex = 1;//Port 1 In
                        break;

                    default:
                        comboBoxTimeSyncSrc.SelectedIndex = 0;//free run
                        break;
                }
            }
            else
            {
                // For the other cards the enum value is the index into the sync source list.
                comboBoxTimeSyncSrc.SelectedIndex = (int)syncSrc;
            }

            // Created but not started. buttonSetTimeToRtc_Click starts it on demand.
            this.workerSetTimeToRtc = new BackgroundWorker();
            // CancelAsync throws InvalidOperationException unless WorkerSupportsCancellation is
            // set, and FormClosing relies on it.
            this.workerSetTimeToRtc.WorkerSupportsCancellation = true;
            this.workerSetTimeToRtc.DoWork += workerSetTimeToRtc_DoWork;
            // Completion runs on the UI thread and enables the button again.
            this.workerSetTimeToRtc.RunWorkerCompleted += workerSetTimeToRtc_RunWorkerCompleted;

            // Created and started for every handled card once Load gets this far.
            this.workerReportStatus = new BackgroundWorker();
            this.workerReportStatus.WorkerSupportsCancellation = true;
            this.workerReportStatus.DoWork += workerReportStatus_DoWork;
            // From here on the UI thread and this worker both use irigbCardHandle.
            this.workerReportStatus.RunWorkerAsync();

            // The digital input poller exists only when its group box is enabled. On other cards
            // workerReportDiStatus stays null, and the close handlers check for that.
            if (this.groupBoxDin.Enabled)
            {
                this.workerReportDiStatus = new BackgroundWorker();
                this.workerReportDiStatus.WorkerSupportsCancellation = true;
                this.workerReportDiStatus.DoWork += workerReportDiStatus_DoWork;
                this.workerReportDiStatus.RunWorkerAsync();
            }

            // groupBoxDout stays enabled from the designer unless a branch above turned it off.
            // That leaves digital output active on MXIRIG_USB_1T1D and on PCIE_C37 revisions other
            // than 0x200.
            if (this.groupBoxDout.Enabled)
            {
                //Read DOut
                int value = 0;
                // The same variable is reused for all four channels; each check box takes the
                // value after its own channel's call.
                mxIrig.mxIrigbGetDigitalOutputSignal(irigbCardHandle, 0, ref value);
                // Any value above 0 counts as on. For example, a returned 1 checks the box and 0
                // clears it.
                this.checkBoxDout0.Checked = (value > 0);

                mxIrig.mxIrigbGetDigitalOutputSignal(irigbCardHandle, 1, ref value);
                this.checkBoxDout1.Checked = (value > 0);

                mxIrig.mxIrigbGetDigitalOutputSignal(irigbCardHandle, 2, ref value);
                this.checkBoxDout2.Checked = (value > 0);

                mxIrig.mxIrigbGetDigitalOutputSignal(irigbCardHandle, 3, ref value);
                this.checkBoxDout3.Checked = (value > 0);

                // Attached after the initial states are read from the card. Setting Checked above
                // therefore does not send the same values back through
                // mxIrigbSetDigitalOutputSignal.
                this.checkBoxDout0.CheckedChanged += checkBoxDout_CheckedChanged;
                this.checkBoxDout1.CheckedChanged += checkBoxDout_CheckedChanged;
                this.checkBoxDout2.CheckedChanged += checkBoxDout_CheckedChanged;
                this.checkBoxDout3.CheckedChanged += checkBoxDout_CheckedChanged;
            }

            // Wired last, so Apply and the RTC button do nothing if Load closed the form early.
            this.buttonOk.Click += new EventHandler(buttonOk_Click);
            this.buttonCancel.Click += new EventHandler(buttonCancel_Click);
            this.buttonSetTimeToRtc.Click += new EventHandler(buttonSetTimeToRtc_Click);
        }

        /// <summary>
        /// Check boxes Dout0 to Dout3 map to channels 0 to 3 by control name; any other sender is
        /// ignored.
        /// </summary>
        private void checkBoxDout_CheckedChanged(object sender, EventArgs e)
        {
            // Only the four Dout check boxes subscribe to this handler, so sender is always one of
            // them.
            var checkBox = sender as CheckBox;
            int value;
            // -1 marks no match. The else branch returns before it could reach the driver.
            int channel = -1;

            // Compared by Name, which the designer sets to a distinct string for each box.
            if (checkBox.Name == this.checkBoxDout0.Name)
            {
                channel = 0;
            }
            else if (checkBox.Name == this.checkBoxDout1.Name)
            {
                channel = 1;
            }
            else if (checkBox.Name == this.checkBoxDout2.Name)
            {
                channel = 2;
            }
            else if (checkBox.Name == this.checkBoxDout3.Name)
            {
                channel = 3;
            }
            else
            {
                return;
            }

            //ON/OFF
            if (checkBox.Checked)
            {
                value = 1;
            }
            else
            {
                value = 0;
            }

            // The new state is written at once. Unlike the port settings, digital outputs are not
            // saved to the registry and do not wait for Apply.
            mxIrig.mxIrigbSetDigitalOutputSignal(this.irigbCardHandle, channel, value);
        }

        /// <summary>
        /// Takes the same FormClosing and FormClosed path as the window's close box and saves
        /// nothing. The designer makes this button the form's CancelButton, so Esc triggers it too.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Both text boxes are checked before anything is written. PPS width must parse as an int
        /// of 0 or more; MaxLength 3 keeps it at 999 or less. The sync period must be above 0.
        /// Empty or non-numeric text makes Convert.ToInt32 throw, which shows the generic message.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsed here only to check it. SetParameter parses the same text again when it
                // saves.
                int ms = Convert.ToInt32(this.textBoxPpsWidth.Text);
                if (ms < 0)
                {
                    MessageBox.Show("Invalid Value: PPS Width");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("Invalid Value!");
                return;
            }

            try
            {
                // Same pattern for the sync period, but 0 is rejected as well. For example, "0"
                // shows the period message and "abc" shows the generic one.
                int sec = Convert.ToInt32(this.textBoxSyncPerSec.Text);
                if (sec <= 0)
                {
                    MessageBox.Show("Invalid Value: Time Sync Period");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("Invalid Value!");
                return;
            }

            // The settings reach the registry before the service is signalled below.
            this.SetParameter();

            //--Set Trigger to Service
            try
            {
                // Declared before the try so both open steps below can reuse it.
                EventWaitHandle eventWaitHandle = null;
                // The Global\ prefix puts the name in the machine-wide namespace, so an event
                // created in the service's session can be opened from the user's session.
                string eventName = @"Global\mxSyncTime";

                //Security
                eventWaitHandle = EventWaitHandle.OpenExisting(eventName, EventWaitHandleRights.ReadPermissions | EventWaitHandleRights.ChangePermissions);
                // GetAccessControl and SetAccessControl need only the ReadPermissions and
                // ChangePermissions rights the handle was opened with.
                var setSecurity = eventWaitHandle.GetAccessControl();
                // Builds a domain-qualified account name for the current user. The rules below
                // apply to that account only.
                string iName = Environment.UserDomainName + @"\" + Environment.UserName;
                var rule = new EventWaitHandleAccessRule(iName, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize, AccessControlType.Deny);
                // Removes a matching Deny entry first, because a Deny rule would override the
                // Allow rule added next.
                setSecurity.RemoveAccessRule(rule);
                rule = new EventWaitHandleAccessRule(iName, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize, AccessControlType.Allow);
                setSecurity.AddAccessRule(rule);
                // Applies the edited ACL to the event object before this first handle is released.
                eventWaitHandle.SetAccessControl(setSecurity);
                eventWaitHandle.Dispose();

                // OpenExisting without a rights argument asks for Synchronize and Modify, the
                // rights granted just above. Set then wakes the service.
                eventWaitHandle = EventWaitHandle.OpenExisting(eventName);
                eventWaitHandle.Set();
                eventWaitHandle.Dispose();
            }
            catch
            {
                // Any failure above, including a missing event or refused access, shows this
                // message. The registry has already been written either way.
                MessageBox.Show("mxIrigSyncTime Service is not running!");
            }
        }

        /// <summary>
        /// If the worker is already busy, the button still ends up disabled and is enabled again
        /// when the running sync completes.
        /// </summary>
        private void buttonSetTimeToRtc_Click(object sender, EventArgs e)
        {
            // Stays disabled until workerSetTimeToRtc_RunWorkerCompleted enables it again. IsBusy
            // guards against a second RunWorkerAsync, which throws while the worker runs.
            this.buttonSetTimeToRtc.Enabled = false;

            if (!this.workerSetTimeToRtc.IsBusy)
            {
                this.workerSetTimeToRtc.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The comboBoxOutputPort index equals the position in outPortList because both were filled
        /// in the same loop. ElementAt walks the linked list to that position.
        /// </summary>
        private void comboBoxOutputPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // sender is comboBoxOutputPort, the only control wired to this handler.
            var senderComboBox = sender as ComboBox;

            var portInfo = outPortList.ElementAt(senderComboBox.SelectedIndex);
            // These assignments raise the type, polarity and mode handlers, which write the same
            // values back into portInfo.
            this.comboBoxOutputSignalType.SelectedIndex = (int)portInfo.signalType;
            // Index 1 is Inverse. The polarity handler turns it back into true.
            this.comboBoxOutputPolarity.SelectedIndex = portInfo.inverse ? 1 : 0;
            // Load replaced MXIRIG_OUTPUT_MODE_NONE, so this value is used directly as a mode list
            // index.
            this.comboBoxOutputMode.SelectedIndex = (int)portInfo.outputMode;
        }

        private void comboBoxOutputMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var senderComboBox = sender as ComboBox;
            // Uses the port selected in comboBoxOutputPort, so a mode change touches only that
            // port's PortInfo.
            var portInfo = this.outPortList.ElementAt(this.comboBoxOutputPort.SelectedIndex);
            portInfo.outputMode = (_OUTPUT_MODE_)senderComboBox.SelectedIndex;
        }

        private void comboBoxOutputPolarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            var senderComboBox = sender as ComboBox;

            var portInfo = outPortList.ElementAt(comboBoxOutputPort.SelectedIndex);
            // Any index other than 0 means inverse.
            portInfo.inverse = (senderComboBox.SelectedIndex != 0);
        }

        private void comboBoxOutputSignalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var senderComboBox = sender as ComboBox;

            // The output side has no differential check, so either listed type is stored for any
            // port.
            var portInfoOut = this.outPortList.ElementAt(this.comboBoxOutputPort.SelectedIndex);

            portInfoOut.signalType = (_SIGNAL_TYPE_)senderComboBox.SelectedIndex;
        }

        /// <summary>
        /// Loading the three boxes below fires their handlers. Those handlers look up the entry
        /// through comboBoxInputPort.SelectedIndex, which already points at the new port, so they
        /// write the same values back to the same entry.
        /// </summary>
        private void comboBoxInputPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            var senderComboBox = sender as ComboBox;

            var portInfo = this.inPortList.ElementAt(senderComboBox.SelectedIndex);
            this.comboBoxInputSignalType.SelectedIndex = (int)portInfo.signalType;
            this.comboBoxInputPolarity.SelectedIndex = portInfo.inverse ? 1 : 0;
            // Parity enum values 0 to 2 map onto Even, Odd and None in the input parity list.
            this.comboBoxInputParityMode.SelectedIndex = (int)portInfo.parityCheckMode;
        }

        private void comboBoxInputSignalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var senderComboBox = sender as ComboBox;

            var portInfoIn = this.inPortList.ElementAt(this.comboBoxInputPort.SelectedIndex);
            // DIF is refused on a port without differential support. Setting SelectedIndex here
            // re-enters this handler with TTL before the assignment below runs, so both passes
            // store TTL.
            if (senderComboBox.SelectedIndex == (int)_SIGNAL_TYPE_.MXIRIG_TYPE_DIF && !portInfoIn.supportDifferential)
            {
                senderComboBox.SelectedIndex = (int)_SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
            }

            portInfoIn.signalType = (_SIGNAL_TYPE_)senderComboBox.SelectedIndex;
        }

        private void comboBoxInputParityMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var senderComboBox = sender as ComboBox;

            var portInfo = this.inPortList.ElementAt(this.comboBoxInputPort.SelectedIndex);
            // The cast is the reverse of the port handler's index, so index 2 stores the third
            // parity value.
            portInfo.parityCheckMode = (_PARITY_CHECK_MODE_)senderComboBox.SelectedIndex;
        }

        private void comboBoxInputPolarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            var senderComboBox = sender as ComboBox;

            var portInfo = this.inPortList.ElementAt(this.comboBoxInputPort.SelectedIndex);
            // Index 0 stores false and index 1 stores true, the reverse of the port handler.
            portInfo.inverse = (senderComboBox.SelectedIndex != 0);
        }

        #region BackgroundWorker (Function)
        /// <summary>
        /// Polls signal status and card time on a thread pool thread. Every control update goes
        /// through Invoke, which blocks until the UI thread has applied it. Reusing signalStatus
        /// for the next port therefore cannot change a value still waiting to be shown.
        /// </summary>
        private void workerReportStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only CancellationPending is read from the worker. The loop returns rather than
            // setting e.Cancel.
            var worker = sender as BackgroundWorker;
            // Replaced on each successful mxIrigbGetTime through its out parameter.
            var rtctime = new RTCTIME();
            int sleepInterval = 0;

            while (true)
            {
                if (worker.CancellationPending)
                {
                    return;
                }

                // Reset to OFF_LINE on each pass. If a status read fails, that text box keeps its
                // previous text instead of showing this value.
                _IRIG_SIGNAL_STATUS_ signalStatus = _IRIG_SIGNAL_STATUS_.MXIRIG_STATUS_OFF_LINE;
                //port fiber
                if (this.hardwareId != (int)_MXIRIG_CARD_ID_.MXIRIG_PCIE_C37)
                {
                    // Skipped for PCIE_C37, whose fiber status line is hidden. On the other cards
                    // the result goes to the first status line.
                    if(mxIrig.mxIrigbGetSignalStatus(this.irigbCardHandle, _RTC_SYNC_SOURCE_.MXIRIG_SYNC_BY_FIBER, ref signalStatus))
                    {
                        if (this.textBoxStatusPortFiber.InvokeRequired)
                        {
                            this.textBoxStatusPortFiber.Invoke(new MethodInvoker(() => { this.textBoxStatusPortFiber.Text = irigSignalStatusString[(int)signalStatus]; }));
                        }
                        else
                        {
                            this.textBoxStatusPortFiber.Text = irigSignalStatusString[(int)signalStatus];
                        }
                    }
                }

                //port1
                if (mxIrig.mxIrigbGetSignalStatus(this.irigbCardHandle, _RTC_SYNC_SOURCE_.MXIRIG_SYNC_BY_IN_PORT_1, ref signalStatus))
                {
                    if (this.textBoxStatusPort1.InvokeRequired)
                    {
                        this.textBoxStatusPort1.Invoke(new MethodInvoker(() => { this.textBoxStatusPort1.Text = irigSignalStatusString[(int)signalStatus]; }));
                    }
                    else
                    {
                        this.textBoxStatusPort1.Text = irigSignalStatusString[(int)signalStatus];
                    }
                }

                // The status lines above update even when this read fails. Only the time, zone,
                // quality and flag controls wait for a good read.
                if (mxIrig.mxIrigbGetTime(this.irigbCardHandle, out rtctime))
                {
                    // Zero-padded date parts. For example, year 7, mon 3 and mday 9 print as
                    // "0007/03/09 ".
                    var timestr = string.Format("{0:0000}/{1:00}/{2:00} ", rtctime.year, rtctime.mon, rtctime.mday);
                    // Two digits for each time part. For example, hour 9, min 5 and sec 0 give
                    // "09:05:00".
                    timestr += string.Format("{0:00}:{1:00}:{2:00}", rtctime.hour, rtctime.min, rtctime.sec);
                    // Sleeps until the next whole second of card time. Example: nanosec
                    // 250,000,000 is 250 ms into the second, so the loop sleeps 750 ms. If a time
                    // read fails, the last interval is reused; that is 0 before the first
                    // successful read.
                    sleepInterval = 1000 - (rtctime.nanosec / 1000000);

                    // Each control update uses the same pattern: marshal through Invoke when
                    // called from this pool thread, assign directly otherwise.
                    if (this.textBoxStatusTime.InvokeRequired)
                    {
                        this.textBoxStatusTime.Invoke(new MethodInvoker(() => { this.textBoxStatusTime.Text = timestr; }));
                    }
                    else
                    {
                        this.textBoxStatusTime.Text = timestr;
                    }

                    // A tzs above 0 gives "-", otherwise "+". A tzh above 0 adds a half hour.
                    // Example: tzs 1, tz 5, tzh 1 shows "-5.5"; tzs 0, tz 8, tzh 0 shows "+8".
                    var timezonestr = "";
                    if (rtctime.tzs > 0)
                    {
                        timezonestr += "-";
                    }
                    else
                    {
                        timezonestr += "+";
                    }

                    timezonestr += rtctime.tz.ToString();
                    if (rtctime.tzh > 0)
                    {
                        timezonestr += ".5";
                    }

                    if (this.textBoxStatusTimeZone.InvokeRequired)
                    {
                        this.textBoxStatusTimeZone.Invoke(new MethodInvoker(() => { this.textBoxStatusTimeZone.Text = timezonestr; }));
                    }
                    else
                    {
                        this.textBoxStatusTimeZone.Text = timezonestr;
                    }

                    if (this.textBoxStatusTimeQuality.InvokeRequired)
                    {
                        this.textBoxStatusTimeQuality.Invoke(new MethodInvoker(() => { this.textBoxStatusTimeQuality.Text = irigTimeQualityString[rtctime.tq]; }));
                    }
                    else
                    {
                        this.textBoxStatusTimeQuality.Text = irigTimeQualityString[rtctime.tq];
                    }

                    // These four flags drive radio buttons whose AutoCheck is off, so only this
                    // code changes them. Each is checked when its field is above 0.
                    if (this.radioButtonStatusLsp.InvokeRequired)
                    {
                        this.radioButtonStatusLsp.Invoke(new MethodInvoker(() => { this.radioButtonStatusLsp.Checked = (rtctime.lsp > 0); }));
                    }
                    else
                    {
                        this.radioButtonStatusLsp.Checked = (rtctime.lsp > 0);
                    }

                    if (this.radioButtonStatusLs.InvokeRequired)
                    {
                        this.radioButtonStatusLs.Invoke(new MethodInvoker(() => { this.radioButtonStatusLs.Checked = (rtctime.ls > 0); }));
                    }
                    else
                    {
                        this.radioButtonStatusLs.Checked = (rtctime.ls > 0);
                    }

                    if (this.radioButtonStatusDsp.InvokeRequired)
                    {
                        this.radioButtonStatusDsp.Invoke(new MethodInvoker(() => { this.radioButtonStatusDsp.Checked = (rtctime.dsp > 0); }));
                    }
                    else
                    {
                        this.radioButtonStatusDsp.Checked = (rtctime.dsp > 0);
                    }

                    if (this.radioButtonStatusDst.InvokeRequired)
                    {
                        this.radioButtonStatusDst.Invoke(new MethodInvoker(() => { this.radioButtonStatusDst.Checked = (rtctime.dst > 0); }));
                    }
                    else
                    {
                        this.radioButtonStatusDst.Checked = (rtctime.dst > 0);
                    }
                }

                // Sleeps after all updates, so each pass starts close to a card second boundary
                // when the time read works.
                Thread.Sleep(sleepInterval);
            }
        }

        /// <summary>
        /// Reads the four digital inputs every 200 ms; a failed read leaves that check box as it
        /// was. value is shared across channels, but each Invoke finishes before the next read.
        /// </summary>
        private void workerReportDiStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;

            while (true)
            {
                if (worker.CancellationPending)
                {
                    return;
                }

                int value = 0;
                // Channels 0 to 3 map to checkBoxDin0 to checkBoxDin3, the same numbering as the
                // digital output check boxes.
                if (mxIrig.mxIrigbGetDigitalInputSignal(this.irigbCardHandle, 0, ref value))
                {
                    if (this.checkBoxDin0.InvokeRequired)
                    {
                        this.checkBoxDin0.Invoke(new MethodInvoker(() => { this.checkBoxDin0.Checked = (value > 0); }));
                    }
                    else
                    {
                        this.checkBoxDin0.Checked = (value > 0);
                    }
                }

                if (mxIrig.mxIrigbGetDigitalInputSignal(this.irigbCardHandle, 1, ref value))
                {
                    if (this.checkBoxDin1.InvokeRequired)
                    {
                        this.checkBoxDin1.Invoke(new MethodInvoker(() => { this.checkBoxDin1.Checked = (value > 0); }));
                    }
                    else
                    {
                        this.checkBoxDin1.Checked = (value > 0);
                    }
                }
                
                if (mxIrig.mxIrigbGetDigitalInputSignal(this.irigbCardHandle, 2, ref value))
                {
                    if (this.checkBoxDin2.InvokeRequired)
                    {
                        this.checkBoxDin2.Invoke(new MethodInvoker(() => { this.checkBoxDin2.Checked = (value > 0); }));
                    }
                    else
                    {
                        this.checkBoxDin2.Checked = (value > 0);
                    }
                }

                if (mxIrig.mxIrigbGetDigitalInputSignal(this.irigbCardHandle, 3, ref value))
                {
                    if (this.checkBoxDin3.InvokeRequired)
                    {
                        this.checkBoxDin3.Invoke(new MethodInvoker(() => { this.checkBoxDin3.Checked = (value > 0); }));
                    }
                    else
                    {
                        this.checkBoxDin3.Checked = (value > 0);
                    }
                }

                // With 200 ms between passes, an input change shows within about that time plus
                // the four reads.
                Thread.Sleep(200);
            }
        }
        #endregion

        #region BackgroundWorker (Propertity)
        /// <summary>
        /// Raised on the UI thread, so the button can be enabled directly. It also runs when DoWork
        /// ends with an exception.
        /// </summary>
        private void workerSetTimeToRtc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.buttonSetTimeToRtc.Enabled = true;
        }

        private void workerSetTimeToRtc_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker so the form stays responsive during the card call. The button is
            // enabled again on completion.
            mxIrig.mxIrigbSyncTime(this.irigbCardHandle, true);
        }
        #endregion

        #region Get and Set Parameter from System Register
        /// <summary>
        /// Reads saved settings from HKLM\SOFTWARE\SELMERIA\IRIGPCI and applies them to the card.
        /// This covers the fiber input, port 1 input and all four output ports regardless of
        /// hardware ID. With no key the card is left as it is and the sync controls keep their
        /// designer values. Value names must match those SetParameter builds.
        /// </summary>
        private void GetParameter()
        {
            // The same path SetParameter writes, read under HKEY_LOCAL_MACHINE.
            string keypath = @"SOFTWARE\SELMERIA\IRIGPCI";
            RegistryKey hklm = Registry.LocalMachine;
            // Opened read-only. A null key returns before any driver call, so the card keeps its
            // current settings.
            RegistryKey software = hklm.OpenSubKey(keypath);
            if (software == null)
            {
                return;
            }

            // Shared by all the port groups below. Each group's try or catch assigns its values
            // before the driver call uses them.
            int signalType = 0;
            int inverse = 0;
            int timeSyncSrc = 0;
            int paritycheckMode = 0;
            int sec = 0;
            int syncEnable = 0;

            //--In port
            try
            {
                // GetValue returns the default 0 for a missing value. The catch fallbacks apply
                // only when a stored value is not a DWORD and the (int) cast throws. The three
                // reads share one try, so one bad value resets all three.
                signalType = (int)software.GetValue(@"InPortFiberSignalType", 0);
                inverse = (int)software.GetValue(@"InPortFiberInverse", 0);
                paritycheckMode = (int)software.GetValue(@"InPortFiberParity", 0);
            }
            catch
            {
                signalType = (int)_SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
                inverse = 0;
                paritycheckMode = (int)_PARITY_CHECK_MODE_.MXIRIG_EVEN;
            }

            // A missing value reaches the card as 0, cast straight to the enum. Only a value of
            // the wrong registry type falls back to TTL, normal polarity and Even.
            mxIrig.mxIrigbSetInputSignalType(this.irigbCardHandle,
                                             _PORT_LIST_.MXIRIG_FIBER_IN_PORT,
                                             (_SIGNAL_TYPE_)signalType,
                                             inverse != 0);

            mxIrig.mxIrigbSetInputParityCheckMode(this.irigbCardHandle,
                                                  _RTC_SYNC_SOURCE_.MXIRIG_SYNC_BY_FIBER,
                                                  (_PARITY_CHECK_MODE_)paritycheckMode);

            
            try
            {
                // Port 1 input follows the same pattern under the InPort1* names.
                signalType = (int)software.GetValue(@"InPort1SignalType", 0);
                inverse = (int)software.GetValue(@"InPort1Inverse", 0);
                paritycheckMode = (int)software.GetValue(@"InPort1Parity", 0);
            }
            catch
            {
                signalType = (int)_SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
                inverse = 0;
                paritycheckMode = (int)_PARITY_CHECK_MODE_.MXIRIG_EVEN;
            }

            mxIrig.mxIrigbSetInputSignalType(this.irigbCardHandle,
                                             _PORT_LIST_.MXIRIG_IN_PORT_1,
                                             (_SIGNAL_TYPE_)signalType,
                                             inverse != 0);

            mxIrig.mxIrigbSetInputParityCheckMode(this.irigbCardHandle,
                                                  _RTC_SYNC_SOURCE_.MXIRIG_SYNC_BY_IN_PORT_1,
                                                  (_PARITY_CHECK_MODE_)paritycheckMode);
            //--Out port
            int outMode = (int)_OUTPUT_MODE_.MXIRIG_OUTPUT_PORT_IN_1_TO_OUT_PORT_1;
            try
            {
                outMode = (int)software.GetValue(@"OutPort1OutputMode", 0);
                signalType = (int)software.GetValue(@"OutPort1SignalType", 0);
                inverse = (int)software.GetValue(@"OutPort1Inverse", 0);
            }
            catch
            {
                // A failed cast sets inverse to 1, while a missing value yields 0.
                outMode = 0;
                signalType = (int)_SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
                inverse = 1;
            }
            mxIrig.mxIrigbSetOutputSignalType(this.irigbCardHandle,
                                              _PORT_LIST_.MXIRIG_IN_PORT_1,
                                              (_SIGNAL_TYPE_)signalType,
                                              (_OUTPUT_MODE_)outMode,
                                              inverse != 0);

            try
            {
                outMode = (int)software.GetValue(@"OutPort2OutputMode", 0);
                signalType = (int)software.GetValue(@"OutPort2SignalType", 0);
                inverse = (int)software.GetValue(@"OutPort2Inverse", 0);
            }
            catch
            {
                outMode = 0;
                signalType = (int)_SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
                inverse = 1;
            }
            mxIrig.mxIrigbSetOutputSignalType(this.irigbCardHandle,
                                              _PORT_LIST_.MXIRIG_OUT_PORT_2,
                                              (_SIGNAL_TYPE_)signalType,
                                              (_OUTPUT_MODE_)outMode,
                                              inverse != 0);

            try
            {
                outMode = (int)software.GetValue(@"OutPort3OutputMode", 0);
                signalType = (int)software.GetValue(@"OutPort3SignalType", 0);
                inverse = (int)software.GetValue(@"OutPort3Inverse", 0);
            }
            catch
            {
                outMode = 0;
                signalType = (int)_SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
                inverse = 1;
            }            
            mxIrig.mxIrigbSetOutputSignalType(this.irigbCardHandle,
                                              _PORT_LIST_.MXIRIG_OUT_PORT_3,
                                              (_SIGNAL_TYPE_)signalType,
                                              (_OUTPUT_MODE_)outMode,
                                              inverse != 0);

            try
            {
                outMode = (int)software.GetValue(@"OutPort4OutputMode", 0);
                signalType = (int)software.GetValue(@"OutPort4SignalType", 0);
                inverse = (int)software.GetValue(@"OutPort4Inverse", 0);
            }
            catch
            {
                outMode = 0;
                signalType = (int)_SIGNAL_TYPE_.MXIRIG_TYPE_TTL;
                inverse = 1;
            }
            mxIrig.mxIrigbSetOutputSignalType(this.irigbCardHandle,
                                              _PORT_LIST_.MXIRIG_OUT_PORT_4,
                                              (_SIGNAL_TYPE_)signalType,
                                              (_OUTPUT_MODE_)outMode,
                                              inverse != 0);

            // A missing or unreadable PpsOutputWidth sends 0. The empty catch keeps the initial 0.
            int pulseWidthMs = 0;
            try
            {
                pulseWidthMs = (int)software.GetValue(@"PpsOutputWidth", 0);
            }
            catch
            {
            }
            mxIrig.mxIrigbSetPpsWidth(this.irigbCardHandle, pulseWidthMs);

            // The stored DWORD is the combo index SetParameter saved. It is applied to the card as
            // the parity enum value.
            int parity = 0;
            try
            {
                parity = (int)software.GetValue(@"IrigBOutputParity", 0);
            }
            catch
            {
            }
            mxIrig.mxIrigbSetOutputParityCheckMode(this.irigbCardHandle, (_PARITY_CHECK_MODE_)parity);

            //--Sync
            try
            {
                // Stored as the raw _RTC_SYNC_SOURCE_ value, not as a combo index, so it is
                // applied to every card without translation.
                timeSyncSrc = (int)software.GetValue(@"SyncTimeSource", 0);
            }
            catch
            {
            }
            // A missing or unreadable SyncTimeSource leaves timeSyncSrc at 0, which is sent as the
            // enum value 0.
            mxIrig.mxIrigbSetSyncTimeSrc(this.irigbCardHandle, (_RTC_SYNC_SOURCE_)timeSyncSrc);

            try
            {
                // A missing SyncTime gives 10. If the SyncTime cast throws, sec stays 0, and Apply
                // rejects the "0" shown until it is changed.
                sec = (int)software.GetValue(@"SyncTime", 10);
                // If SyncTime reads but SyncTimeEnable throws, sec keeps the stored value and
                // syncEnable stays 0.
                syncEnable = (int)software.GetValue(@"SyncTimeEnable", 0);
            }
            catch
            {
            }
            // These two values are not sent to the card here. They go only to the form controls,
            // to be written back by SetParameter.
            this.textBoxSyncPerSec.Text = sec.ToString();
            this.checkBoxSyncPerTime.Checked = syncEnable > 0;

            software.Close();
            software = null;
        }

        /// <summary>
        /// Writes the current form state to the key GetParameter reads, creating it if missing. If
        /// the key can be neither opened nor created, nothing is stored. Each group has its own
        /// try, so a failure skips the rest of that group but not the groups after it.
        /// </summary>
        private void SetParameter()
        {
            string keypath = @"SOFTWARE\SELMERIA\IRIGPCI";
            RegistryKey hklm = Registry.LocalMachine;
            RegistryKey software = hklm.OpenSubKey(keypath, true);
            if (software == null)
            {
                software = hklm.CreateSubKey(keypath);
            }

            // When no key could be opened or created, nothing is stored, and buttonOk_Click still
            // goes on to signal the service.
            if (software == null)
            {
                return;
            }

            // Reused in both loops as the 0 or 1 DWORD for inverse.
            int iResult = 0;
            try
            {
                // For PCIE_C37 only port 1 is listed, so this loop writes no InPortFiber* values
                // for that card.
                foreach (var item in inPortList)
                {
                    string strInPortName = "";
                    // Name suffix chosen from the port. MXIRIG_FIBER_IN_PORT gives names such as
                    // InPortFiberSignalType, and MXIRIG_IN_PORT_1 gives names such as
                    // InPort1Parity.
                    if (item.port == _PORT_LIST_.MXIRIG_FIBER_IN_PORT)
                    {
                        strInPortName = "Fiber";
                    }
                    else if (item.port == _PORT_LIST_.MXIRIG_IN_PORT_1)
                    {
                        strInPortName = "1";
                    }
                    else
                    {
                        // Ports other than fiber and port 1 are not stored.
                        continue;
                    }

                    // The enum is stored as a DWORD of its numeric value, which GetParameter casts
                    // straight back.
                    software.SetValue(string.Format("InPort{0}SignalType", strInPortName), item.signalType, RegistryValueKind.DWord);
                    if (item.inverse)
                    {
                        iResult = 1;
                    }
                    else
                    {
                        iResult = 0;
                    }

                    // Polarity is stored as 1 or 0 rather than a bool. GetParameter treats any
                    // non-zero value as inverse.
                    software.SetValue(string.Format("InPort{0}Inverse", strInPortName), iResult, RegistryValueKind.DWord);
                    software.SetValue(string.Format("InPort{0}Parity", strInPortName), item.parityCheckMode, RegistryValueKind.DWord);
                }
            }
            catch
            {

            }

            try
            {
                // On MXIRIG_USB_1T1D and PCIE_C37 only the entry for MXIRIG_IN_PORT_1 exists, so
                // only OutPort1* is written. The other OutPort values keep whatever the key
                // already held.
                foreach (var item in outPortList)
                {
                    string strOutPortName = "";

                    if (item.port == _PORT_LIST_.MXIRIG_IN_PORT_1)
                    {
                        strOutPortName = "1";
                    }
                    else if (item.port == _PORT_LIST_.MXIRIG_OUT_PORT_2)
                    {
                        strOutPortName = "2";
                    }
                    else if (item.port == _PORT_LIST_.MXIRIG_OUT_PORT_3)
                    {
                        strOutPortName = "3";
                    }
                    else if (item.port == _PORT_LIST_.MXIRIG_OUT_PORT_4)
                    {
                        strOutPortName = "4";
                    }
                    else
                    {
                        continue;
                    }

                    // Output mode and type are stored as the numeric enum values that GetParameter
                    // casts back.
                    software.SetValue(string.Format("OutPort{0}OutputMode", strOutPortName), item.outputMode, RegistryValueKind.DWord);
                    software.SetValue(string.Format("OutPort{0}SignalType", strOutPortName), item.signalType, RegistryValueKind.DWord);
                    if (item.inverse)
                    {
                        iResult = 1;
                    }
                    else
                    {
                        iResult = 0;
                    }

                    software.SetValue(string.Format("OutPort{0}Inverse", strOutPortName), iResult, RegistryValueKind.DWord);
                }
            }
            catch
            {

            }

            int pulseWidthMs = 0;
            try
            {
                // If the text does not parse, the catch skips only this value.
                pulseWidthMs = Convert.ToInt32(this.textBoxPpsWidth.Text);
                software.SetValue(@"PpsOutputWidth", pulseWidthMs, RegistryValueKind.DWord);
            }
            catch
            {

            }

            int parity = 0;
            try
            {
                // The combo index is stored as is. The Even and Odd indexes equal their
                // _PARITY_CHECK_MODE_ values, which GetParameter casts back.
                parity = this.comboBoxOutputParityMode.SelectedIndex;
                software.SetValue(@"IrigBOutputParity", parity, RegistryValueKind.DWord);
            }
            catch
            {

            }


            //--Sync            
            int sec = 0, syncEnable = 0;
            try
            {
                // Assigned on both branches before the SetValue below uses it.
                _RTC_SYNC_SOURCE_ srcOut;
                // Turns this card's two-entry list back into an enum value before saving.
                if (hardwareId == (int)_MXIRIG_CARD_ID_.MXIRIG_PCIE_C37)
                {
                    //free run index is: 0
                    if (this.comboBoxTimeSyncSrc.SelectedIndex == 1)
                    {
                        //in_port_1 index is: 2
                        srcOut = _RTC_SYNC_SOURCE_.MXIRIG_SYNC_BY_IN_PORT_1;
                    }
                    else
                    {
                        srcOut = _RTC_SYNC_SOURCE_.MXIRIG_SYNC_NONE;
                    }
                }
                else
                {
                    // The other cards save the index directly, which equals the enum value in
                    // their list order.
                    srcOut = (_RTC_SYNC_SOURCE_)this.comboBoxTimeSyncSrc.SelectedIndex;
                }
                    
                software.SetValue(@"SyncTimeSource", (int)srcOut, RegistryValueKind.DWord);

                // Parsed again here. buttonOk_Click has already rejected text that does not parse
                // or is 0 or less.
                sec = Convert.ToInt32(this.textBoxSyncPerSec.Text);
                // Stored in seconds as typed, for example 10.
                software.SetValue(@"SyncTime", sec, RegistryValueKind.DWord);

                if (this.checkBoxSyncPerTime.Checked)
                {
                    syncEnable = 1;
                }
                else
                {
                    syncEnable = 0;
                }

                software.SetValue(@"SyncTimeEnable", syncEnable, RegistryValueKind.DWord);
            }
            catch
            {

            }

            // Closed after every group, whether its writes succeeded or were skipped by a catch.
            software.Close();
            software = null;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The workers and the card handle are released in FormClosed, not here. base.Dispose
            // disposes the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and their layout while layout is suspended, then resumes it at the
        /// end. Every combo box is a DropDownList, so values change only through SelectedIndex. No
        /// event handlers are attached here; the constructor and Load attach them. Text box limits
        /// set here, MaxLength 3 for PPS width and 10 for the sync period, are part of the checks
        /// buttonOk_Click relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInputPort = new System.Windows.Forms.Label();
            this.groupBoxInput = new System.Windows.Forms.GroupBox();
            this.comboBoxInputParityMode = new System.Windows.Forms.ComboBox();
            this.labelInputParityMode = new System.Windows.Forms.Label();
            this.comboBoxInputPolarity = new System.Windows.Forms.ComboBox();
            this.comboBoxInputSignalType = new System.Windows.Forms.ComboBox();
            this.labelInputPolarity = new System.Windows.Forms.Label();
            this.comboBoxInputPort = new System.Windows.Forms.ComboBox();
            this.labelInputInterface = new System.Windows.Forms.Label();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.comboBoxOutputMode = new System.Windows.Forms.ComboBox();
            this.comboBoxOutputPolarity = new System.Windows.Forms.ComboBox();
            this.comboBoxOutputSignalType = new System.Windows.Forms.ComboBox();
            this.labelOutputMode = new System.Windows.Forms.Label();
            this.labelOutputPolarity = new System.Windows.Forms.Label();
            this.comboBoxOutputPort = new System.Windows.Forms.ComboBox();
            this.labelOutputInterface = new System.Windows.Forms.Label();
            this.labelOutputPort = new System.Windows.Forms.Label();
            this.textBoxPpsWidth = new System.Windows.Forms.TextBox();
            this.labelOutputPpsWidth = new System.Windows.Forms.Label();
            this.groupBoxSyncTime = new System.Windows.Forms.GroupBox();
            this.buttonSetTimeToRtc = new System.Windows.Forms.Button();
            this.comboBoxTimeSyncSrc = new System.Windows.Forms.ComboBox();
            this.labelTimeSource = new System.Windows.Forms.Label();
            this.textBoxSyncPerSec = new System.Windows.Forms.TextBox();
            this.checkBoxSyncPerTime = new System.Windows.Forms.CheckBox();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.textBoxStatusTimeQuality = new System.Windows.Forms.TextBox();
            this.textBoxStatusPort1 = new System.Windows.Forms.TextBox();
            this.textBoxStatusPortFiber = new System.Windows.Forms.TextBox();
            this.radioButtonStatusDst = new System.Windows.Forms.RadioButton();
            this.radioButtonStatusDsp = new System.Windows.Forms.RadioButton();
            this.radioButtonStatusLs = new System.Windows.Forms.RadioButton();
            this.labelStatusIrig0 = new System.Windows.Forms.Label();
            this.radioButtonStatusLsp = new System.Windows.Forms.RadioButton();
            this.labelTimeQuality = new System.Windows.Forms.Label();
            this.textBoxStatusTimeZone = new System.Windows.Forms.TextBox();
            this.labelStatusTimeZone = new System.Windows.Forms.Label();
            this.textBoxStatusTime = new System.Windows.Forms.TextBox();
            this.labelStatusTime = new System.Windows.Forms.Label();
            this.labelStatusIrig1 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxDout = new System.Windows.Forms.GroupBox();
            this.checkBoxDout0 = new System.Windows.Forms.CheckBox();
            this.checkBoxDout1 = new System.Windows.Forms.CheckBox();
            this.checkBoxDout2 = new System.Windows.Forms.CheckBox();
            this.checkBoxDout3 = new System.Windows.Forms.CheckBox();
            this.groupBoxDin = new System.Windows.Forms.GroupBox();
            this.checkBoxDin0 = new System.Windows.Forms.CheckBox();
            this.checkBoxDin1 = new System.Windows.Forms.CheckBox();
            this.checkBoxDin2 = new System.Windows.Forms.CheckBox();
            this.checkBoxDin3 = new System.Windows.Forms.CheckBox();
            this.labelOutputParityMode = new System.Windows.Forms.Label();
            this.comboBoxOutputParityMode = new System.Windows.Forms.ComboBox();
            this.groupBoxInternalRtcOutput = new System.Windows.Forms.GroupBox();
            this.groupBoxInput.SuspendLayout();
            this.groupBoxOutput.SuspendLayout();
            this.groupBoxSyncTime.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.groupBoxDout.SuspendLayout();
            this.groupBoxDin.SuspendLayout();
            this.groupBoxInternalRtcOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInputPort
            // 
            this.labelInputPort.AutoSize = true;
            this.labelInputPort.Location = new System.Drawing.Point(6, 20);
            this.labelInputPort.Name = "labelInputPort";
            this.labelInputPort.Size = new System.Drawing.Size(27, 12);
            this.labelInputPort.TabIndex = 0;
            this.labelInputPort.Text = "Port:";
            // 
            // groupBoxInput
            // 
            this.groupBoxInput.Controls.Add(this.comboBoxInputParityMode);
            this.groupBoxInput.Controls.Add(this.labelInputParityMode);
            this.groupBoxInput.Controls.Add(this.comboBoxInputPolarity);
            this.groupBoxInput.Controls.Add(this.comboBoxInputSignalType);
            this.groupBoxInput.Controls.Add(this.labelInputPolarity);
            this.groupBoxInput.Controls.Add(this.comboBoxInputPort);
            this.groupBoxInput.Controls.Add(this.labelInputInterface);
            this.groupBoxInput.Controls.Add(this.labelInputPort);
            this.groupBoxInput.Location = new System.Drawing.Point(229, 11);
            this.groupBoxInput.Name = "groupBoxInput";
            this.groupBoxInput.Size = new System.Drawing.Size(224, 138);
            this.groupBoxInput.TabIndex = 1;
            this.groupBoxInput.TabStop = false;
            this.groupBoxInput.Text = "Input";
            // 
            // comboBoxInputParityMode
            // 
            this.comboBoxInputParityMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInputParityMode.FormattingEnabled = true;
            this.comboBoxInputParityMode.Location = new System.Drawing.Point(85, 108);
            this.comboBoxInputParityMode.Name = "comboBoxInputParityMode";
            this.comboBoxInputParityMode.Size = new System.Drawing.Size(129, 20);
            this.comboBoxInputParityMode.TabIndex = 9;
            // 
            // labelInputParityMode
            // 
            this.labelInputParityMode.AutoSize = true;
            this.labelInputParityMode.Location = new System.Drawing.Point(6, 93);
            this.labelInputParityMode.Name = "labelInputParityMode";
            this.labelInputParityMode.Size = new System.Drawing.Size(104, 12);
            this.labelInputParityMode.TabIndex = 8;
            this.labelInputParityMode.Text = "IRIG-B Parity Mode:";
            // 
            // comboBoxInputPolarity
            // 
            this.comboBoxInputPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInputPolarity.FormattingEnabled = true;
            this.comboBoxInputPolarity.Location = new System.Drawing.Point(85, 66);
            this.comboBoxInputPolarity.Name = "comboBoxInputPolarity";
            this.comboBoxInputPolarity.Size = new System.Drawing.Size(129, 20);
            this.comboBoxInputPolarity.TabIndex = 7;
            // 
            // comboBoxInputSignalType
            // 
            this.comboBoxInputSignalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInputSignalType.FormattingEnabled = true;
            this.comboBoxInputSignalType.Location = new System.Drawing.Point(85, 42);
            this.comboBoxInputSignalType.Name = "comboBoxInputSignalType";
            this.comboBoxInputSignalType.Size = new System.Drawing.Size(129, 20);
            this.comboBoxInputSignalType.TabIndex = 6;
            // 
            // labelInputPolarity
            // 
            this.labelInputPolarity.AutoSize = true;
            this.labelInputPolarity.Location = new System.Drawing.Point(6, 69);
            this.labelInputPolarity.Name = "labelInputPolarity";
            this.labelInputPolarity.Size = new System.Drawing.Size(44, 12);
            this.labelInputPolarity.TabIndex = 4;
            this.labelInputPolarity.Text = "Polarity:";
            // 
            // comboBoxInputPort
            // 
            this.comboBoxInputPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInputPort.FormattingEnabled = true;
            this.comboBoxInputPort.Location = new System.Drawing.Point(85, 18);
            this.comboBoxInputPort.Name = "comboBoxInputPort";
            this.comboBoxInputPort.Size = new System.Drawing.Size(129, 20);
            this.comboBoxInputPort.TabIndex = 1;
            // 
            // labelInputInterface
            // 
            this.labelInputInterface.AutoSize = true;
            this.labelInputInterface.Location = new System.Drawing.Point(6, 45);
            this.labelInputInterface.Name = "labelInputInterface";
            this.labelInputInterface.Size = new System.Drawing.Size(64, 12);
            this.labelInputInterface.TabIndex = 1;
            this.labelInputInterface.Text = "Signal Type:";
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.comboBoxOutputMode);
            this.groupBoxOutput.Controls.Add(this.comboBoxOutputPolarity);
            this.groupBoxOutput.Controls.Add(this.comboBoxOutputSignalType);
            this.groupBoxOutput.Controls.Add(this.labelOutputMode);
            this.groupBoxOutput.Controls.Add(this.labelOutputPolarity);
            this.groupBoxOutput.Controls.Add(this.comboBoxOutputPort);
            this.groupBoxOutput.Controls.Add(this.labelOutputInterface);
            this.groupBoxOutput.Controls.Add(this.labelOutputPort);
            this.groupBoxOutput.Location = new System.Drawing.Point(230, 154);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Size = new System.Drawing.Size(224, 123);
            this.groupBoxOutput.TabIndex = 2;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "Output";
            // 
            // comboBoxOutputMode
            // 
            this.comboBoxOutputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputMode.FormattingEnabled = true;
            this.comboBoxOutputMode.Location = new System.Drawing.Point(85, 92);
            this.comboBoxOutputMode.Name = "comboBoxOutputMode";
            this.comboBoxOutputMode.Size = new System.Drawing.Size(129, 20);
            this.comboBoxOutputMode.TabIndex = 18;
            // 
            // comboBoxOutputPolarity
            // 
            this.comboBoxOutputPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputPolarity.FormattingEnabled = true;
            this.comboBoxOutputPolarity.Location = new System.Drawing.Point(85, 67);
            this.comboBoxOutputPolarity.Name = "comboBoxOutputPolarity";
            this.comboBoxOutputPolarity.Size = new System.Drawing.Size(129, 20);
            this.comboBoxOutputPolarity.TabIndex = 17;
            // 
            // comboBoxOutputSignalType
            // 
            this.comboBoxOutputSignalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputSignalType.FormattingEnabled = true;
            this.comboBoxOutputSignalType.Location = new System.Drawing.Point(85, 42);
            this.comboBoxOutputSignalType.Name = "comboBoxOutputSignalType";
            this.comboBoxOutputSignalType.Size = new System.Drawing.Size(129, 20);
            this.comboBoxOutputSignalType.TabIndex = 16;
            // 
            // labelOutputMode
            // 
            this.labelOutputMode.AutoSize = true;
            this.labelOutputMode.Location = new System.Drawing.Point(6, 95);
            this.labelOutputMode.Name = "labelOutputMode";
            this.labelOutputMode.Size = new System.Drawing.Size(35, 12);
            this.labelOutputMode.TabIndex = 6;
            this.labelOutputMode.Text = "Mode:";
            // 
            // labelOutputPolarity
            // 
            this.labelOutputPolarity.AutoSize = true;
            this.labelOutputPolarity.Location = new System.Drawing.Point(6, 70);
            this.labelOutputPolarity.Name = "labelOutputPolarity";
            this.labelOutputPolarity.Size = new System.Drawing.Size(44, 12);
            this.labelOutputPolarity.TabIndex = 4;
            this.labelOutputPolarity.Text = "Polarity:";
            // 
            // comboBoxOutputPort
            // 
            this.comboBoxOutputPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputPort.FormattingEnabled = true;
            this.comboBoxOutputPort.Location = new System.Drawing.Point(85, 18);
            this.comboBoxOutputPort.Name = "comboBoxOutputPort";
            this.comboBoxOutputPort.Size = new System.Drawing.Size(129, 20);
            this.comboBoxOutputPort.TabIndex = 6;
            // 
            // labelOutputInterface
            // 
            this.labelOutputInterface.AutoSize = true;
            this.labelOutputInterface.Location = new System.Drawing.Point(6, 45);
            this.labelOutputInterface.Name = "labelOutputInterface";
            this.labelOutputInterface.Size = new System.Drawing.Size(64, 12);
            this.labelOutputInterface.TabIndex = 1;
            this.labelOutputInterface.Text = "Signal Type:";
            // 
            // labelOutputPort
            // 
            this.labelOutputPort.AutoSize = true;
            this.labelOutputPort.Location = new System.Drawing.Point(6, 20);
            this.labelOutputPort.Name = "labelOutputPort";
            this.labelOutputPort.Size = new System.Drawing.Size(27, 12);
            this.labelOutputPort.TabIndex = 0;
            this.labelOutputPort.Text = "Port:";
            // 
            // textBoxPpsWidth
            // 
            this.textBoxPpsWidth.Location = new System.Drawing.Point(96, 18);
            this.textBoxPpsWidth.MaxLength = 3;
            this.textBoxPpsWidth.Name = "textBoxPpsWidth";
            this.textBoxPpsWidth.Size = new System.Drawing.Size(118, 22);
            this.textBoxPpsWidth.TabIndex = 15;
            // 
            // labelOutputPpsWidth
            // 
            this.labelOutputPpsWidth.AutoSize = true;
            this.labelOutputPpsWidth.Location = new System.Drawing.Point(6, 21);
            this.labelOutputPpsWidth.Name = "labelOutputPpsWidth";
            this.labelOutputPpsWidth.Size = new System.Drawing.Size(82, 12);
            this.labelOutputPpsWidth.TabIndex = 8;
            this.labelOutputPpsWidth.Text = "PPS Width (ms):";
            // 
            // groupBoxSyncTime
            // 
            this.groupBoxSyncTime.Controls.Add(this.buttonSetTimeToRtc);
            this.groupBoxSyncTime.Controls.Add(this.comboBoxTimeSyncSrc);
            this.groupBoxSyncTime.Controls.Add(this.labelTimeSource);
            this.groupBoxSyncTime.Controls.Add(this.textBoxSyncPerSec);
            this.groupBoxSyncTime.Controls.Add(this.checkBoxSyncPerTime);
            this.groupBoxSyncTime.Location = new System.Drawing.Point(12, 11);
            this.groupBoxSyncTime.Name = "groupBoxSyncTime";
            this.groupBoxSyncTime.Size = new System.Drawing.Size(208, 127);
            this.groupBoxSyncTime.TabIndex = 3;
            this.groupBoxSyncTime.TabStop = false;
            this.groupBoxSyncTime.Text = "Time Sync. Condition";
            // 
            // buttonSetTimeToRtc
            // 
            this.buttonSetTimeToRtc.Location = new System.Drawing.Point(32, 100);
            this.buttonSetTimeToRtc.Name = "buttonSetTimeToRtc";
            this.buttonSetTimeToRtc.Size = new System.Drawing.Size(164, 21);
            this.buttonSetTimeToRtc.TabIndex = 101;
            this.buttonSetTimeToRtc.Text = "Set system time to internal RTC";
            this.buttonSetTimeToRtc.UseVisualStyleBackColor = true;
            // 
            // comboBoxTimeSyncSrc
            // 
            this.comboBoxTimeSyncSrc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeSyncSrc.FormattingEnabled = true;
            this.comboBoxTimeSyncSrc.Location = new System.Drawing.Point(32, 35);
            this.comboBoxTimeSyncSrc.Name = "comboBoxTimeSyncSrc";
            this.comboBoxTimeSyncSrc.Size = new System.Drawing.Size(164, 20);
            this.comboBoxTimeSyncSrc.TabIndex = 21;
            // 
            // labelTimeSource
            // 
            this.labelTimeSource.AutoSize = true;
            this.labelTimeSource.Location = new System.Drawing.Point(6, 20);
            this.labelTimeSource.Name = "labelTimeSource";
            this.labelTimeSource.Size = new System.Drawing.Size(145, 12);
            this.labelTimeSource.TabIndex = 4;
            this.labelTimeSource.Text = "Sync. to internal RTC Source:";
            // 
            // textBoxSyncPerSec
            // 
            this.textBoxSyncPerSec.Location = new System.Drawing.Point(137, 67);
            this.textBoxSyncPerSec.MaxLength = 10;
            this.textBoxSyncPerSec.Name = "textBoxSyncPerSec";
            this.textBoxSyncPerSec.Size = new System.Drawing.Size(59, 22);
            this.textBoxSyncPerSec.TabIndex = 20;
            this.textBoxSyncPerSec.Text = "10";
            // 
            // checkBoxSyncPerTime
            // 
            this.checkBoxSyncPerTime.Location = new System.Drawing.Point(9, 56);
            this.checkBoxSyncPerTime.Name = "checkBoxSyncPerTime";
            this.checkBoxSyncPerTime.Size = new System.Drawing.Size(133, 45);
            this.checkBoxSyncPerTime.TabIndex = 19;
            this.checkBoxSyncPerTime.Text = "Sync. internal RTC to system time period per second";
            this.checkBoxSyncPerTime.UseVisualStyleBackColor = true;
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.textBoxStatusTimeQuality);
            this.groupBoxStatus.Controls.Add(this.textBoxStatusPort1);
            this.groupBoxStatus.Controls.Add(this.textBoxStatusPortFiber);
            this.groupBoxStatus.Controls.Add(this.radioButtonStatusDst);
            this.groupBoxStatus.Controls.Add(this.radioButtonStatusDsp);
            this.groupBoxStatus.Controls.Add(this.radioButtonStatusLs);
            this.groupBoxStatus.Controls.Add(this.labelStatusIrig0);
            this.groupBoxStatus.Controls.Add(this.radioButtonStatusLsp);
            this.groupBoxStatus.Controls.Add(this.labelTimeQuality);
            this.groupBoxStatus.Controls.Add(this.textBoxStatusTimeZone);
            this.groupBoxStatus.Controls.Add(this.labelStatusTimeZone);
            this.groupBoxStatus.Controls.Add(this.textBoxStatusTime);
            this.groupBoxStatus.Controls.Add(this.labelStatusTime);
            this.groupBoxStatus.Controls.Add(this.labelStatusIrig1);
            this.groupBoxStatus.Location = new System.Drawing.Point(12, 144);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(208, 167);
            this.groupBoxStatus.TabIndex = 11;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "IRIG-B Status";
            // 
            // textBoxStatusTimeQuality
            // 
            this.textBoxStatusTimeQuality.Location = new System.Drawing.Point(80, 114);
            this.textBoxStatusTimeQuality.Name = "textBoxStatusTimeQuality";
            this.textBoxStatusTimeQuality.Size = new System.Drawing.Size(114, 22);
            this.textBoxStatusTimeQuality.TabIndex = 17;
            this.textBoxStatusTimeQuality.TabStop = false;
            // 
            // textBoxStatusPort1
            // 
            this.textBoxStatusPort1.Location = new System.Drawing.Point(46, 42);
            this.textBoxStatusPort1.Name = "textBoxStatusPort1";
            this.textBoxStatusPort1.Size = new System.Drawing.Size(148, 22);
            this.textBoxStatusPort1.TabIndex = 25;
            this.textBoxStatusPort1.TabStop = false;
            // 
            // textBoxStatusPortFiber
            // 
            this.textBoxStatusPortFiber.Location = new System.Drawing.Point(46, 18);
            this.textBoxStatusPortFiber.Name = "textBoxStatusPortFiber";
            this.textBoxStatusPortFiber.Size = new System.Drawing.Size(148, 22);
            this.textBoxStatusPortFiber.TabIndex = 24;
            this.textBoxStatusPortFiber.TabStop = false;
            // 
            // radioButtonStatusDst
            // 
            this.radioButtonStatusDst.AutoCheck = false;
            this.radioButtonStatusDst.AutoSize = true;
            this.radioButtonStatusDst.Location = new System.Drawing.Point(154, 141);
            this.radioButtonStatusDst.Name = "radioButtonStatusDst";
            this.radioButtonStatusDst.Size = new System.Drawing.Size(44, 16);
            this.radioButtonStatusDst.TabIndex = 22;
            this.radioButtonStatusDst.Text = "DST";
            this.radioButtonStatusDst.UseVisualStyleBackColor = true;
            // 
            // radioButtonStatusDsp
            // 
            this.radioButtonStatusDsp.AutoCheck = false;
            this.radioButtonStatusDsp.AutoSize = true;
            this.radioButtonStatusDsp.Location = new System.Drawing.Point(101, 141);
            this.radioButtonStatusDsp.Name = "radioButtonStatusDsp";
            this.radioButtonStatusDsp.Size = new System.Drawing.Size(43, 16);
            this.radioButtonStatusDsp.TabIndex = 21;
            this.radioButtonStatusDsp.Text = "DSP";
            this.radioButtonStatusDsp.UseVisualStyleBackColor = true;
            // 
            // radioButtonStatusLs
            // 
            this.radioButtonStatusLs.AutoCheck = false;
            this.radioButtonStatusLs.AutoSize = true;
            this.radioButtonStatusLs.Location = new System.Drawing.Point(57, 141);
            this.radioButtonStatusLs.Name = "radioButtonStatusLs";
            this.radioButtonStatusLs.Size = new System.Drawing.Size(36, 16);
            this.radioButtonStatusLs.TabIndex = 20;
            this.radioButtonStatusLs.Text = "LS";
            this.radioButtonStatusLs.UseVisualStyleBackColor = true;
            // 
            // labelStatusIrig0
            // 
            this.labelStatusIrig0.AutoSize = true;
            this.labelStatusIrig0.Location = new System.Drawing.Point(7, 20);
            this.labelStatusIrig0.Name = "labelStatusIrig0";
            this.labelStatusIrig0.Size = new System.Drawing.Size(32, 12);
            this.labelStatusIrig0.TabIndex = 0;
            this.labelStatusIrig0.Text = "Fiber:";
            // 
            // radioButtonStatusLsp
            // 
            this.radioButtonStatusLsp.AutoCheck = false;
            this.radioButtonStatusLsp.AutoSize = true;
            this.radioButtonStatusLsp.Location = new System.Drawing.Point(6, 141);
            this.radioButtonStatusLsp.Name = "radioButtonStatusLsp";
            this.radioButtonStatusLsp.Size = new System.Drawing.Size(42, 16);
            this.radioButtonStatusLsp.TabIndex = 19;
            this.radioButtonStatusLsp.Text = "LSP";
            this.radioButtonStatusLsp.UseVisualStyleBackColor = true;
            // 
            // labelTimeQuality
            // 
            this.labelTimeQuality.AutoSize = true;
            this.labelTimeQuality.Location = new System.Drawing.Point(7, 116);
            this.labelTimeQuality.Name = "labelTimeQuality";
            this.labelTimeQuality.Size = new System.Drawing.Size(69, 12);
            this.labelTimeQuality.TabIndex = 17;
            this.labelTimeQuality.Text = "Time Quality:";
            // 
            // textBoxStatusTimeZone
            // 
            this.textBoxStatusTimeZone.Location = new System.Drawing.Point(101, 90);
            this.textBoxStatusTimeZone.Name = "textBoxStatusTimeZone";
            this.textBoxStatusTimeZone.Size = new System.Drawing.Size(93, 22);
            this.textBoxStatusTimeZone.TabIndex = 16;
            this.textBoxStatusTimeZone.TabStop = false;
            // 
            // labelStatusTimeZone
            // 
            this.labelStatusTimeZone.AutoSize = true;
            this.labelStatusTimeZone.Location = new System.Drawing.Point(7, 91);
            this.labelStatusTimeZone.Name = "labelStatusTimeZone";
            this.labelStatusTimeZone.Size = new System.Drawing.Size(89, 12);
            this.labelStatusTimeZone.TabIndex = 15;
            this.labelStatusTimeZone.Text = "Timezone (Hour):";
            // 
            // textBoxStatusTime
            // 
            this.textBoxStatusTime.Location = new System.Drawing.Point(46, 66);
            this.textBoxStatusTime.Name = "textBoxStatusTime";
            this.textBoxStatusTime.Size = new System.Drawing.Size(148, 22);
            this.textBoxStatusTime.TabIndex = 10;
            this.textBoxStatusTime.TabStop = false;
            // 
            // labelStatusTime
            // 
            this.labelStatusTime.AutoSize = true;
            this.labelStatusTime.Location = new System.Drawing.Point(7, 68);
            this.labelStatusTime.Name = "labelStatusTime";
            this.labelStatusTime.Size = new System.Drawing.Size(32, 12);
            this.labelStatusTime.TabIndex = 14;
            this.labelStatusTime.Text = "Time:";
            // 
            // labelStatusIrig1
            // 
            this.labelStatusIrig1.AutoSize = true;
            this.labelStatusIrig1.Location = new System.Drawing.Point(7, 42);
            this.labelStatusIrig1.Name = "labelStatusIrig1";
            this.labelStatusIrig1.Size = new System.Drawing.Size(33, 12);
            this.labelStatusIrig1.TabIndex = 12;
            this.labelStatusIrig1.Text = "Port1:";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(298, 384);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 21);
            this.buttonOk.TabIndex = 98;
            this.buttonOk.Text = "Apply";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(379, 384);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 21);
            this.buttonCancel.TabIndex = 99;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxDout
            // 
            this.groupBoxDout.Controls.Add(this.checkBoxDout0);
            this.groupBoxDout.Controls.Add(this.checkBoxDout1);
            this.groupBoxDout.Controls.Add(this.checkBoxDout2);
            this.groupBoxDout.Controls.Add(this.checkBoxDout3);
            this.groupBoxDout.Location = new System.Drawing.Point(12, 317);
            this.groupBoxDout.Name = "groupBoxDout";
            this.groupBoxDout.Size = new System.Drawing.Size(208, 42);
            this.groupBoxDout.TabIndex = 14;
            this.groupBoxDout.TabStop = false;
            this.groupBoxDout.Text = "Digital Out";
            // 
            // checkBoxDout0
            // 
            this.checkBoxDout0.AutoSize = true;
            this.checkBoxDout0.Location = new System.Drawing.Point(123, 18);
            this.checkBoxDout0.Name = "checkBoxDout0";
            this.checkBoxDout0.Size = new System.Drawing.Size(30, 16);
            this.checkBoxDout0.TabIndex = 24;
            this.checkBoxDout0.Text = "0";
            this.checkBoxDout0.UseVisualStyleBackColor = true;
            // 
            // checkBoxDout1
            // 
            this.checkBoxDout1.AutoSize = true;
            this.checkBoxDout1.Location = new System.Drawing.Point(85, 18);
            this.checkBoxDout1.Name = "checkBoxDout1";
            this.checkBoxDout1.Size = new System.Drawing.Size(30, 16);
            this.checkBoxDout1.TabIndex = 23;
            this.checkBoxDout1.Text = "1";
            this.checkBoxDout1.UseVisualStyleBackColor = true;
            // 
            // checkBoxDout2
            // 
            this.checkBoxDout2.AutoSize = true;
            this.checkBoxDout2.Location = new System.Drawing.Point(47, 18);
            this.checkBoxDout2.Name = "checkBoxDout2";
            this.checkBoxDout2.Size = new System.Drawing.Size(30, 16);
            this.checkBoxDout2.TabIndex = 22;
            this.checkBoxDout2.Text = "2";
            this.checkBoxDout2.UseVisualStyleBackColor = true;
            // 
            // checkBoxDout3
            // 
            this.checkBoxDout3.AutoSize = true;
            this.checkBoxDout3.Location = new System.Drawing.Point(9, 18);
            this.checkBoxDout3.Name = "checkBoxDout3";
            this.checkBoxDout3.Size = new System.Drawing.Size(30, 16);
            this.checkBoxDout3.TabIndex = 21;
            this.checkBoxDout3.Text = "3";
            this.checkBoxDout3.UseVisualStyleBackColor = true;
            // 
            // groupBoxDin
            // 
            this.groupBoxDin.Controls.Add(this.checkBoxDin0);
            this.groupBoxDin.Controls.Add(this.checkBoxDin1);
            this.groupBoxDin.Controls.Add(this.checkBoxDin2);
            this.groupBoxDin.Controls.Add(this.checkBoxDin3);
            this.groupBoxDin.Location = new System.Drawing.Point(14, 364);
            this.groupBoxDin.Name = "groupBoxDin";
            this.groupBoxDin.Size = new System.Drawing.Size(206, 42);
            this.groupBoxDin.TabIndex = 15;
            this.groupBoxDin.TabStop = false;
            this.groupBoxDin.Text = "Digital In";
            // 
            // checkBoxDin0
            // 
            this.checkBoxDin0.AutoSize = true;
            this.checkBoxDin0.Location = new System.Drawing.Point(123, 18);
            this.checkBoxDin0.Name = "checkBoxDin0";
            this.checkBoxDin0.Size = new System.Drawing.Size(30, 16);
            this.checkBoxDin0.TabIndex = 28;
            this.checkBoxDin0.TabStop = false;
            this.checkBoxDin0.Text = "0";
            this.checkBoxDin0.UseVisualStyleBackColor = true;
            // 
            // checkBoxDin1
            // 
            this.checkBoxDin1.AutoSize = true;
            this.checkBoxDin1.Location = new System.Drawing.Point(85, 18);
            this.checkBoxDin1.Name = "checkBoxDin1";
            this.checkBoxDin1.Size = new System.Drawing.Size(30, 16);
            this.checkBoxDin1.TabIndex = 27;
            this.checkBoxDin1.TabStop = false;
            this.checkBoxDin1.Text = "1";
            this.checkBoxDin1.UseVisualStyleBackColor = true;
            // 
            // checkBoxDin2
            // 
            this.checkBoxDin2.AutoSize = true;
            this.checkBoxDin2.Location = new System.Drawing.Point(47, 18);
            this.checkBoxDin2.Name = "checkBoxDin2";
            this.checkBoxDin2.Size = new System.Drawing.Size(30, 16);
            this.checkBoxDin2.TabIndex = 26;
            this.checkBoxDin2.TabStop = false;
            this.checkBoxDin2.Text = "2";
            this.checkBoxDin2.UseVisualStyleBackColor = true;
            // 
            // checkBoxDin3
            // 
            this.checkBoxDin3.AutoSize = true;
            this.checkBoxDin3.Location = new System.Drawing.Point(9, 18);
            this.checkBoxDin3.Name = "checkBoxDin3";
            this.checkBoxDin3.Size = new System.Drawing.Size(30, 16);
            this.checkBoxDin3.TabIndex = 25;
            this.checkBoxDin3.TabStop = false;
            this.checkBoxDin3.Text = "3";
            this.checkBoxDin3.UseVisualStyleBackColor = true;
            // 
            // labelOutputParityMode
            // 
            this.labelOutputParityMode.AutoSize = true;
            this.labelOutputParityMode.Location = new System.Drawing.Point(6, 49);
            this.labelOutputParityMode.Name = "labelOutputParityMode";
            this.labelOutputParityMode.Size = new System.Drawing.Size(103, 12);
            this.labelOutputParityMode.TabIndex = 19;
            this.labelOutputParityMode.Text = "IRIG-B parity mode:";
            // 
            // comboBoxOutputParityMode
            // 
            this.comboBoxOutputParityMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputParityMode.FormattingEnabled = true;
            this.comboBoxOutputParityMode.Location = new System.Drawing.Point(85, 64);
            this.comboBoxOutputParityMode.Name = "comboBoxOutputParityMode";
            this.comboBoxOutputParityMode.Size = new System.Drawing.Size(129, 20);
            this.comboBoxOutputParityMode.TabIndex = 20;
            // 
            // groupBoxInternalRtcOutput
            // 
            this.groupBoxInternalRtcOutput.Controls.Add(this.comboBoxOutputParityMode);
            this.groupBoxInternalRtcOutput.Controls.Add(this.labelOutputPpsWidth);
            this.groupBoxInternalRtcOutput.Controls.Add(this.labelOutputParityMode);
            this.groupBoxInternalRtcOutput.Controls.Add(this.textBoxPpsWidth);
            this.groupBoxInternalRtcOutput.Location = new System.Drawing.Point(230, 282);
            this.groupBoxInternalRtcOutput.Name = "groupBoxInternalRtcOutput";
            this.groupBoxInternalRtcOutput.Size = new System.Drawing.Size(224, 92);
            this.groupBoxInternalRtcOutput.TabIndex = 100;
            this.groupBoxInternalRtcOutput.TabStop = false;
            this.groupBoxInternalRtcOutput.Text = "Internal RTC output";
            // 
            // FormMxIrigbConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(464, 411);
            this.Controls.Add(this.groupBoxInternalRtcOutput);
            this.Controls.Add(this.groupBoxDin);
            this.Controls.Add(this.groupBoxDout);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxStatus);
            this.Controls.Add(this.groupBoxSyncTime);
            this.Controls.Add(this.groupBoxOutput);
            this.Controls.Add(this.groupBoxInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormMxIrigbConfig";
            this.ShowIcon = false;
            this.Text = "Selmeria IRIG-B Configure Utility";
            this.groupBoxInput.ResumeLayout(false);
            this.groupBoxInput.PerformLayout();
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            this.groupBoxSyncTime.ResumeLayout(false);
            this.groupBoxSyncTime.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.groupBoxDout.ResumeLayout(false);
            this.groupBoxDout.PerformLayout();
            this.groupBoxDin.ResumeLayout(false);
            this.groupBoxDin.PerformLayout();
            this.groupBoxInternalRtcOutput.ResumeLayout(false);
            this.groupBoxInternalRtcOutput.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent never assigns it, so Dispose finds it null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelInputPort;
        private System.Windows.Forms.GroupBox groupBoxInput;
        private System.Windows.Forms.Label labelInputInterface;
        private System.Windows.Forms.Label labelInputPolarity;
        /// <summary>
        /// Items mirror inPortList. Its SelectedIndex picks the PortInfo that every input handler
        /// edits.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxInputPort;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        /// <summary>
        /// MaxLength 3 in the designer. Parsed in buttonOk_Click and again in SetParameter.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPpsWidth;
        private System.Windows.Forms.Label labelOutputPpsWidth;
        private System.Windows.Forms.Label labelOutputMode;
        private System.Windows.Forms.Label labelOutputPolarity;
        /// <summary>
        /// Items mirror outPortList. Hidden on MXIRIG_USB_1T1D, where index 0 is still selected.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxOutputPort;
        private System.Windows.Forms.Label labelOutputInterface;
        private System.Windows.Forms.Label labelOutputPort;
        private System.Windows.Forms.GroupBox groupBoxSyncTime;
        private System.Windows.Forms.Label labelTimeSource;
        /// <summary>
        /// Designer text is 10 and MaxLength is 10. GetParameter overwrites it whenever the key
        /// exists.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSyncPerSec;
        /// <summary>
        /// Saved as SyncTimeEnable 1 or 0 and restored from it as checked when the value is above
        /// 0.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSyncPerTime;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Label labelStatusIrig0;
        private System.Windows.Forms.Label labelStatusIrig1;
        /// <summary>
        /// AutoCheck is off for all four flag buttons, so clicks do not change them and only the
        /// status worker sets them.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonStatusDst;
        private System.Windows.Forms.RadioButton radioButtonStatusDsp;
        private System.Windows.Forms.RadioButton radioButtonStatusLs;
        private System.Windows.Forms.RadioButton radioButtonStatusLsp;
        private System.Windows.Forms.Label labelTimeQuality;
        private System.Windows.Forms.TextBox textBoxStatusTimeZone;
        private System.Windows.Forms.Label labelStatusTimeZone;
        private System.Windows.Forms.TextBox textBoxStatusTime;
        private System.Windows.Forms.Label labelStatusTime;
        /// <summary>
        /// Labelled Apply. The form stays open after its handler runs.
        /// </summary>
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton.
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxStatusTimeQuality;
        /// <summary>
        /// Shows the port 1 status, or DIFF on MXIRIG_USB_1T1D, from the status worker.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxStatusPort1;
        private System.Windows.Forms.TextBox textBoxStatusPortFiber;
        /// <summary>
        /// Its Enabled state at the end of the hardware branches decides whether the output check
        /// boxes are read and wired in Load.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxDout;
        private System.Windows.Forms.CheckBox checkBoxDout0;
        private System.Windows.Forms.CheckBox checkBoxDout1;
        private System.Windows.Forms.CheckBox checkBoxDout2;
        private System.Windows.Forms.CheckBox checkBoxDout3;
        /// <summary>
        /// Its Enabled state at the end of the hardware branches decides whether
        /// workerReportDiStatus is created.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxDin;
        private System.Windows.Forms.CheckBox checkBoxDin0;
        private System.Windows.Forms.CheckBox checkBoxDin1;
        private System.Windows.Forms.CheckBox checkBoxDin2;
        private System.Windows.Forms.CheckBox checkBoxDin3;
        /// <summary>
        /// Items depend on the hardware ID. The index is translated to and from the enum only for
        /// PCIE_C37.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxTimeSyncSrc;
        private System.Windows.Forms.ComboBox comboBoxInputSignalType;
        private System.Windows.Forms.ComboBox comboBoxInputParityMode;
        private System.Windows.Forms.Label labelInputParityMode;
        private System.Windows.Forms.ComboBox comboBoxInputPolarity;
        private System.Windows.Forms.ComboBox comboBoxOutputMode;
        private System.Windows.Forms.ComboBox comboBoxOutputPolarity;
        private System.Windows.Forms.ComboBox comboBoxOutputSignalType;
        private System.Windows.Forms.Label labelOutputParityMode;
        /// <summary>
        /// Its index is both the parity enum value sent to the card and the DWORD saved as
        /// IrigBOutputParity.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxOutputParityMode;
        /// <summary>
        /// Holds the PPS width and output parity controls. Disabled for PCIE_C37.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxInternalRtcOutput;
        /// <summary>
        /// Starts workerSetTimeToRtc and stays disabled until that worker completes.
        /// </summary>
        private System.Windows.Forms.Button buttonSetTimeToRtc;
        #endregion
    }
}
