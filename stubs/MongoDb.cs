// Stand-in for a MongoDB database: no MongoDB server can run here, so the documents of each type
// are kept in memory, as JSON copies, for as long as the process runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Driver;
using Newtonsoft.Json;

namespace ETModel
{
    public class MongoDb
    {
        private readonly Dictionary<Type, List<string>> collections = new Dictionary<Type, List<string>>();

        private List<string> Collection<T>()
        {
            if (!this.collections.TryGetValue(typeof(T), out var list))
            {
                this.collections[typeof(T)] = list = new List<string>();
            }
            return list;
        }

        /// <summary>Runs change on the documents of T, read back as objects, and stores them again.</summary>
        private List<T> Update<T>(Func<List<T>, bool> change)
        {
            lock (this.collections)
            {
                var list = this.Collection<T>();
                var docs = list.Select(JsonConvert.DeserializeObject<T>).ToList();
                if (change(docs))
                {
                    list.Clear();
                    list.AddRange(docs.Select(d => JsonConvert.SerializeObject(d)));
                }
                return docs;
            }
        }

        /// <summary>An empty filter, all documents; no other filter is understood here.</summary>
        public ETTask<List<T>> FindManyAsync<T>(FilterDefinition<T> filter)
        {
            return this.FindManyAsync(filter == FilterDefinition<T>.Empty ? (Expression<Func<T, bool>>)(_ => true)
                : throw new NotSupportedException($"{filter.GetType().Name} is not understood by the in-memory database"));
        }

        public ETTask<List<T>> FindManyAsync<T>(Expression<Func<T, bool>> filter)
        {
            var match = filter.Compile();
            return ETTask.FromResult(this.Update<T>(_ => false).Where(match).ToList(), false);
        }

        public ETTask ReplaceAsync<T>(Expression<Func<T, bool>> filter, T model, bool upsert)
        {
            var match = filter.Compile();
            this.Update<T>(docs =>
            {
                int i = docs.FindIndex(d => match(d));
                if (i >= 0)
                {
                    docs[i] = model;
                }
                else if (upsert)
                {
                    docs.Add(model);
                }
                return i >= 0 || upsert;
            });
            return ETTask.CompletedTask;
        }

        public ETTask DeleteAsync<T>(Expression<Func<T, bool>> filter)
        {
            var match = filter.Compile();
            this.Update<T>(docs => docs.RemoveAll(d => match(d)) > 0);
            return ETTask.CompletedTask;
        }
    }
}
