// Stand-in for the FirebaseDatabase.net client, not served here: the members src/ calls, over the REST API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class FirebaseClient(string url) : IDisposable
    {
        private readonly HttpClient http = new HttpClient();

        public Query.ChildQuery Child(string name)
        {
            return new Query.ChildQuery(http, url.TrimEnd('/') + "/" + name);
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}

namespace Firebase.Database.Query
{
    public class FirebaseObject<T>
    {
        public T Object { get; set; }
    }

    public class ChildQuery(HttpClient http, string url)
    {
        public async Task<List<FirebaseObject<T>>> OnceAsync<T>()
        {
            var children = JsonSerializer.Deserialize<Dictionary<string, T>>(await http.GetStringAsync(url + ".json"));
            return (children ?? new()).Values.Select(o => new FirebaseObject<T> { Object = o }).ToList();
        }

        // A new key that starts with the time, so children come back in the order added.
        public async Task PostAsync<T>(T data)
        {
            var key = DateTime.UtcNow.Ticks + Guid.NewGuid().ToString("N");
            (await http.PutAsync(url + "/" + key + ".json", new StringContent(JsonSerializer.Serialize(data)))).EnsureSuccessStatusCode();
        }
    }
}
