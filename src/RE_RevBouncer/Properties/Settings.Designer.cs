using System.CodeDom.Compiler;

namespace RE_RevBouncer.Properties;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
internal sealed class Settings : System.Configuration.ApplicationSettingsBase
{
    public static Settings Default => defaultInstance;
    private static Settings defaultInstance = (Settings)Synchronize(new Settings());
    public Settings() { }
    internal static System.Configuration.SettingsBase Synchronize(System.Configuration.SettingsBase settingsBase) => 
        System.Configuration.SettingsBase.Synchronized(settingsBase);
}
