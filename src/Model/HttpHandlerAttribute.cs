using System;

namespace ETModel
{
    /// <summary>An AHttpHandler served under the path prefix by the servers of the app type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class HttpHandlerAttribute : Attribute
    {
        public HttpHandlerAttribute(AppType appType, string path)
        {
            this.AppType = appType;
            this.Path = path;
        }

        public AppType AppType { get; }
        public string Path { get; }
    }
}
