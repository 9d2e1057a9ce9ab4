using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using baidusearch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as a person would: starts it through Main on a UI thread of its own, runs
/// its handlers there, answers its file dialogs and reads and closes its message boxes.
/// </summary>
public class Ui : IDisposable
{
    public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
    public static readonly string Data = Path.Combine(Application.StartupPath, "mydate");
    static readonly HashSet<string> Served = new HashSet<string>();
    public lsmain Form;

    static string FindRoot(string dir)
    {
        return Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
    }

    /// <summary>
    /// Starts the stand-in server once, on a free loopback port, and points the setting at it.
    /// </summary>
    public static void Serve(string setting, string script)
    {
        if (!Served.Add(setting)) return;
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        Process server = Process.Start(new ProcessStartInfo("python3", Path.Combine(Root, "stubs", script) + " " + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        AppDomain.CurrentDomain.DomainUnload += (s, e) => server.Kill();
        Environment.SetEnvironmentVariable(setting, "http://127.0.0.1:" + port);
        Wait(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } });
    }

    /// <summary>
    /// Writes the saved files and pei.txt given (null: none; keep: leave them as the last run left
    /// them), then starts the program through Main.
    /// </summary>
    public Ui(string mainBin = null, string nr1Bin = null, string pei = null, bool keep = false)
    {
        string peiFile = Path.Combine(Application.StartupPath, "pei.txt");
        if (!keep)
        {
            if (Directory.Exists(Data)) Directory.Delete(Data, true);
            Directory.CreateDirectory(Data);
            if (mainBin != null) File.WriteAllText(Path.Combine(Data, "main.bin"), mainBin);
            if (nr1Bin != null) File.WriteAllText(Path.Combine(Data, "nr1.bin"), nr1Bin);
            File.Delete(peiFile);
            if (pei != null) File.WriteAllText(peiFile, pei);
        }
        httpclass.baidu.maxsj.Clear();
        Thread ui = new Thread(() => typeof(lsmain).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        Form = (lsmain)WaitForm(f => f is lsmain && f.Visible);
        Wait(() => Run(() => Field<ComboBox>("pages").Items.Count == 5 && (mainBin == null && !keep || Grid.RowCount > 0)));
    }

    public static void Wait(Func<bool> done, int seconds = 30)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            if (watch.Elapsed.TotalSeconds > seconds) throw new TimeoutException();
            Thread.Sleep(50);
        }
    }

    public static Form WaitForm(Func<Form, bool> match)
    {
        Form found = null;
        Wait(() =>
        {
            try { found = Application.OpenForms.Cast<Form>().FirstOrDefault(match); }
            catch (InvalidOperationException) { }
            return found != null;
        });
        return found;
    }

    public T Run<T>(Func<T> work)
    {
        return (T)Form.Invoke(work);
    }

    public void Do(Action work)
    {
        Form.Invoke(work);
    }

    public T Field<T>(string name)
    {
        return (T)typeof(lsmain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
    }

    /// <summary>
    /// Runs a handler such as buttonX2_Click on the UI thread without waiting for it, since it may
    /// show a dialog.
    /// </summary>
    public void Click(string handler)
    {
        MethodInfo method = typeof(lsmain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
        object[] args = { Form, method.GetParameters()[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : (object)null };
        Form.BeginInvoke(new Action(() => method.Invoke(Form, args)));
    }

    /// <summary>
    /// Waits for a message box, closes it and returns its text.
    /// </summary>
    public static string Message(int seconds = 30)
    {
        Form box = null;
        Wait(() => (box = WaitForm(f => f.GetType().Name == "MessageBoxForm")) != null, seconds);
        string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
        box.Invoke(new Action(box.Close));
        return text;
    }

    /// <summary>
    /// Answers the open or save dialog: types the path into its name box and presses its button.
    /// </summary>
    public static void Answer(string path)
    {
        Form dialog = WaitForm(f => f.GetType().Name == "DialogForm" && f.Visible);
        dialog.Invoke(new Action(() =>
        {
            List<Control> all = new List<Control>();
            Action<Control> walk = null;
            walk = c => { all.Add(c); foreach (Control child in c.Controls) walk(child); };
            walk(dialog);
            all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
        }));
    }

    public DataGridView Grid
    {
        get { return (DataGridView)Field<Control>("supergrid").Controls[0]; }
    }

    /// <summary>
    /// The grid as shown: one line a row, its cells joined by "|".
    /// </summary>
    public string[] Shown()
    {
        return Run(() => Enumerable.Range(0, Grid.RowCount)
            .Select(r => string.Join("|", Enumerable.Range(0, Grid.ColumnCount).Select(c => Grid[c, r].Value)))
            .ToArray());
    }

    public void Dispose()
    {
        if (!Form.IsDisposed) Run(() => { Form.Close(); return 0; });
        Wait(() => Application.OpenForms.Count == 0);
    }
}
