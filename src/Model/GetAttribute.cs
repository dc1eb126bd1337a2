using System;

namespace ETModel
{
    /// <summary>An HTTP GET route of an AHttpHandler, under its prefix.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class GetAttribute : Attribute
    {
        public GetAttribute(string path)
        {
            this.Path = path;
        }

        public string Path { get; }
    }
}
