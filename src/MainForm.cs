using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Two worker threads share this form's fields without locking. RunScanLoop attaches to the game
/// and keeps gameVersion current. PatchGameMemory reads the engine values and switches the
/// ignition.
/// </summary>
public class MainForm : Form
{
    /// <summary>
    /// Both threads use this one instance. Each read overwrites hasError, so check it right after
    /// the read it belongs to.
    /// </summary>
    private MainForm.ProcessMemory memory;
    public IntPtr processHandle;
    public Process gameProcess;
    private uint processId;
    public Thread scanThread;
    /// <summary>
    /// Stays true from construction until the form closes or is disposed. Both loops test it once
    /// per pass, so they stop only after their current sleep ends.
    /// </summary>
    public bool running;
    public bool raceActive;
    public string lastMessage;
    /// <summary>
    /// Empty until the first version marker is read, and PatchGameMemory waits while it is empty.
    /// </summary>
    public string gameVersion;
    /// <summary>
    /// Used as an rpm band below the scaled limit. Once cut, the ignition stays off while rpm stays
    /// inside this band.
    /// </summary>
    public float rpmDrop;
    /// <summary>
    /// Longest cut, in the units of the game time value read from memory. It is compared against
    /// gameTime minus cutTime.
    /// </summary>
    private int delayLimit;
    private static char separatorValue;
    private IContainer components;
    public Label statusLabel;
    private TextBox textBox1;
    private Label label1;
    private Label maxDelayLabel;
    private TextBox textBox2;
    private Label lblDistibutedBy;
    private Label label2;
    private Label label4;
    private PictureBox pictureBox1;
    private Label label6;

