/*
 * Runs the manager against a fresh local firebase-server on port 5556 for each test. It checks
 * that adding an equal record twice keeps two entries, read back in insertion order, and that an
 * absent node reads as empty.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;
using static WindowsFormsApp4.FirebaseManager;

namespace WindowsFormsApp4.Tests
{
    // Each test starts its own empty database from stubs/ and stops it after.
    public class FirebaseManagerTests : IDisposable
    {
        private readonly Process server = Process.Start(new ProcessStartInfo("node", "../../../../stubs/node_modules/firebase-server/bin/firebase-server.js -e -p 5556") { RedirectStandardError = true });
        private readonly FirebaseManager manager = new FirebaseManager("http://127.0.0.1:5556/");

        public FirebaseManagerTests()
        {
            // Blocks until the server writes its first stderr line, so no request is sent before
            // it starts.
            server.StandardError.ReadLine();
        }

        public void Dispose()
        {
            // Waiting for exit frees the port before the next test's server starts.
            server.Kill();
            server.WaitForExit();
        }

        [Fact]
        public async Task AddedRecordsReadBackEachUnderItsOwnKey()
        {
            var review = new StudReview { Id_review = "1", Id_book = "7", Student_id = "3", FIO_student = "Ivanov", ScoreLike = 5, Review = "Good" };
            var other = new StudReview { Id_review = "2" };
            await manager.AddData("reviews", review);
            await manager.AddData("reviews", review);
            await manager.AddData("reviews", other);

            var reviews = await manager.GetData<StudReview>("reviews");

            // Three entries in strict equivalence show that the second add made a new record
            // instead of overwriting.
            Assert.Equivalent(new[] { review, review, other }, reviews, strict: true);
            // The third record added comes back last.
            Assert.Equal("2", reviews[2].Id_review);
        }

        [Fact]
        public async Task MissingNodeReadsAsEmptyList()
        {
            Assert.Empty(await manager.GetData<Book>("books"));
        }
    }
}
