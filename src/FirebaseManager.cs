/*
 * Reads and appends records in a Firebase Realtime Database at a given URL, with nested model
 * classes for books, students and reviews. Each call opens and disposes its own FirebaseClient, so
 * calls share only the stored URL.
 */
using Firebase.Database;
using Firebase.Database.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static WindowsFormsApp4.FirebaseManager;

namespace WindowsFormsApp4
{
    public class FirebaseManager
    {
        /// <summary>
        /// Set once in the constructor and used to build a fresh client on every call.
        /// </summary>
        private readonly string firebaseDatabaseUrl;

        public FirebaseManager(string databaseUrl)
        {
            firebaseDatabaseUrl = databaseUrl;
        }


        public async Task<List<T>> GetData<T>(string child)
        {
            using var firebase = new FirebaseClient(firebaseDatabaseUrl);
            // Получение всех данных из указанного дочернего узла базы данных
            var data = await firebase.Child(child).OnceAsync<T>();
            // Each key is dropped and only the deserialized object is kept, so callers cannot tell
            // which node a record came from; an empty node yields an empty list.
            return data.Select(d => d.Object).ToList();
        }

        // Метод для добавления данных в Firebase
        public async Task AddData<T>(string child, T data)
        {
            // PostAsync lets Firebase generate a new key, so posting the same data twice stores
            // two records rather than overwriting one.
            using var firebase = new FirebaseClient(firebaseDatabaseUrl);
            // Добавление данных в указанный дочерний узел базы данных с помощью POST запроса
            await firebase
                .Child(child)
                .PostAsync(data);
        }

        // Модель книги
        public class Book
        {
            public string Id_book { get; set; }
            public string Name_book { get; set; }
            public string Author { get; set; }
            public string Age_book { get; set; }
        }

        public class Student
        {
            public string Id_student { get; set; }
            public string FIO_student { get; set; }
            public string Group { get; set; }
            public string Order_date { get; set; }
            public string Id_book {  get; set; }

        }

        public class StudReview
        {
            public string Id_review { get; set; }
            public string Id_book { get; set; }
            public string Student_id { get; set;}
            public string FIO_student { get; set;}
            /// <summary>
            /// The only numeric field of the models.
            /// </summary>
            public int ScoreLike { get; set;}
            public string Review { get; set;}
        }
    }
}
