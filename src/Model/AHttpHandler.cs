/*
 * Base for HTTP route classes. It merges a request's query string and body into one DData and
 * reads the raw body text synchronously or asynchronously.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace ETModel
{
    /// <summary>A class of HTTP routes; the request's body can be read once.</summary>
    public abstract class AHttpHandler
    {
        /// <summary>The query string and the form or JSON body as one DData.</summary>
        protected DData GetRequestData(HttpListenerRequest request)
        {
            var data = new DData();
            var query = request.QueryString;
            foreach (string key in query.AllKeys)
            {
                // AllKeys holds null for bare items without '=', such as "?flag", and those are
                // skipped.
                if (key != null)
                {
                    data.Set(key, query[key]);
                }
            }
            string body = this.GetPostData(request);
            // A content type mentioning json is parsed as JSON; anything else, including no
            // content type, is parsed as form text. Body values overwrite query values with the
            // same key.
            if (request.ContentType?.Contains("json") == true)
            {
                data.Copy(DData.RestoreJson(body));
            }
            else
            {
                var form = HttpUtility.ParseQueryString(body);
                foreach (string key in form.AllKeys)
                {
                    if (key != null)
                    {
                        data.Set(key, form[key]);
                    }
                }
            }
            return data;
        }

        protected string GetPostData(HttpListenerRequest request)
        {
            // Reads the stream to its end, so a later read of the same request gets no more text.
            using var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8);
            return reader.ReadToEnd();
        }

        protected async ETTask<string> GetPostDataAsync(HttpListenerRequest request)
        {
            using var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8);
            return await reader.ReadToEndAsync();
        }
    }
}
