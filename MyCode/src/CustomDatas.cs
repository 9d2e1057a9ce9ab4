/*
 * Plain holder of public fields for one monitored entry: keyword, site, two ranking strings, page
 * count, id; no behaviour.
 */
namespace MyCode
{
    public class CustomDatas
    {
        public int engineType;

        //要监控的关键字
        public string keyword;

        //要监控的网址
        public string url;

        public string oldRanking;

        //当前排名
        public string currentRanking;

        //要监控的搜索引擎页数
        public int pageCount;

        //要监控的ID;
        public int id;
    } 
}
