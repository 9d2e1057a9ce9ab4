using System.Collections.Generic;

namespace httpclass
{
    /// <summary>
    /// 一条排名：pm 是显示的排名文字，wz 是名次，style 0 为PC自然、1 为推广、2 为移动，url 是结果的网址。
    /// </summary>
    public class paimingmodel
    {
        public string pm;
        public int wz;
        public int style;
        public string url;
    }

    /// <summary>
    /// 一个关键词查到的全部排名。
    /// </summary>
    public class cinei
    {
        public List<paimingmodel> tiaoshu = new List<paimingmodel>();

        /// <summary>
        /// The best-ranked entry of that style whose url contains the domain; none gives url 无 and
        /// pm 无排名. Walks by index, since the query thread may add entries meanwhile.
        /// </summary>
        public paimingmodel getone(int style, string domain)
        {
            paimingmodel best = null;
            for (int i = 0; i < tiaoshu.Count; i++)
            {
                paimingmodel one = tiaoshu[i];
                if (one.style == style && one.url != null && one.url.Contains(domain) && (best == null || one.wz < best.wz))
                {
                    best = one;
                }
            }
            return best ?? new paimingmodel { pm = "无排名", url = "无" };
        }
    }
}
