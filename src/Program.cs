using System;
using System.Windows.Forms;

internal static class AppStartup
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        // Both calls must run before the first window exists; the text rendering default throws if
        // set afterwards.
        ApplyVisualStyles();
        ConfigureTextRendering(false);
        RunMainForm(new MainForm());
        ExitApplication();
    }

    internal static void ApplyVisualStyles()
    {
        Application.EnableVisualStyles();
    }

    internal static void ConfigureTextRendering(bool useCompatible)
    {
        Application.SetCompatibleTextRenderingDefault(useCompatible);
    }

    internal static void RunMainForm(Form form)
    {
        Application.Run(form);
    }

    internal static void ExitApplication()
    {
        Application.Exit();
    }
}
