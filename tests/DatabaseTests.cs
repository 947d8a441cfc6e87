/*
 * Exercises a writable database: each test opens databases under fresh folders from TempFolders,
 * checks the docids that AddDocument returns, and matches native errors with Throws. The next
 * docid after reopening shows what was stored, since numbering continues after the highest docid
 * the database has used. Compaction statuses recorded by RecordingCompactor show the contents of
 * the synonym, metadata and spelling tables.
 */
using System.IO;
using Xapian;
using Xunit;

public class DatabaseTests : TempFolders {
  [Fact]
  public void OpenFlagsChooseBetweenOpeningCreatingAndOverwriting() {
    string path = NewPath();
    // Flag 0 only opens: on a path with no database it raises DatabaseOpeningError. Flag 2 creates
    // a database, and on an existing one it raises DatabaseCreateError.
    Throws("DatabaseOpeningError", () => new WritableDatabase(path, 0));
    using (var db = new WritableDatabase(path, 2, 8192)) {
      db.AddDocument(Doc("a"));
      db.Commit();
    }
    Throws("DatabaseCreateError", () => new WritableDatabase(path, 2));
    // Flag 0 and the flag-less constructor both open the existing database, so numbering continues
    // after the committed docid 1.
    using (var db = new WritableDatabase(path, 0)) Assert.Equal(2u, db.AddDocument(Doc("b")));
    using (var db = new WritableDatabase(path)) Assert.Equal(2u, db.AddDocument(Doc("b")));
    // Flag 3 replaces the existing contents, so numbering starts again at 1.
    using (var db = new WritableDatabase(path, 3)) Assert.Equal(1u, db.AddDocument(Doc("c")));
  }

  [Fact]
  public void DocumentsGetReplacedAndDeletedByDocidAndByTerm() {
    using var db = new WritableDatabase(NewPath());
    Assert.Equal(1u, db.AddDocument(Doc("Qa", "x")));
    Assert.Equal(2u, db.AddDocument(Doc("Qb", "x")));
    Assert.Equal(3u, db.AddDocument(Doc("Qb")));
    // Replacing a docid that does not exist creates it, and later adds continue after it: 7 here
    // makes the next add 8.
    db.ReplaceDocument(7, Doc("Qg"));
    Assert.Equal(8u, db.AddDocument(Doc("Qh")));
    // Replacing by term rewrites the first document indexed by Qb (docid 2) and deletes the other
    // one, docid 3, which is why deleting 3 next fails.
    Assert.Equal(2u, db.ReplaceDocument("Qb", Doc("Qb", "y")));
    Throws("DocNotFoundError", () => db.DeleteDocument(3));
    // With no document indexed by the term, ReplaceDocument adds one and returns its new docid, 9.
    Assert.Equal(9u, db.ReplaceDocument("Qnew", Doc("Qnew")));
    // Deleting by term removes every document with that term. Only docid 1 still has x, since
    // docid 2 was rewritten with Qb and y.
    db.DeleteDocument("x");
    Throws("DocNotFoundError", () => db.DeleteDocument(1));
    db.DeleteDocument(2);
    // Docid 0 is rejected as an invalid argument rather than reported as not found.
    Throws("InvalidArgumentError", () => db.DeleteDocument(0));
    Throws("DocNotFoundError", () => db.DeleteDocument(2));
  }

  [Fact]
  public void CommittedDocumentsAreSeenAfterReopening() {
    string path = NewPath();
    using (var db = new WritableDatabase(path)) {
      db.AddDocument(Doc("a"));
      db.AddDocument(Doc("b"));
      db.Commit();
      // This document comes after the last Commit. The reopened database hands out docid 3 again,
      // so it was not kept.
      db.AddDocument(Doc("uncommitted"));
    }
    using (var db = new WritableDatabase(path, 0)) {
      db.DeleteDocument(2);
      Assert.Equal(3u, db.AddDocument(Doc("c")));
    }
  }

