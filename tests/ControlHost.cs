using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Retail.BarcodePrinter;
using Retail.BusinessLayer;
using Retail.Object;
using Retail.Object.ValueObject;

/// <summary>
/// A host form with the control on it, as a POS screen places it. Each message box the control
/// shows is closed at once and its text kept. Files written into StartupPath go with it, and the
/// printer stand-ins write into a folder of its own.
/// </summary>
internal sealed class ControlHost : IDisposable
{
    private readonly Form m_Form = new Form();
    private readonly Timer m_Timer = new Timer { Interval = 50 };
    private readonly List<string> m_Paths = new List<string>();

    public ucSelectBarcodePrinter Control { get; } = new ucSelectBarcodePrinter();
    public List<string> Messages { get; } = new List<string>();
    public string OutputFolder { get; } = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public ControlHost()
    {
        Directory.CreateDirectory(OutputFolder);
        m_Paths.Add(OutputFolder);
        Environment.SetEnvironmentVariable("PRINTER_STANDIN_DIR", OutputFolder);
        m_Form.Controls.Add(Control);
        m_Timer.Tick += delegate
        {
            // Under Mono a message box is a MessageBoxForm among the open forms.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        };
        m_Timer.Start();
    }

    /// <summary>
    /// Writes a file under StartupPath and returns its full path.
    /// </summary>
    public string WriteFile(string folder, string name, string content)
    {
        string top = Path.Combine(Application.StartupPath, folder.Split('/')[0]);
        if (!Directory.Exists(top))
            m_Paths.Add(top);
        string directory = Path.Combine(Application.StartupPath, folder);
        Directory.CreateDirectory(directory);
        string path = Path.Combine(directory, name);
        File.WriteAllText(path, content);
        return path;
    }

    /// <summary>
    /// The lines that reached the port or printer, none when nothing did.
    /// </summary>
    public string[] Output(string port)
    {
        string path = Path.Combine(OutputFolder, port);
        return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
    }

    /// <summary>
    /// Shows the form, which loads the control.
    /// </summary>
    public ControlHost Load(bool isDefaultPath)
    {
        Control.IsDefaultPath = isDefaultPath;
        m_Form.Show();
        return this;
    }

    /// <summary>
    /// Loads in printer mode after the host's login (store phone, default currency "$", batch
    /// separator "-") and selects the printer as a user would: under Mono the printer list stays
    /// empty, and the load error is dropped.
    /// </summary>
    public ControlHost LoadPrinterMode(string printer)
    {
        LoginStore.Instance.Phone = "555-0100";
        LoginSystem.Instance.DefaultCurrencyBAS = "CUR01";
        VarObject.g_BasInfo.BASDList.Clear();
        VarObject.g_BasInfo.BASDList.Add(new BASD { Code = "CUR01", Field6 = "$" });
        VarObject.g_BasInfo.BASDList.Add(new BASD { Code = "A0218", Field1 = "-" });
        Load(true);
        Messages.Clear();
        Control.cboBarcodePrinter.AddItem(printer);
        Control.cboBarcodePrinter.SelectedIndex = 0;
        return this;
    }

    public void Dispose()
    {
        m_Timer.Dispose();
        m_Form.Dispose();
        m_Paths.ForEach(p => Directory.Delete(p, true));
    }
}
