using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Retail.BarcodePrinter;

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
    private readonly string m_OutputFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public ucSelectBarcodePrinter Control { get; } = new ucSelectBarcodePrinter();
    public List<string> Messages { get; } = new List<string>();

    public ControlHost()
    {
        Directory.CreateDirectory(m_OutputFolder);
        m_Paths.Add(m_OutputFolder);
        Environment.SetEnvironmentVariable("PRINTER_STANDIN_DIR", m_OutputFolder);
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
        string directory = Path.Combine(Application.StartupPath, folder);
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
            m_Paths.Add(directory);
        }
        string path = Path.Combine(directory, name);
        File.WriteAllText(path, content);
        return path;
    }

    /// <summary>
    /// The lines that reached the port or printer, none when nothing did.
    /// </summary>
    public string[] Output(string port)
    {
        string path = Path.Combine(m_OutputFolder, port);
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

    public void Dispose()
    {
        m_Timer.Dispose();
        m_Form.Dispose();
        m_Paths.ForEach(p => Directory.Delete(p, true));
    }
}
