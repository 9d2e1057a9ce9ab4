using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using httpclass.model;
using Newtonsoft.Json;

namespace httpclass
{
    /// <summary>
    /// 云端任务中心的客户端：JSON over HTTP, at the address in the setting CENTER_HOST.
    /// </summary>
    public class centers
    {
        public static user_model user_state = new user_model();
        public static mission_model state_mission = new mission_model();
        public static missionname_model MissionName_Response = new missionname_model();
        public static missionresult_model MissionResult_Response = new missionresult_model();
        int applicationId;

        /// <summary>
        /// POSTs the JSON given to the center; the reply text, or null when the center cannot be
        /// reached.
        /// </summary>
        string post(string path, string json)
        {
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    return client.UploadString(Environment.GetEnvironmentVariable("CENTER_HOST").TrimEnd('/') + path, json);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Asks the center for this application's session, into user_state.
        /// </summary>
        public void init(int applicationId)
        {
            this.applicationId = applicationId;
            string reply = post("/user/session", gl_ObjectToJson(new { applicationId }));
            if (reply != null)
            {
                user_state = JsonConvert.DeserializeObject<user_model>(reply);
            }
        }

        public static string gl_Encode(string text)
        {
            return Uri.EscapeDataString(text);
        }

        public static string gl_ObjectToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// 上传任务，返回任务中心的代码：1 成功，2 登陆身份失效，3 没积分；连不上为null。
        /// </summary>
        public string sendrw(string json)
        {
            return post("/task/upload", json);
        }

        /// <summary>
        /// 作为节点领取队列，返回原始JSON。
        /// </summary>
        public string getrw()
        {
            return post("/task/queue", gl_ObjectToJson(new { applicationId, user_state.sessionId }));
        }

        /// <summary>
        /// The keywords of the queues in a getrw reply, decoded, one queue a line.
        /// </summary>
        public string getstrrw(string json)
        {
            List<string> lines = new List<string>();
            foreach (zidata one in JsonConvert.DeserializeObject<mission_model>(json ?? "{}").datas ?? new List<zidata>())
            {
                lines.Add(Uri.UnescapeDataString(one.customDatasStr));
            }
            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Fills state_mission.datas with the queues handed to this node; null when the center
        /// cannot be reached.
        /// </summary>
        public void getnewmissions()
        {
            string reply = getrw();
            state_mission = reply == null ? new mission_model() : JsonConvert.DeserializeObject<mission_model>(reply);
        }

        public string send_Result(string result, int taskQueueId, int applicationId)
        {
            return post("/task/result", gl_ObjectToJson(new { taskQueueId, result, applicationId, user_state.sessionId }));
        }

        /// <summary>
        /// 读取本用户的任务名到 MissionName_Response。
        /// </summary>
        public bool get_MissionName(int applicationId)
        {
            string reply = post("/task/names", gl_ObjectToJson(new { applicationId, user_state.userId, user_state.sessionId }));
            if (reply == null)
            {
                return false;
            }
            MissionName_Response = JsonConvert.DeserializeObject<missionname_model>(reply);
            return true;
        }

        /// <summary>
        /// 读取一个任务的一页结果到 MissionResult_Response。
        /// </summary>
        public bool Get_Mission(int taskId, int pageIndex, int pageSize, int applicationId)
        {
            string reply = post("/task/results", gl_ObjectToJson(new { taskId, pageIndex, pageSize, applicationId, user_state.sessionId }));
            if (reply == null)
            {
                return false;
            }
            MissionResult_Response = JsonConvert.DeserializeObject<missionresult_model>(reply);
            return true;
        }
    }
}
