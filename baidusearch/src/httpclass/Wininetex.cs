using System;
using System.IO;
using System.Net;
using System.Text;

namespace httpclass
{
    public class Wininetex
    {
        /// <summary>
        /// Builds the request with the "Name:Value" header lines given. When the setting BAIDU_HOST
        /// is set, www.baidu.com and m.baidu.com are asked at that address instead, with path, query
        /// and Host kept.
        /// </summary>
        internal static HttpWebRequest open(string url, StringBuilder headers)
        {
            Uri uri = new Uri(url);
            string host = Environment.GetEnvironmentVariable("BAIDU_HOST");
            HttpWebRequest req;
            if (!string.IsNullOrEmpty(host) && (uri.Host == "www.baidu.com" || uri.Host == "m.baidu.com"))
            {
                req = (HttpWebRequest)WebRequest.Create(host.TrimEnd('/') + uri.PathAndQuery);
                req.Host = uri.Host;
            }
            else
            {
                req = (HttpWebRequest)WebRequest.Create(uri);
            }
            // Compressed replies are unpacked before the caller's StreamReader sees them, so
            // ReadToEnd returns text, not gzip bytes.
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            // Lines are split on CRLF only and empty lines are dropped, so the last line needs no
            // trailing CRLF. A null header block yields no lines.
            foreach (string line in (headers ?? new StringBuilder()).ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = line.IndexOf(':');
                string name = line.Substring(0, i).Trim();
                string value = line.Substring(i + 1).Trim();
                // HttpWebRequest rejects Connection, Accept, User-Agent and Host when set through
                // Headers, so these go to their own properties. The name is matched
                // case-insensitively.
                switch (name.ToLower())
                {
                    // Any Connection value other than keep-alive, such as "close", turns
                    // keep-alive off.
                    case "connection": req.KeepAlive = value.ToLower() == "keep-alive"; break;
                    case "accept": req.Accept = value; break;
                    case "user-agent": req.UserAgent = value; break;
                    case "host": req.Host = value; break;
                    default: req.Headers[name] = value; break;
                }
            }
            return req;
        }

        /// <summary>
        /// GET，返回UTF-8文本；失败返回null。
        /// </summary>
        public string sun_bdGetData(string url, StringBuilder headers)
        {
            try
            {
                // open is inside the try, so a malformed URL gives null just as a network error or
                // an HTTP error status does; GetResponse throws WebException for error statuses.
                using (WebResponse resp = open(url, headers).GetResponse())
                using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                {
                    // The body is always decoded as UTF-8, whatever charset the response declares.
                    return reader.ReadToEnd();
                }
            }
            catch
            {
                return null;
            }
        }
    }

    public class winhttp
    {
        /// <summary>
        /// GET without following redirects: the Location header where there is one, else the body;
        /// "" on failure.
        /// </summary>
        public string sun_winhttpheader(string url, StringBuilder headers, string cookie, int timeout)
        {
            try
            {
                HttpWebRequest req = Wininetex.open(url, headers);
                // With redirects off, a 3xx reply comes back as the response instead of being
                // followed, so its Location header can be read below.
                req.AllowAutoRedirect = false;
                // Timeout is in milliseconds and applies to GetResponse.
                req.Timeout = timeout;
                // The cookie is set after the header lines are applied, so it replaces any Cookie
                // line passed in headers.
                if (cookie != null) req.Headers["Cookie"] = cookie;
                using (WebResponse resp = req.GetResponse())
                using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                {
                    // The ?? operator reads the body only when the reply has no Location header.
                    return resp.Headers["Location"] ?? reader.ReadToEnd();
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
