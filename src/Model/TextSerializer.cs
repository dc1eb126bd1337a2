using System.Text;

namespace ETModel
{
    public class TextSerializer
    {
        [System.ThreadStatic]
        private static StringBuilder temp;

        /// <summary>A cleared StringBuilder of this thread, to build one text at a time.</summary>
        public StringBuilder Temp => (temp ??= new StringBuilder()).Clear();
    }
}