    [DllImport("kernel32.dll", EntryPoint = "WriteProcessMemory")]
    public static extern bool WriteProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, byte[] lpBuffer, UIntPtr nSize, out IntPtr lpNumberOfBytesWritten);

    [DllImport("Kernel32.dll", EntryPoint = "ReadProcessMemory")]
    public static extern bool ReadProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, byte[] lpBuffer, uint nSize, ref uint lpNumberOfBytesRead);

    [DllImport("kernel32.dll", EntryPoint = "OpenProcess")]
    public static extern IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);

    [DllImport("kernel32.dll", EntryPoint = "VirtualProtectEx")]
    public static extern bool VirtualProtectEx(IntPtr hProcess, IntPtr lpAddress, UIntPtr dwSize, uint flNewProtect, out uint lpflOldProtect);

    [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
    public static extern bool CloseHandle(IntPtr hObject);

    public static char Separator
    {
        get
        {
            return separatorValue;
        }
        set
        {
            separatorValue = value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MainForm()
    {
        MixState state = new MixState(4058971091u);
        memory = new MainForm.ProcessMemory();
        processHandle = IntPtr.Zero;
        running = true;
        lastMessage = "";
        gameVersion = "";
        // InitializeComponent sets the text box defaults before it attaches their TextChanged
        // handlers. So these values stand until the user edits a box.
        rpmDrop = Module1.y<float>(-2036639030 ^ (int)state.UpdateState(5, 1121499747u));
        delayLimit = Module1.aa<int>(1092254722 ^ (int)state.UpdateState(4, 1076016659u));
        InitializeComponent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AttachToLfsProcess()
    {
        // Polls the process list until a process with the matching name is opened, or until
        // running clears. If several processes match, each is opened and closed again when the next
        // one is, so the last handle stays.
        MixState state = new MixState(2502631799u);
        if (processHandle != IntPtr.Zero) CloseHandle(processHandle);
        processHandle = IntPtr.Zero;
        // Reset so that a handle from a game session that has ended cannot end the loop at once.
        while (running && processHandle == IntPtr.Zero)
        {
            Process[] processes = GetAllProcesses();
            for (int i = 0; i < processes.Length; i++)
            {
                Process process = processes[i];
                // ProcessName has no file extension. The comparison is exact and case-sensitive.
                if (AreEqual(GetProcessName(process), "LFS"))
                {
                    gameProcess = process;
                    SetText(statusLabel, "LFS catched !");
                    state.UpdateState(0, 4234073940u);
                    if (processHandle != IntPtr.Zero) CloseHandle(processHandle);
                    processHandle = OpenProcess((uint)Module1.y<int>(-1166064904 ^ (int)state.UpdateState(6, 0u)), 1, (uint)GetProcessId(process));
                    processId = (uint)GetProcessId(process);
                }
            }
            // Only when nothing could be opened on this pass. This pause keeps the loop from
            // spinning over the process list.
            if (processHandle == IntPtr.Zero)
            {
                SetText(statusLabel, "Waiting LFS.exe start...");
                state.UpdateState(2, 4129490681u);
                state.UpdateState(9, 2099766007u);
                state.UpdateState(4, 739095149u);
                SleepFor(Module1.ab<int>(460080582 ^ (int)state.UpdateState(3, 3090528585u)));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RunScanLoop()
    {
        // The outer loop reattaches after the game exits. The inner loop rereads the version
        // marker on every pass while the process lives.
        MixState state = default(MixState);
        uint versionMarker;
        try
        {
            state = new MixState(790473920u);
            versionMarker = 0u;
            while (running)
            {
                AttachToLfsProcess();
                // The shared reader must get the new handle before any read, because
                // PatchGameMemory reads through the same object.
                memory.SetHandle(processHandle);
                // running is tested first, so a gameProcess left null by an aborted attach is
                // never dereferenced.
                while (running && !HasProcessExited(gameProcess))
                {
                    // A 4-byte marker at a fixed address. A marker that matches none of the three
                    // known values gives "XXX".
                    versionMarker = ReadUInt32(memory.ReadMemory((IntPtr)Module1.aa<int>(-495962116 ^ (int)state.UpdateState(10, 3924325475u)), 4u), 0);
                    if ((int)versionMarker == Module1.ab<int>(1124045865 ^ (int)state.UpdateState(10, 1369502136u)))
                    {
                        state = new MixState(4158430188u);
                        gameVersion = "7F";
                    }
                    else if ((int)versionMarker == Module1.ab<int>(-105770884 ^ (int)state.UpdateState(2, 2770776572u)))
                    {
                        gameVersion = "7G";
                    }
                    else if ((int)versionMarker != Module1.y<int>(1449157339 ^ (int)state.UpdateState(6, 888219102u)))
                    {
                        gameVersion = "XXX";
                    }
                    else
                    {
                        gameVersion = "7F8";
                    }
                    state = new MixState(3494672049u);
                    if (!raceActive)
                    {
                        SetText(statusLabel, "Waiting race start");
                    }
                    else if (processHandle != IntPtr.Zero)
                    {
                        SetText(statusLabel, Concatenate(gameVersion, " Rev Bouncer running"));
                    }
                    state.UpdateState(3, 3719688517u);
                    state.UpdateState(1, 2720645627u);
                    state.UpdateState(2, 1121931746u);
                    SleepFor(Module1.x<int>(-2053296718 ^ (int)state.UpdateState(0, 1571496637u)));
                }
                // Reached when the game exits or running clears. The outer loop then attaches
                // again.
                SetText(statusLabel, "LFS has closed");
            }
        }
        catch (Exception ex)
        {
            // Any exception ends this thread, and gameVersion is no longer refreshed after that.
            ShowMessage("Scan thread exception : ", GetMessage(ex));
        }
    }

    /// <summary>
    /// Each pass picks per-version addresses and follows the race flag pointer. It writes only when
    /// the car at the car pointer belongs to the local player. A two-state switch then cuts the
    /// ignition above the limit and restores it after a drop or a timeout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PatchGameMemory()
    {
        byte[] buffer = null;
        int raceFlagAddress = 0;
        float rpmLimit = 0f;
        float rpm = 0f;
        int gameTime = 0;
        int cutTime = 0;
        string localName = "XD";
        // ignitionCut and cutTime live across loop passes, which lets one cut span several polls.
        bool ignitionCut = false;
        int raceFlagPointer = 0;
        int rpmOffset = 0;
        int limitOffset = 0;
        int ignitionOffset = 0;
        int carPointerAddress = 0;
        int nameOffset = 0;
        int localNameAddress = 0;
        IntPtr rpmAddress;
        IntPtr limitAddress;
        IntPtr ignitionAddress;
        IntPtr timeAddress = IntPtr.Zero;
        IntPtr nameAddress;
        string version;
        MixState state;
        try
        {
            state = new MixState(461378278u);
            while (running)
            {
                if (processHandle != IntPtr.Zero)
                {
                    // Until the scan thread has identified a version, nothing is read. The thread
                    // sleeps and tries again.
                    if (gameVersion == null || AreEqual(gameVersion, ""))
                    {
                        SetText(statusLabel, "Checking version");
                        SleepFor(Module1.x<int>(1873222100 ^ (int)state.UpdateState(3, 0u)));
                    }
                    else
                    {
                        version = gameVersion;
                        if (AreEqual(version, "7F"))
                        {
                            raceFlagPointer = Module1.aa<int>(379767412 ^ (int)state.UpdateState(5, 219532672u));
                            carPointerAddress = Module1.z<int>(1933641816 ^ (int)state.UpdateState(5, 3801381326u));
                            state.UpdateState(6, 2856426178u);
                            localNameAddress = Module1.aa<int>(-134398890 ^ (int)state.UpdateState(5, 274053298u));
                            timeAddress = (IntPtr)Module1.z<int>(1901577933 ^ (int)state.UpdateState(10, 3059005195u));
                        }
                        else if (AreEqual(version, "7G"))
                        {
                            raceFlagPointer = Module1.aa<int>(170901586 ^ (int)state.UpdateState(6, 1956992872u));
                            carPointerAddress = Module1.aa<int>(-1778917997 ^ (int)state.UpdateState(2, 3310324334u));
                            state.UpdateState(1, 1627560246u);
                            localNameAddress = Module1.z<int>(110524345 ^ (int)state.UpdateState(2, 2919231695u));
                            timeAddress = (IntPtr)Module1.ab<int>(1149353297 ^ (int)state.UpdateState(1, 2426876171u));
                        }
                        else if (AreEqual(version, "7F8"))
                        {
                            raceFlagPointer = Module1.x<int>(-1890044840 ^ (int)state.UpdateState(0, 2484458084u));
                            carPointerAddress = Module1.x<int>(-1123425695 ^ (int)state.UpdateState(2, 590142185u));
                            state.UpdateState(0, 2484458084u);
                            state.UpdateState(10, 1588267502u);
                            localNameAddress = Module1.ab<int>(918342462 ^ (int)state.UpdateState(3, 0u));
                            timeAddress = (IntPtr)Module1.z<int>(1768984840 ^ (int)state.UpdateState(6, 3695798132u));
                        }
                        version = gameVersion;
                        // "7F" and "7F8" share the same offsets into the car structure.
                        if (AreEqual(version, "7F") || AreEqual(version, "7F8"))
                        {
                            rpmOffset = Module1.y<int>(-1415359174 ^ (int)state.UpdateState(8, 2767862641u));
                            limitOffset = Module1.y<int>(-1397750487 ^ (int)state.UpdateState(4, 1754678385u));
                            ignitionOffset = Module1.y<int>(-691939564 ^ (int)state.UpdateState(5, 1958673750u));
                            state.UpdateState(4, 139557437u);
                            nameOffset = Module1.aa<int>(1885653461 ^ (int)state.UpdateState(10, 851934374u));
                        }
                        else if (AreEqual(version, "7G"))
                        {
                            rpmOffset = Module1.z<int>(-488286713 ^ (int)state.UpdateState(8, 3395207928u));
                            limitOffset = Module1.aa<int>(1895882449 ^ (int)state.UpdateState(10, 1108372910u));
                            ignitionOffset = Module1.z<int>(-1454802645 ^ (int)state.UpdateState(8, 3255810245u));
                            state.UpdateState(8, 3429662464u);
                            state.UpdateState(10, 1098951852u);
                            nameOffset = Module1.aa<int>(-798633068 ^ (int)state.UpdateState(1, 2336293546u));
                        }
                        state = new MixState(2890943046u);
                        // Two steps: read a 4-byte pointer, add a fixed offset, then read the flag
                        // at the result.
                        buffer = memory.ReadMemory((IntPtr)raceFlagPointer, 4u);
                        raceFlagAddress = ReadInt32(buffer, 0);
                        state.UpdateState(8, 208338093u);
                        state.UpdateState(1, 911530053u);
                        state.UpdateState(10, 1794789613u);
                        raceFlagAddress = raceFlagAddress + Module1.aa<int>(922499805 ^ (int)state.UpdateState(3, 3407766651u));
                        buffer = memory.ReadMemory((IntPtr)raceFlagAddress, 4u);
                        // A failed read counts as not racing. ReadBoolean tests only the first of
                        // the four bytes read.
                        if (memory.hasError || !ReadBoolean(buffer, 0))
                        {
                            raceActive = false;
                        }
                        else
                        {
                            raceActive = true;
                            // Eight ASCII bytes, trailing zero bytes included. The car's name is
                            // read at the same length, so the comparison covers all eight bytes on
                            // both sides.
                            buffer = memory.ReadMemory((IntPtr)localNameAddress, 8u);
                            localName = DecodeBytes(GetAsciiEncoding(), buffer);
                            buffer = memory.ReadMemory((IntPtr)carPointerAddress, 4u);
                            // The sum is taken as uint before widening, so addresses at or above 2
                            // GB stay positive. For example, 0x80000000 + 0x10 becomes 0x80000010,
                            // not a negative value.
                            rpmAddress = (IntPtr)(long)(uint)((int)ReadUInt32(buffer, 0) + rpmOffset);
                            limitAddress = (IntPtr)(long)(uint)((int)ReadUInt32(buffer, 0) + limitOffset);
                            ignitionAddress = (IntPtr)(long)(uint)((int)ReadUInt32(buffer, 0) + ignitionOffset);
                            nameAddress = (IntPtr)(long)(uint)((int)ReadUInt32(buffer, 0) + nameOffset);
                            buffer = memory.ReadMemory(nameAddress, 8u);
                            // Writes happen only for the car whose name matches the local
                            // player's.
                            if (AreEqual(DecodeBytes(GetAsciiEncoding(), buffer), localName))
                            {
                                buffer = memory.ReadMemory(rpmAddress, 4u);
                                rpm = ReadSingle(buffer, 0);
                                buffer = memory.ReadMemory(timeAddress, 4u);
                                gameTime = ReadInt32(buffer, 0);
                                buffer = memory.ReadMemory(limitAddress, 4u);
                                rpmLimit = ReadSingle(buffer, 0);
                                // The raw limit is scaled before any comparison. rpmDrop is
                                // measured against this scaled value.
                                rpmLimit *= Module1.y<float>(1627629750 ^ (int)state.UpdateState(6, 2135382302u));
                                // Hysteresis: cut when rpm rises above the limit. Restore when rpm
                                // falls below limit minus rpmDrop, or when the cut has lasted
                                // longer than delayLimit. With a limit of 7000 and rpmDrop 500,
                                // the cut starts above 7000 and ends under 6500.
                                if (ignitionCut)
                                {
                                    // The negated test also restores the ignition when rpm reads
                                    // as NaN.
                                    if (!(rpm >= rpmLimit - rpmDrop) || gameTime - cutTime > delayLimit)
                                    {
                                        // Writes the int 1 as four bytes to restore the ignition.
                                        // A 0 written the same way cuts it.
                                        // A failed write leaves the cut on, to be tried again.
                                        ignitionCut = memory.WriteMemory(ignitionAddress, 4u, ToBytes(1));
                                    }
                                }
                                else if (rpm > rpmLimit)
                                {
                                    // Stamped before the write, so the timeout counts from this
                                    // pass.
                                    cutTime = gameTime;
                                    ignitionCut = !memory.WriteMemory(ignitionAddress, 4u, ToBytes(0));
                                }
                            }
                        }
                    }
                }
                state.UpdateState(8, 1077195892u);
                state.UpdateState(7, 3002532581u);
                state.UpdateState(9, 3131460898u);
                // This sleep runs on every pass, including passes with no handle or no race.
                SleepFor(Module1.ab<int>(1203322299 ^ (int)state.UpdateState(6, 1249642892u)));
            }
        }
        catch (Exception ex)
        {
            state = new MixState(1174310092u);
            SetText(statusLabel, GetMessage(ex));
            // Rethrowing on a worker thread leaves the exception unhandled, and under .NET 4 that
            // ends the process.
            throw;
        }
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        // Both threads are foreground threads, so the process stays alive until both loops see
        // running cleared. scanThread ends up referring only to the second thread.
        scanThread = CreateThread(new ThreadStart(RunScanLoop));
        StartThread(scanThread);
        scanThread = CreateThread(new ThreadStart(PatchGameMemory));
        StartThread(scanThread);
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        running = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void textBox1_TextChanged(object sender, EventArgs e)
    {
        MixState state = new MixState(566042197u);
        if (GetText(textBox1) != null)
        {
            float value;
            // Runs on every keystroke. Empty or unparsable text keeps the previous value. TryParse
            // uses the current culture's number format.
            if (AreNotEqual(GetText(textBox1), "") && float.TryParse(GetText(textBox1), out value))
            {
                rpmDrop = value;
                // The typed value is divided by a factor before it is stored.
                rpmDrop /= Module1.ab<float>(-1361885025 ^ (int)state.UpdateState(11, 0u));
            }
        }
    }

    private void textBox2_TextChanged(object sender, EventArgs e)
    {
        if (GetText(textBox2) != null)
        {
            int value;
            if (AreNotEqual(GetText(textBox2), "") && int.TryParse(GetText(textBox2), out value))
            {
                // Any int is accepted. With 0, a cut ends as soon as game time advances. With a
                // negative value, it ends on the next pass even if time has not moved.
                delayLimit = value;
            }
        }
    }

    private void label6_Click(object sender, EventArgs e)
    {
        OpenUrl("http://distributor.example/");
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                DisposeObject(components);
            }
            // Clearing running here as well stops both loops even if FormClosing did not run.
            running = false;
        }
        base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
        MixState state = new MixState(640065427u);
        ComponentResourceManager resources = CreateResourceManager(ResolveType(typeof(MainForm).TypeHandle));
        statusLabel = CreateLabel();
        textBox1 = CreateTextBox();
        label1 = CreateLabel();
        maxDelayLabel = CreateLabel();
        textBox2 = CreateTextBox();
        lblDistibutedBy = CreateLabel();
        label2 = CreateLabel();
        label4 = CreateLabel();
        pictureBox1 = CreatePictureBox();
        label6 = CreateLabel();
        BeginInitialize(pictureBox1);
        SuspendControlLayout(this);
        // statusLabel
        SetBorderStyle(statusLabel, BorderStyle.Fixed3D);
        SetFlatStyle(statusLabel, FlatStyle.Popup);
        SetLocation(statusLabel, new Point(Module1.y<int>(-1081891248 ^ (int)state.UpdateState(9, 1226599807u)), Module1.x<int>(37632383 ^ (int)state.UpdateState(8, 122054099u))));
        SetMargin(statusLabel, new Padding(3));
        SetName(statusLabel, "lblStatus");
        SetSize(statusLabel, new Size(Module1.z<int>(-1734033280 ^ (int)state.UpdateState(8, 3256224702u)), Module1.x<int>(283747030 ^ (int)state.UpdateState(8, 4010467146u))));
        SetTabIndex(statusLabel, 0);
        SetText(statusLabel, "Initializing");
        SetTextAlign(statusLabel, (ContentAlignment)Module1.ab<int>(2119922396 ^ (int)state.UpdateState(8, 410990367u)));
        // textBox1
        SetLocation(textBox1, new Point(Module1.z<int>(1757497982 ^ (int)state.UpdateState(1, 2776490676u)), Module1.z<int>(-299821907 ^ (int)state.UpdateState(0, 2211888912u))));
        SetName(textBox1, "textBox1");
        SetSize(textBox1, new Size(Module1.y<int>(-113746919 ^ (int)state.UpdateState(2, 2211401141u)), Module1.x<int>(-1826164893 ^ (int)state.UpdateState(9, 2348373200u))));
        SetTabIndex(textBox1, 2);
        SetText(textBox1, "500");
        SetTextBoxAlign(textBox1, HorizontalAlignment.Center);
        AddTextChangedHandler(textBox1, new EventHandler(textBox1_TextChanged));
        // label1
        SetAutoSize(label1, true);
        SetLocation(label1, new Point(Module1.ab<int>(-134488443 ^ (int)state.UpdateState(8, 919912617u)), Module1.x<int>(287074128 ^ (int)state.UpdateState(6, 4213005331u))));
        SetName(label1, "label1");
        SetSize(label1, new Size(Module1.x<int>(120499545 ^ (int)state.UpdateState(6, 2462069766u)), Module1.z<int>(1356533487 ^ (int)state.UpdateState(4, 1656069355u))));
        SetTabIndex(label1, 3);
        SetText(label1, "RPM Drop");
        // maxDelayLabel
        SetAutoSize(maxDelayLabel, true);
        SetLocation(maxDelayLabel, new Point(Module1.aa<int>(-1189803415 ^ (int)state.UpdateState(4, 4015555436u)), Module1.ab<int>(227167567 ^ (int)state.UpdateState(9, 454585506u))));
        SetName(maxDelayLabel, "MaxDelay");
        SetSize(maxDelayLabel, new Size(Module1.ab<int>(-1342133512 ^ (int)state.UpdateState(1, 3208829248u)), Module1.x<int>(-798670827 ^ (int)state.UpdateState(9, 3058916920u))));
        SetTabIndex(maxDelayLabel, 4);
        SetText(maxDelayLabel, "Max Delay");
        // textBox2
        SetLocation(textBox2, new Point(Module1.aa<int>(735438009 ^ (int)state.UpdateState(1, 3558652453u)), Module1.x<int>(1004649494 ^ (int)state.UpdateState(10, 115571264u))));
        SetName(textBox2, "textBox2");
        SetSize(textBox2, new Size(Module1.x<int>(-219500981 ^ (int)state.UpdateState(9, 3005015005u)), Module1.aa<int>(1235450952 ^ (int)state.UpdateState(9, 2442504506u))));
        SetTabIndex(textBox2, 5);
        SetText(textBox2, "10");
        SetTextBoxAlign(textBox2, HorizontalAlignment.Center);
        AddTextChangedHandler(textBox2, new EventHandler(textBox2_TextChanged));
        // lblDistibutedBy
        SetAutoSize(lblDistibutedBy, true);
        SetFont(lblDistibutedBy, CreateFont("Microsoft Sans Serif", Module1.x<float>(-1538256978 ^ (int)state.UpdateState(8, 1701404326u)), FontStyle.Regular, GraphicsUnit.Point, 0));
        SetLocation(lblDistibutedBy, new Point(Module1.y<int>(654295960 ^ (int)state.UpdateState(4, 3015329116u)), Module1.y<int>(-1772552065 ^ (int)state.UpdateState(10, 2848947435u))));
        SetName(lblDistibutedBy, "lblDistibutedBy");
        SetSize(lblDistibutedBy, new Size(Module1.x<int>(-896137880 ^ (int)state.UpdateState(8, 1842089429u)), Module1.aa<int>(-14170575 ^ (int)state.UpdateState(4, 490401830u))));
        SetTabIndex(lblDistibutedBy, 7);
        SetText(lblDistibutedBy, "Distributed by");
        // label2
        SetAutoSize(label2, true);
        SetFont(label2, CreateFont("Microsoft Sans Serif", Module1.x<float>(228553541 ^ (int)state.UpdateState(9, 3116651763u)), FontStyle.Regular, GraphicsUnit.Point, 0));
        SetLocation(label2, new Point(Module1.y<int>(1226324615 ^ (int)state.UpdateState(5, 1661789131u)), Module1.ab<int>(-2048149431 ^ (int)state.UpdateState(5, 1655595369u))));
        SetName(label2, "label2");
        SetSize(label2, new Size(Module1.ab<int>(221764735 ^ (int)state.UpdateState(2, 2871239855u)), Module1.z<int>(-945574428 ^ (int)state.UpdateState(10, 2743093381u))));
        SetTabIndex(label2, 8);
        SetText(label2, "Code by");
        // label4
        SetAutoSize(label4, true);
        SetFont(label4, CreateFont("Microsoft Sans Serif", Module1.ab<float>(320012139 ^ (int)state.UpdateState(2, 1482432485u)), FontStyle.Bold, GraphicsUnit.Point, 0));
        SetForeColor(label4, GetControlTextColor());
        SetLocation(label4, new Point(Module1.aa<int>(-1588418022 ^ (int)state.UpdateState(4, 775140481u)), Module1.z<int>(-1135287406 ^ (int)state.UpdateState(6, 2420325883u))));
        SetName(label4, "label4");
        SetSize(label4, new Size(Module1.x<int>(1435438867 ^ (int)state.UpdateState(1, 160826939u)), Module1.ab<int>(-2120911369 ^ (int)state.UpdateState(4, 3691299112u))));
        SetTabIndex(label4, Module1.x<int>(-772644081 ^ (int)state.UpdateState(10, 3294139377u)));
        SetText(label4, "sample_author");
        // pictureBox1
        SetImage(pictureBox1, Resources2.ChaseSmallIcon);
        SetInitialImage(pictureBox1, (Image)GetResourceObject(resources, "pictureBox1.InitialImage"));
        SetLocation(pictureBox1, new Point(Module1.z<int>(1279960013 ^ (int)state.UpdateState(6, 3984493594u)), Module1.aa<int>(1309666405 ^ (int)state.UpdateState(4, 3158758052u))));
        SetName(pictureBox1, "pictureBox1");
        SetSize(pictureBox1, new Size(Module1.z<int>(106562850 ^ (int)state.UpdateState(8, 171800542u)), Module1.y<int>(930158812 ^ (int)state.UpdateState(0, 115657516u))));
        SetPictureTabIndex(pictureBox1, 1);
        SetTabStop(pictureBox1, false);
        // label6
        SetAutoSize(label6, true);
        SetFont(label6, CreateFont("Microsoft Sans Serif", Module1.x<float>(-1064845680 ^ (int)state.UpdateState(5, 1889966175u)), FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0));
        SetForeColor(label6, Color.FromArgb(Module1.aa<int>(2028568597 ^ (int)state.UpdateState(5, 1534089438u)), 0, 0));
        SetLocation(label6, new Point(Module1.z<int>(-1781410743 ^ (int)state.UpdateState(4, 3894036153u)), Module1.aa<int>(-1658082608 ^ (int)state.UpdateState(10, 29429666u))));
        SetName(label6, "label6");
        SetSize(label6, new Size(Module1.x<int>(-1786734534 ^ (int)state.UpdateState(6, 2084112975u)), Module1.x<int>(540902793 ^ (int)state.UpdateState(2, 2066796185u))));
        SetTabIndex(label6, Module1.aa<int>(-1174221867 ^ (int)state.UpdateState(1, 352324152u)));
        SetText(label6, "Example Distribution");
        AddClickHandler(label6, new EventHandler(label6_Click));
        // MainForm
        SetAutoScaleDimensions(this, new SizeF(Module1.z<float>(-953706513 ^ (int)state.UpdateState(9, 3957645283u)), Module1.x<float>(-939077584 ^ (int)state.UpdateState(6, 1216128789u))));
        SetAutoScaleMode(this, AutoScaleMode.Font);
        SetClientSize(this, new Size(Module1.aa<int>(1753766401 ^ (int)state.UpdateState(0, 4019833338u)), Module1.y<int>(141512376 ^ (int)state.UpdateState(9, 1367416477u))));
        AddControl(GetControls(this), label6);
        AddControl(GetControls(this), label4);
        AddControl(GetControls(this), label2);
        AddControl(GetControls(this), pictureBox1);
        AddControl(GetControls(this), lblDistibutedBy);
        AddControl(GetControls(this), textBox2);
        AddControl(GetControls(this), maxDelayLabel);
        AddControl(GetControls(this), label1);
        AddControl(GetControls(this), textBox1);
        AddControl(GetControls(this), statusLabel);
        SetFormBorderStyle(this, FormBorderStyle.FixedSingle);
        SetMaximizeBox(this, false);
        SetControlName(this, "RevBouncerForm");
        SetShowIcon(this, false);
        SetText(this, "RevBouncer V4.01");
        AddFormClosingHandler(this, new FormClosingEventHandler(MainForm_FormClosing));
        AddLoadHandler(this, new EventHandler(MainForm_Load));
        EndInitialize(pictureBox1);
        ResumeControlLayout(this, false);
        PerformControlLayout(this);
    }

    internal static Process[] GetAllProcesses()
    {
        return Process.GetProcesses();
    }

    internal static string GetProcessName(Process process)
    {
        return process.ProcessName;
    }

    internal static bool AreEqual(string left, string right)
    {
        return left == right;
    }

    internal static int GetProcessId(Process process)
    {
        return process.Id;
    }

    internal static void SetText(Control control, string text)
    {
        // The worker threads' updates are queued to the thread that owns the control. Once its
        // window is gone, the text is set directly.
        if (control.IsHandleCreated && control.InvokeRequired)
            control.BeginInvoke(new Action(() => control.Text = text));
        else
            control.Text = text;
    }

    internal static void SleepFor(int milliseconds)
    {
        Thread.Sleep(milliseconds);
    }

    internal static uint ReadUInt32(byte[] bytes, int index)
    {
        return BitConverter.ToUInt32(bytes, index);
    }

    internal static string Concatenate(string left, string right)
    {
        return left + right;
    }

    internal static bool HasProcessExited(Process process)
    {
        return process.HasExited;
    }

    internal static string GetMessage(Exception exception)
    {
        return exception.Message;
    }

    internal static DialogResult ShowMessage(string text, string caption)
    {
        return MessageBox.Show(text, caption);
    }

    internal static bool ReadBoolean(byte[] bytes, int index)
    {
        return BitConverter.ToBoolean(bytes, index);
    }

    internal static Encoding GetAsciiEncoding()
    {
        return Encoding.ASCII;
    }

    internal static string DecodeBytes(Encoding encoding, byte[] bytes)
    {
        return encoding.GetString(bytes);
    }

    internal static int ReadInt32(byte[] bytes, int index)
    {
        return BitConverter.ToInt32(bytes, index);
    }

    internal static float ReadSingle(byte[] bytes, int index)
    {
        return BitConverter.ToSingle(bytes, index);
    }

    internal static byte[] ToBytes(int value)
    {
        return BitConverter.GetBytes(value);
    }

    internal static Thread CreateThread(ThreadStart start)
    {
        return new Thread(start);
    }

    internal static void StartThread(Thread thread)
    {
        thread.Start();
    }

    internal static string GetText(Control control)
    {
        return control.Text;
    }

    internal static bool AreNotEqual(string left, string right)
    {
        return left != right;
    }

    internal static float ParseSingle(string text)
    {
        return Convert.ToSingle(text);
    }

    internal static int ParseInt32(string text)
    {
        return Convert.ToInt32(text);
    }

    internal static Process OpenUrl(string url)
    {
        return Process.Start(url);
    }

    internal static void DisposeObject(IDisposable disposable)
    {
        disposable.Dispose();
    }

    internal static Type ResolveType(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    internal static ComponentResourceManager CreateResourceManager(Type type)
    {
        return new ComponentResourceManager(type);
    }

    internal static Label CreateLabel()
    {
        return new Label();
    }

    internal static TextBox CreateTextBox()
    {
        return new TextBox();
    }

    internal static PictureBox CreatePictureBox()
    {
        return new PictureBox();
    }

    internal static void BeginInitialize(ISupportInitialize component)
    {
        component.BeginInit();
    }

    internal static void SuspendControlLayout(Control control)
    {
        control.SuspendLayout();
    }

    internal static void SetBorderStyle(Label label, BorderStyle borderStyle)
    {
        label.BorderStyle = borderStyle;
    }

    internal static void SetFlatStyle(Label label, FlatStyle flatStyle)
    {
        label.FlatStyle = flatStyle;
    }

    internal static void SetLocation(Control control, Point location)
    {
        control.Location = location;
    }

    internal static void SetMargin(Control control, Padding margin)
    {
        control.Margin = margin;
    }

    internal static void SetName(Control control, string name)
    {
        control.Name = name;
    }

    internal static void SetSize(Control control, Size size)
    {
        control.Size = size;
    }

    internal static void SetTabIndex(Control control, int tabIndex)
    {
        control.TabIndex = tabIndex;
    }

    internal static void SetTextAlign(Label label, ContentAlignment alignment)
    {
        label.TextAlign = alignment;
    }

    internal static void SetTextBoxAlign(TextBox textBox, HorizontalAlignment alignment)
    {
        textBox.TextAlign = alignment;
    }

    internal static void AddTextChangedHandler(Control control, EventHandler handler)
    {
        control.TextChanged += handler;
    }

    internal static void SetAutoSize(Control control, bool autoSize)
    {
        control.AutoSize = autoSize;
    }

    internal static Font CreateFont(string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet)
    {
        return new Font(familyName, emSize, style, unit, gdiCharSet);
    }

    internal static void SetFont(Control control, Font font)
    {
        control.Font = font;
    }

    internal static Color GetControlTextColor()
    {
        return SystemColors.ControlText;
    }

    internal static void SetForeColor(Control control, Color color)
    {
        control.ForeColor = color;
    }

    internal static void SetImage(PictureBox pictureBox, Image image)
    {
        pictureBox.Image = image;
    }

    internal static object GetResourceObject(ResourceManager resourceManager, string name)
    {
        return resourceManager.GetObject(name);
    }

    internal static void SetInitialImage(PictureBox pictureBox, Image image)
    {
        pictureBox.InitialImage = image;
    }

    internal static void SetPictureTabIndex(PictureBox pictureBox, int tabIndex)
    {
        pictureBox.TabIndex = tabIndex;
    }

    internal static void SetTabStop(PictureBox pictureBox, bool tabStop)
    {
        pictureBox.TabStop = tabStop;
    }

    internal static void AddClickHandler(Control control, EventHandler handler)
    {
        control.Click += handler;
    }

    internal static void SetAutoScaleDimensions(ContainerControl control, SizeF dimensions)
    {
        control.AutoScaleDimensions = dimensions;
    }

    internal static void SetAutoScaleMode(ContainerControl control, AutoScaleMode mode)
    {
        control.AutoScaleMode = mode;
    }

    internal static void SetClientSize(Form form, Size size)
    {
        form.ClientSize = size;
    }

    internal static Control.ControlCollection GetControls(Control control)
    {
        return control.Controls;
    }

    internal static void AddControl(Control.ControlCollection controls, Control control)
    {
        controls.Add(control);
    }

    internal static void SetFormBorderStyle(Form form, FormBorderStyle borderStyle)
    {
        form.FormBorderStyle = borderStyle;
    }

    internal static void SetMaximizeBox(Form form, bool maximizeBox)
    {
        form.MaximizeBox = maximizeBox;
    }

    internal static void SetControlName(Control control, string name)
    {
        control.Name = name;
    }

    internal static void SetShowIcon(Form form, bool showIcon)
    {
        form.ShowIcon = showIcon;
    }

    internal static void AddFormClosingHandler(Form form, FormClosingEventHandler handler)
    {
        form.FormClosing += handler;
    }

    internal static void AddLoadHandler(Form form, EventHandler handler)
    {
        form.Load += handler;
    }

    internal static void EndInitialize(ISupportInitialize component)
    {
        component.EndInit();
    }

    internal static void ResumeControlLayout(Control control, bool performLayout)
    {
        control.ResumeLayout(performLayout);
    }

    internal static void PerformControlLayout(Control control)
    {
        control.PerformLayout();
    }

    public class ProcessMemory
    {
        public bool hasError;

        public byte[] backupBytes;

        public Label infoLabel;

        public IntPtr handle = IntPtr.Zero;

        public IntPtr lastAddress = IntPtr.Zero;

        public void SetHandle(IntPtr processHandle)
        {
            handle = processHandle;
        }

        /// <summary>
        /// Makes the target range writable, writes, then restores the protection it found. The
        /// return value is hasError.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteMemory(IntPtr address, uint size, byte[] data)
        {
            uint oldProtect = 0;
            IntPtr written;
            MixState state;
            try
            {
                state = new MixState(4218669405u);
                state.UpdateState(4, 863591560u);
                state.UpdateState(11, 1135906696u);
                state.UpdateState(10, 2609769352u);
                MainForm.VirtualProtectEx(handle, address, (UIntPtr)size, (uint)Module1.x<int>(1204475875 ^ (int)state.UpdateState(1, 252322424u)), out oldProtect);
                bool wrote = MainForm.WriteProcessMemory(handle, address, data, (UIntPtr)size, out written);
                // Restores the protection value saved by the first call.
                MainForm.VirtualProtectEx(handle, address, (UIntPtr)size, oldProtect, out oldProtect);
                hasError = !wrote;
            }
            catch
            {
                state = new MixState(3082558933u);
                hasError = true;
                // The failed write's data and address are kept for later inspection.
                backupBytes = data;
                lastAddress = address;
            }
            return hasError;
        }

        /// <summary>
        /// Always returns a buffer of the requested size. Bytes that were not read stay zero.
        /// </summary>
        public byte[] ReadMemory(IntPtr address, uint size)
        {
            byte[] buffer = new byte[(int)size];
            uint bytesRead = 0u;
            try
            {
                MainForm.ReadProcessMemory(handle, address, buffer, size, ref bytesRead);
            }
            catch
            {
                hasError = true;
            }
            // Only a full-length read clears the error. A size of 0 counts as a full read, because
            // bytesRead stays 0.
            if (bytesRead == size)
            {
                hasError = false;
            }
            else
            {
                hasError = true;
            }
            return buffer;
        }

        public ProcessMemory()
        {
        }
    }
}
