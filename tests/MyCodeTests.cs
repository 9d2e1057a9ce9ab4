/*
 * Tests MyTools' process launching and error logging. WithPath swaps the PATH environment variable
 * for the duration of one call and restores it in a finally block, even when the call throws. This
 * lets RunCmd2 either find a cmd under Ui.Root/stubs or find none at all. Logged failures are read
 * back from error.txt in the working directory.
 */
using System;
using System.IO;
using System.Linq;
using MyCode;
using Xunit;

public class MyCodeTests
{
    static string Temp()
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    }

    static T WithPath<T>(string path, Func<T> work)
    {
        string old = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", path);
        try { return work(); }
        finally { Environment.SetEnvironmentVariable("PATH", old); }
    }

    [Fact]
    public void RunCmd2RunsTheProgramThroughCmd()
    {
        string file = Temp();
        // The stubs folder comes first so its cmd is found; /usr/bin and /bin follow so that touch
        // and seq still resolve.
        Assert.True(WithPath(Path.Combine(Ui.Root, "stubs") + ":/usr/bin:/bin", () => MyTools.RunCmd2("touch", file)));
        Assert.True(File.Exists(file));
        // More output than a pipe holds must not keep cmd from exiting.
        System.Threading.Tasks.Task<bool> loud = System.Threading.Tasks.Task.Run(() => WithPath(Path.Combine(Ui.Root, "stubs") + ":/usr/bin:/bin", () => MyTools.RunCmd2("seq", "1 100000")));
        // The bounded wait turns a hang into a test failure instead of blocking the run.
        Assert.True(loud.Wait(30000) && loud.Result);
    }

    [Fact]
    public void RunCmd2IsFalseAndLoggedWhenCmdCannotStart()
    {
        // Without the stubs folder on PATH no cmd can be found, so RunCmd2 must return false
        // rather than throw.
        Assert.False(WithPath("/usr/bin:/bin", () => MyTools.RunCmd2("touch", Temp())));
        Assert.StartsWith("RunCmd2 : ", File.ReadAllLines("error.txt").Last());
    }

    [Fact]
    public void OpenExEFunStartsTheProgram()
    {
        string file = Temp();
        MyTools.OpenExEFun(file, "touch");
        // OpenExEFun does not wait for the program, so the file is polled for up to 30 seconds.
        Ui.Wait(() => File.Exists(file));
    }

    [Fact]
    public void SaveExceptionAppendsALine()
    {
        MyTools.SaveException("第一", new Exception("坏了"));
        // The first call makes sure error.txt exists, so the line count taken here is a valid
        // baseline.
        int before = File.ReadAllLines("error.txt").Length;
        MyTools.SaveException("第二", new Exception("又坏了"));
        string[] lines = File.ReadAllLines("error.txt");
        Assert.Equal(before + 1, lines.Length);
        Assert.Equal("第二 : 又坏了 " + DateTime.Now.ToLongDateString(), lines.Last());
    }
}
