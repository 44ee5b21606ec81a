/*
 * Runs the built executable under mono as separate processes and checks its behaviour through the
 * daily log it writes. Start puts a Config.xml in a fresh temp folder pointed to by
 * XDG_CONFIG_HOME. It then polls only the log text appended after launch for an expected marker.
 * The tests cover a normal start, broken settings, and ending other copies by process name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

public class ProgramTests
{
    static readonly string Exe = Path.GetFullPath("../../../../src/bin/Debug/net48/Service_Ocr3_4_m.exe");
    static readonly string Log = Path.Combine(Path.GetDirectoryName(Exe), "Log", DateTime.Now.ToString("yyyyMMdd") + ".log");

    const string StartLine = "Service_Ocr3_4_m.Program.Main\n";

    static string Temp()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    }

    static string LogText()
    {
        return File.Exists(Log) ? File.ReadAllText(Log) : "";
    }

    /// <summary>
    /// 以 config 啟動程式,等候記錄出現 expect
    /// </summary>
    static (Process, string) Start(string config, string expect)
    {
        var home = Temp();
        Directory.CreateDirectory(Path.Combine(home, "Service_Ocr3_4_m"));
        File.WriteAllText(Path.Combine(home, "Service_Ocr3_4_m", "Config.xml"), config);
        // Runs share one daily file, so the earlier length marks where this run's lines begin.
        int old = LogText().Length;
        var psi = new ProcessStartInfo("mono", Exe);
        psi.Environment["XDG_CONFIG_HOME"] = home;
        var p = Process.Start(psi);
        // This waits at most 300 × 100 ms, about 30 seconds, and returns whatever was appended
        // even if expect never showed up.
        for (int i = 0; i < 300 && !LogText().Substring(old).Contains(expect); i++)
        {
            Thread.Sleep(100);
        }
        return (p, LogText().Substring(old));
    }

    [Fact]
    public void StartOpensWindowAndLogs()
    {
        var (p, log) = Start("<Config><A>1</A><B>2</B></Config>", StartLine);
        // The extra second gives the process time to exit early before HasExited is checked.
        Thread.Sleep(1000);
        Assert.Matches(@"\d{4}/\d\d/\d\d \d\d:\d\d:\d\d " + StartLine, log);
        Assert.False(p.HasExited);
        p.Kill();
    }

    [Fact]
    public void BrokenSettingsAreLoggedAndClose()
    {
        // Truncated XML makes the settings load fail.
        var (p, log) = Start("<Config><A>", "XmlException");
        Assert.True(p.WaitForExit(10000));
        Assert.Contains("Service_Ocr3_4_m.Program.Main 錯誤", log);
        Assert.Contains("XmlException", log);
    }

    [Fact]
    public void OtherCopiesAreEnded()
    {
        // Copies of /bin/sleep carry the program's names, so ending them is visible, while "other"
        // must survive.
        var copies = new[] { "Service_Ocr3_4_m", "Service_Ocr3_4_m.vshost", "other" };
        var sleeps = Array.ConvertAll(copies, name =>
        {
            var file = Path.Combine(Temp(), name);
            File.Copy("/bin/sleep", file);
            return Process.Start(file, "60");
        });
        var (p, _) = Start("<Config />", StartLine);
        Assert.True(sleeps[0].WaitForExit(5000) && sleeps[1].WaitForExit(5000));
        Assert.False(sleeps[2].HasExited);
        Assert.False(p.HasExited);
        p.Kill();
        sleeps[2].Kill();
    }
}
