/*
 * Runs mkdir through MyTools.RunCmd2 and prints its result with whether mycode_demo now exists,
 * opens that folder with explorer.exe, waits a second, then saves an exception and prints what
 * error.txt holds.
 */
using System;
using System.IO;
using System.Threading;
using MyCode;

namespace MyCodeExample
{
    /// <summary>
    /// 示例：通过CMD执行程序，打开程序，并把异常记到 error.txt。
    /// </summary>
    class Program
    {
        static void Main()
        {
            bool ran = MyTools.RunCmd2("mkdir", "mycode_demo");
            Console.WriteLine("RunCmd2: " + ran + ", mycode_demo exists: " + Directory.Exists("mycode_demo"));

            MyTools.OpenExEFun("mycode_demo", "explorer.exe");
            Thread.Sleep(1000);

            MyTools.SaveException("Main", new Exception("示例异常"));
            Console.WriteLine("error.txt: " + File.ReadAllText("error.txt").Trim());
        }
    }
}
