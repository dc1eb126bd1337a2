using System;

namespace ETModel
{
    /// <summary>Marks an AAsyncEvent&lt;T&gt; handler for the start to register.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AsyncEventAttribute : Attribute
    {
    }
}
