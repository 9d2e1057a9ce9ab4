/*
 * These classes carry the task center's JSON. Newtonsoft.Json reads and writes their public fields
 * by name, so a field's name is its JSON key. TaskModel and its TaskQueues are what gets uploaded.
 * zidata, wrapped in mission_model, is a queue handed out to a node. taskNameList_model and
 * missionname_model carry a user's task names, and taskExecuteResult_model and missionresult_model
 * carry the results returned for a task.
 */
using System.Collections.Generic;

namespace httpclass.model
{
    /// <summary>
    /// 上传到任务中心的一个任务。
    /// </summary>
    public class TaskModel
    {
        public int taskType;
        public int applicationId;
        public string executeAddress;
        public string executeLiveEnd;
        public string executeLiveStart;
        public string filterIp;
        public string sessionId;
        public string uploadTime;
        public string userId;
        public string customDatasStr;
        public string taskName;
        public List<TaskQueues> taskQueues;
    }

    /// <summary>
    /// 任务里的一个队列，customDatasStr 是编码过的关键词。
    /// </summary>
    public class TaskQueues
    {
        public int executeCount;
        public int executeHours;
        public double executePercentage;
        public string customDatasStr;
        public string executeDate;
    }

    /// <summary>
    /// 节点领到的一个队列。
    /// </summary>
    public class zidata
    {
        public int taskQueueId;
        public string customDatasStr;
    }

    public class taskNameList_model
    {
        public int taskId;
        public string taskName;
    }

    /// <summary>
    /// 节点交回的一个队列结果。
    /// </summary>
    public class taskExecuteResult_model
    {
        public int taskQueueId;
        public string result;
    }

    public class user_model
    {
        public string userId;
        public string sessionId;
    }

    public class mission_model
    {
        /// <summary>
        /// datas has no initializer, so it stays null when a reply lacks the key or when centers
        /// builds an empty mission_model after failing to reach the center.
        /// </summary>
        public List<zidata> datas;
    }

    public class missionname_model
    {
        /// <summary>
        /// Starting with an empty list lets Get_MissionAllName run on a model that was never filled
        /// from a reply.
        /// </summary>
        public List<taskNameList_model> taskNameList = new List<taskNameList_model>();

        public List<string> Get_MissionAllName()
        {
            // Returns one name per entry, in list order, keeping duplicates.
            return taskNameList.ConvertAll(one => one.taskName);
        }
    }

    public class missionresult_model
    {
        public List<taskExecuteResult_model> taskExecuteResults = new List<taskExecuteResult_model>();
    }
}
