using System;

namespace ETModel
{
    /// <summary>An HTTP POST route of an AHttpHandler, under its prefix.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class PostAttribute : Attribute
    {
        public PostAttribute(string path)
        {
            this.Path = path;
        }

        public string Path { get; }
    }
}
