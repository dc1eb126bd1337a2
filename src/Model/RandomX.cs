/*
 * A single shared instance whose Next returns a non-negative int from the thread-safe
 * Random.Shared.
 */
using System;

namespace ETModel
{
    public class RandomX
    {
        public static RandomX I { get; } = new RandomX();

        public int Next() => Random.Shared.Next();
    }
}
