/*
 * Adds a book built from the command-line arguments to the "books" node at the URL in args[0],
 * then prints every stored book.
 */
#:project src/FirebaseManager.csproj
#:property PublishAot=false
using WindowsFormsApp4;
using static WindowsFormsApp4.FirebaseManager;

var manager = new FirebaseManager(args[0]);
await manager.AddData("books", new Book { Id_book = Guid.NewGuid().ToString("N"), Name_book = args[1], Author = args[2], Age_book = args[3] });
foreach (var book in await manager.GetData<Book>("books"))
{
    Console.WriteLine($"{book.Id_book} {book.Name_book} {book.Author} {book.Age_book}");
}
