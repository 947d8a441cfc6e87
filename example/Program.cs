/*
 * Builds a Xapian database in a new temporary directory, indexing each document under a
 * "Q"-prefixed id term plus its words, then reopens the same path to add one more document and
 * finally deletes the whole directory.
 */
using System;
using System.IO;
using Xapian;

// Creates a database in a temporary folder, adds, replaces and deletes documents, commits, then
// opens it again and adds one more.
string path = Path.Combine(Path.GetTempPath(), "example-db-" + Guid.NewGuid().ToString("N"));

Document Doc(string id, string text) {
  var doc = new Document();
  // The "Q" id term is what ReplaceDocument matches on below.
  doc.AddTerm("Q" + id);
  foreach (string word in text.Split(' '))
    doc.AddTerm(word);
  doc.AddValue(0, text);
  return doc;
}

using (var db = new WritableDatabase(path)) {
  uint a = db.AddDocument(Doc("a", "red apple"));
  uint b = db.AddDocument(Doc("b", "green pear"));
  uint c = db.AddDocument(Doc("c", "yellow banana"));
  Console.WriteLine($"added: a={a} b={b} c={c}");
  // Replaces whichever document holds the term "Qb" and returns that document's docid.
  uint replaced = db.ReplaceDocument("Qb", Doc("b", "ripe pear"));
  Console.WriteLine($"replaced Qb at docid {replaced}");
  db.DeleteDocument(a);
  Console.WriteLine($"deleted docid {a}");
  db.Commit();
}

using (var db = new WritableDatabase(path, 0)) {
  uint d = db.AddDocument(Doc("d", "purple plum"));
  Console.WriteLine($"after reopening, the next document got docid {d}");
  Console.WriteLine(db.GetDescription());
}

Directory.Delete(path, true);