  [Fact]
  public void TransactionsCommitOrCancel() {
    string path = NewPath();
    using (var db = new WritableDatabase(path)) {
      db.BeginTransaction();
      db.AddDocument(Doc("a"));
      // While a transaction is open, starting another one or calling Commit raises
      // InvalidOperationError.
      Throws("InvalidOperationError", () => db.BeginTransaction(false));
      Throws("InvalidOperationError", () => db.Commit());
      db.CommitTransaction();
      db.BeginTransaction(false);
      db.AddDocument(Doc("b"));
      // Cancelling drops document b. With no transaction open, both CommitTransaction and
      // CancelTransaction raise InvalidOperationError.
      db.CancelTransaction();
      Throws("InvalidOperationError", () => db.CommitTransaction());
      Throws("InvalidOperationError", () => db.CancelTransaction());
      db.BeginTransaction(false);
      db.AddDocument(Doc("c"));
      db.CommitTransaction();
    }
    // The flushed transaction reached the disk; the unflushed one waited for a Commit that never came.
    using (var db = new WritableDatabase(path, 0)) Assert.Equal(2u, db.AddDocument(Doc("d")));
  }

  [Fact]
  public void SpellingFrequenciesRiseAndFall() {
    using var db = new WritableDatabase(NewPath());
    db.AddSpelling("word", 3);
    db.AddSpelling("word");
    // The two adds give a frequency of 4. RemoveSpelling returns the amount it could not take
    // away. Removing 2 and then 1 leaves 1 and returns 0. Removing 5 then returns 4, and removing
    // 2 from the now absent word returns all 2.
    Assert.Equal(0u, db.RemoveSpelling("word", 2));
    Assert.Equal(0u, db.RemoveSpelling("word"));
    Assert.Equal(4u, db.RemoveSpelling("word", 5));
    Assert.Equal(2u, db.RemoveSpelling("word", 2));
  }

  [Fact]
  public void SynonymsAndMetadataAreCommittedWithTheDocuments() {
    string path = NewPath();
    using (var db = new WritableDatabase(path)) {
      db.AddSynonym("car", "auto");
      db.AddSynonym("car", "motor");
      db.AddSynonym("bike", "cycle");
      // Synonyms count per term: car keeps auto, bike keeps cycle, and ClearSynonyms empties gone,
      // giving the two entries checked below.
      db.RemoveSynonym("car", "motor");
      db.AddSynonym("gone", "x");
      db.ClearSynonyms("gone");
      db.SetMetadata("k1", "v");
      db.SetMetadata("k2", "v");
      // An empty value removes k2, so metadata holds only k1. An empty key is rejected.
      db.SetMetadata("k2", "");
      db.AddSpelling("word");
      Throws("InvalidArgumentError", () => db.SetMetadata("", "v"));
      db.Commit();
    }
    var compactor = new RecordingCompactor();
    // The documents table reports that it does not exist because no document was ever added.
    using (var db = new WritableDatabase(path, 0)) db.Compact(NewPath(), 0, 0, compactor);
    Assert.Equal("2 entries", compactor.Statuses["synonyms"]);
    Assert.Equal("1 entries", compactor.Statuses["metadata"]);
    Assert.Equal("1 entries", compactor.Statuses["spelling"]);
    Assert.Equal("does not exist", compactor.Statuses["documents"]);
  }

  [Fact]
  public void ShardsInterleaveDocidsAndCommitToTheirOwnPaths() {
    string path1 = NewPath(), path2 = NewPath();
    using var shard1 = new WritableDatabase(path1);
    using var shard2 = new WritableDatabase(path2);
    shard1.AddDocument(Doc("a"));
    shard1.AddDocument(Doc("b"));
    using var db = new WritableDatabase();
    // A database built without a path has no shard to write to until shards are added.
    Throws("InvalidOperationError", () => db.AddDocument(Doc("x")));
    db.AddDatabase(shard1);
    db.AddDatabase(shard2);
    Assert.Equal($"WritableDatabase({path1}, {path2})", db.GetDescription());
    // Shard 1's docids 1 and 2 are docids 1 and 3 here; docid 4 is shard 2's second.
    Assert.Equal(4u, db.AddDocument(Doc("c")));
    // Combined docid 2 is shard 2's first docid, which holds nothing.
    Throws("DocNotFoundError", () => db.DeleteDocument(2));
    db.DeleteDocument(3);
    db.Commit();
    // Commit reaches both shards. Shard 2 holds its own docid 2 (combined 4), and shard 1 used
    // docid 2 before deleting it, so each continues at 3.
    using (var reopened = new WritableDatabase(path2, 0)) Assert.Equal(3u, reopened.AddDocument(Doc("d")));
    using (var reopened = new WritableDatabase(path1, 0)) Assert.Equal(3u, reopened.AddDocument(Doc("d")));
  }
}
