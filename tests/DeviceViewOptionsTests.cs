/*
 * Checks that DeviceViewOptions shows the stored acceleration and warning settings and that only
 * OK writes changed states back. The constructor stores states opposite to the designer's in a
 * private settings folder. ShowAndFlip opens the dialog modally, records and flips both check
 * boxes on Load, and clicks a button. Each fact then reads the settings afresh.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Forms;
using MELTAZA.ELNOREN.Tools;
using Xunit;

/// <summary>The socket view options dialog: it shows the stored rendering settings, OK stores the changes, Cancel nothing.</summary>
[Collection("Settings")]
public class DeviceViewOptionsTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "dvo-" + Guid.NewGuid().ToString("N"));
    private readonly AssemblyName program = typeof(DeviceViewOptions).Assembly.GetName();

    public DeviceViewOptionsTests()
    {
        ApplicationSettings.SettingsFolder = folder;
        // The opposite of the designer's check states: acceleration off (machine), warnings on (user).
        ApplicationSettings settings = new ApplicationSettings(program);
        settings.SetMachineSetting("GLHardwareAcceleration", false);
        settings.SetUserSetting("DisplayGLWarnings", true);
        settings.WriteSettings();
    }

    public void Dispose()
    {
        // Points the static folder back to the base directory before deleting, so later classes do
        // not use a folder that is gone.
        ApplicationSettings.SettingsFolder = AppDomain.CurrentDomain.BaseDirectory;
        Directory.Delete(folder, true);
    }

    /// <summary>Opens the dialog, notes its check states, flips both and closes it with the named button.</summary>
    private bool[] ShowAndFlip(string buttonName)
    {
        bool[] shown = new bool[2];
        using (DeviceViewOptions dialog = new DeviceViewOptions(null))
        {
            CheckBox acceleration = Field<CheckBox>(dialog, "checkBoxHardwareAcceleration"), warnings = Field<CheckBox>(dialog, "checkBoxDisplayGLWarnings");
            dialog.Load += delegate
            {
                shown[0] = acceleration.Checked;
                shown[1] = warnings.Checked;
                acceleration.Checked = !acceleration.Checked;
                warnings.Checked = !warnings.Checked;
                // BeginInvoke queues the click until Load has returned and ShowDialog's message
                // loop runs, so the button closes a dialog that is fully shown.
                dialog.BeginInvoke((MethodInvoker)delegate { Field<Button>(dialog, buttonName).PerformClick(); });
            };
            dialog.ShowDialog();
        }
        return shown;
    }

    private static T Field<T>(object o, string name)
    {
        // Reads a private instance field by name; a wrong name makes GetField return null and the
        // GetValue call throw.
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void OpensWithStoredSettingsAndOkStoresTheChanges()
    {
        bool[] shown = ShowAndFlip("buttonOK");
        Assert.Equal(new[] { false, true }, shown);

        ApplicationSettings after = new ApplicationSettings(program);
        // Each default passed is the opposite of the expected value, so the asserts hold only if
        // the flipped states were really written.
        Assert.True(after.getMachineSettingBoolean("GLHardwareAcceleration", false));
        Assert.False(after.GetUserSettingBool("DisplayGLWarnings", true));
    }

    [Fact]
    public void CancelStoresNothing()
    {
        ShowAndFlip("buttonCancel");

        ApplicationSettings after = new ApplicationSettings(program);
        Assert.False(after.getMachineSettingBoolean("GLHardwareAcceleration", true));
        Assert.True(after.GetUserSettingBool("DisplayGLWarnings", false));
    }
}
