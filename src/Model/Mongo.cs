/*
 * Gives one admin database handle for the process and a shortcut to the MongoDB driver's filter
 * builder for a document type.
 */
using MongoDB.Driver;

namespace ETModel
{
    /// <summary>The databases of the cluster.</summary>
    public static class Mongo
    {
        public static MongoDb Admin { get; } = new MongoDb();

        public static FilterDefinitionBuilder<T> Filter<T>() => Builders<T>.Filter;
    }
}
