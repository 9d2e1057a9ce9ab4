/*
 * Static helpers that start external programs and record failures. RunCmd2 starts cmd.exe with
 * redirected streams, types one command line ending in "&exit", and blocks until cmd ends.
 * OpenExEFun starts an executable hidden and returns without waiting. Both catch every exception
 * and pass it to SaveException, which appends a line to error.txt and swallows its own errors.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace MyCode
{
    /// <summary>
    /// 处理一些杂活
    /// </summary>
    public class MyTools
    {

        /// <summary>
        /// 运行CMD命令
        /// </summary>
        /// <param name="cmdExe">通过CMD执行的程序。</param>
        /// <param name="cmdStr">传入CMD的字符串。</param>
        /// <returns></returns>
        public static bool RunCmd2(string cmdExe, string cmdStr)
        {
            // Becomes true only once WaitForExit returns; the exit code is never checked, so true
            // does not mean the program succeeded.
            bool result = false;
            try
            {
                using (Process myPro = new Process())
                {
                    //指定启动进程是调用的应用程序和命令行参数，在这里指定启动cmd
                    myPro.StartInfo.FileName = "cmd.exe";
                    // Redirecting the streams requires UseShellExecute to be false, or Start
                    // throws.
                    myPro.StartInfo.UseShellExecute = false;
                    myPro.StartInfo.RedirectStandardInput = true;//接受来自调用程序的输入信息
                    myPro.StartInfo.RedirectStandardOutput = true;//由调用程序获取输出信息
                    myPro.StartInfo.RedirectStandardError = true;//重定向标准错误输出
                    myPro.StartInfo.CreateNoWindow = true;//不显示程序窗口
                    myPro.Start();//启动了程序     
                    // Output and errors are read as they come, so a full pipe cannot stop cmd.
                    myPro.BeginOutputReadLine();
                    // No OutputDataReceived or ErrorDataReceived handler is attached, so the lines
                    // read are dropped.
                    myPro.BeginErrorReadLine();
                    //向cmd窗口发送输入信息 其中&exit是向cmd窗口发送exit命令并执行（收工）
                    string strInput = string.Format("\"{0}\" {1} {2}", cmdExe, cmdStr, "&exit");
                    myPro.StandardInput.WriteLine(strInput);

                    myPro.StandardInput.AutoFlush = true;
                    // There is no timeout, so a console program that never ends keeps this call
                    // blocked.
                    myPro.WaitForExit();//等待程序执行完退出进程
                    result = true;

                }
            }
            catch (System.Exception e)
            {
                SaveException("RunCmd2", e);

            }
            return result;
        }
        

        /// <summary>
        /// 打开指定可执行文件
        /// </summary>
        /// <param name="o">参数</param>
        /// <param name="exeName">可执行文件</param>
        public static void OpenExEFun(string o, string exeName)
        {
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                //设置要启动的应用程序
                processStartInfo.FileName = exeName;
                //参数
                processStartInfo.Arguments = o;
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                processStartInfo.UseShellExecute = false;
                //是否显示窗口
                processStartInfo.CreateNoWindow = true;
                //启动
                using (Process process = Process.Start(processStartInfo))
                {
                }
                
            }
            catch (System.Exception e)
            {

                // Callers cannot see start failures such as a missing file; they are only logged.
                SaveException("OpenExEFun", e);
            }
        }


        /// <summary>
        /// 出现异常时保存到文件
        /// </summary>
        /// <param name="funName">出现异常的函数名</param>
        /// <param name="e">异常对象</param>
        public static void SaveException(string funName, Exception e)
        {
            // Errors while logging are swallowed, so SaveException never throws into the catch
            // blocks that call it.
            try
            {
                // 文件指定放在应用程序运行目录下
                using (FileStream fs = new FileStream("error.txt", FileMode.Append))
                {

                    using (StreamWriter writer = new StreamWriter(fs, Encoding.Default))
                    {
                        // Each line holds the name, the message and only the date, with no time or
                        // stack trace.
                        writer.WriteLine("{0} : {1} {2}", funName, e.Message, DateTime.Now.ToLongDateString());
                        writer.Close();
                    }
                }
            }
            catch
            {

            }

        }
    }
}
