/*
 * Tests lsmain's task upload against a task center, with a served center first and an unreachable
 * address second. Seven keywords are uploaded through the private mission_send, and conlink reads
 * back the queues. A separate centers client then fetches the queues, returns a result for each,
 * and sees the queue empty. Finally it reads the task name and results as the task's owner.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using baidusearch;
using httpclass;
using httpclass.model;
using Newtonsoft.Json;
using Xunit;

public class CenterTests
{
    /// <summary>
    /// The private lsmain method runs by reflection on its own background thread so the test thread
    /// stays free to read the form. A method that never returns does not keep the process alive.
    /// </summary>
    static void Background(Ui ui, string method)
    {
        MethodInfo work = typeof(lsmain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
        new Thread(() => work.Invoke(ui.Form, null)) { IsBackground = true }.Start();
    }

    [Fact]
    public void UploadedTaskIsHandedToNodesAndReadBackByItsOwner()
    {
        Ui.Serve("CENTER_HOST", "taskcenter/center_stub.py");
        using (Ui ui = new Ui(string.Concat(Enumerable.Range(1, 7).Select(i => "词" + i + "\t无\r\n"))))
        {
            Background(ui, "mission_send");
            Assert.Equal("ok", Ui.Message());
            Assert.Equal("第1个任务上传成功   共1个任务", ui.Run(() => ui.Field<Label>("label9").Text));

            Background(ui, "conlink");
            Assert.Contains("taskQueueId", Ui.Message());
            // Seven keywords come back as two queues, 词1 to 词5 and then 词6 and 词7, each a
            // comma-joined line, with getstrrw joining queues with CRLF.
            Assert.Equal("词1,词2,词3,词4,词5\r\n词6,词7", Ui.Message());
        }

        // user_state and state_mission are static, so this second client's init and getnewmissions
        // overwrite the values the form's client left there.
        centers node = new centers();
        node.init(12);
        node.getnewmissions();
        Assert.Equal(2, centers.state_mission.datas.Count);
        foreach (zidata one in centers.state_mission.datas)
        {
            node.send_Result("完成" + one.taskQueueId, one.taskQueueId, 12);
        }
        node.getnewmissions();
        // Once every handed-out queue has a result, the center hands out none.
        Assert.Empty(centers.state_mission.datas);

        Assert.True(node.get_MissionName(12));
        // The uploaded task is named chakeyword_, the user id, _ and today's date as yyyy-MM-dd.
        Assert.Equal(new[] { "chakeyword_" + centers.user_state.userId + "_" + DateTime.Now.ToString("yyyy-MM-dd") }, centers.MissionName_Response.Get_MissionAllName());
        Assert.True(node.Get_Mission(centers.MissionName_Response.taskNameList[0].taskId, 1, 1000, 12));
        Assert.Equal(new[] { "完成1", "完成2" }, centers.MissionResult_Response.taskExecuteResults.Select(r => r.result));
    }

    /// <summary>
    /// 1001 keywords go up as two tasks, the second with its own single queue; an unreachable
    /// center fails each upload and hands out no missions.
    /// </summary>
    [Fact]
    public void UnreachableCenterFailsEachBatchAndHandsOutNothing()
    {
        string host = Environment.GetEnvironmentVariable("CENTER_HOST");
        // Nothing listens on local port 9, so every post in centers fails and returns null.
        Environment.SetEnvironmentVariable("CENTER_HOST", "http://127.0.0.1:9");
        try
        {
            using (Ui ui = new Ui(string.Concat(Enumerable.Range(1, 1001).Select(i => "词" + i + "\t无\r\n"))))
            {
                Background(ui, "mission_send");
                Assert.Equal("ok", Ui.Message());
                // 1001 keywords make two tasks, and the label reports the last one, task 2.
                Assert.Equal("第2个任务上传失败   共2个任务", ui.Run(() => ui.Field<Label>("label9").Text));
            }
            // c:/json.txt holds the JSON of the last task mission_send built, so it can be checked
            // even though the upload failed.
            TaskModel last = JsonConvert.DeserializeObject<TaskModel>(File.ReadAllText("c:/json.txt"));
            Assert.Equal(new[] { "词1001" }, last.taskQueues.Select(q => Uri.UnescapeDataString(q.customDatasStr)));

            centers node = new centers();
            node.init(12);
            node.getnewmissions();
            // A failed getnewmissions leaves a fresh mission_model, whose datas is null, not an
            // empty list.
            Assert.Null(centers.state_mission.datas);
            Assert.False(node.get_MissionName(12));
        }
        finally
        {
            // The original CENTER_HOST is restored even when an assertion fails, so later tests
            // use the real center.
            Environment.SetEnvironmentVariable("CENTER_HOST", host);
        }
    }
}
