using System;
using System.Collections.Generic;
using System.Text;
using HtmlAgilityPack;

namespace httpclass
{
    public class baidu
    {
        /// <summary>
        /// 每个关键词的排名，键为关键词。
        /// </summary>
        public static Dictionary<string, cinei> maxsj = new Dictionary<string, cinei>();

        /// <summary>
        /// Fetches page "page" (from 0) of the mobile results, ten a page.
        /// </summary>
        public static string download_baidu3g(string keyword, int page)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Accept:*/*\r\n");
            sb.Append("User-Agent:Mozilla/5.0 (iPhone; CPU iPhone OS 9_1 like Mac OS X) AppleWebKit/601.1.46 (KHTML, like Gecko) Version/9.0 Mobile/13B143 Safari/601.1\r\n");
            sb.Append("Host:m.baidu.com");
            return new Wininetex().sun_bdGetData("https://m.baidu.com/s?word=" + Uri.EscapeDataString(keyword) + "&pn=" + (page * 10), sb);
        }

        /// <summary>
        /// Records the mobile results of one page: each div with an order attribute, ranked
        /// page*10 + order, its address from the c-showurl text.
        /// </summary>
        public static void getmbaidu_pm(string html, string keyword, int page)
        {
            if (!maxsj.ContainsKey(keyword))
            {
                maxsj.Add(keyword, new cinei());
            }
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            foreach (HtmlNode node in doc.DocumentNode.SelectNodes("//div[@order]") ?? new HtmlNodeCollection(null))
            {
                add(keyword, node, 2, page * 10 + node.GetAttributeValue("order", 0), "自然");
            }
        }

        /// <summary>
        /// Records the promoted (竞价) entries of a desktop page, divs with ids from 3001. result
        /// becomes "AAAAA!" only when the page holds no result list (content_left) to parse.
        /// </summary>
        public static void getbaidu_cjpm(string html, string keyword, ref string result)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            if (doc.GetElementbyId("content_left") == null)
            {
                result = "AAAAA!";
                return;
            }
            foreach (HtmlNode node in doc.DocumentNode.SelectNodes("//div[@id>3000]") ?? new HtmlNodeCollection(null))
            {
                add(keyword, node, 1, int.Parse(node.Id) - 3000, "推广");
            }
        }

        static void add(string keyword, HtmlNode node, int style, int wz, string text)
        {
            HtmlNode show = node.SelectSingleNode(".//*[contains(@class,'c-showurl')]");
            if (show == null)
            {
                return;
            }
            paimingmodel one = new paimingmodel();
            one.pm = text + wz.ToString();
            one.wz = wz;
            one.style = style;
            one.url = HtmlEntity.DeEntitize(show.InnerText).Trim();
            maxsj[keyword].tiaoshu.Add(one);
        }
    }
}
