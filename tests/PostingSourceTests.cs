/*
 * Checks compaction of shards into one database and posting sources that walk documents by a
 * stored value. CompactionTests merges two committed shards and reads the result through
 * RecordingCompactor and by reopening. PostingSourceTests gives each document one slot 1 value,
 * with docids from 1 upward. It then drives sources through Init or Reset, Next, SkipTo and Check,
 * and through subclasses whose overrides show native calls reaching C#.
 */
using System.Collections.Generic;
using Xapian;
using Xunit;

public class CompactionTests : TempFolders {
  [Fact]
  public void CompactionMergesShardsAndReportsThroughTheSubclass() {
    string path1 = NewPath(), path2 = NewPath(), output = NewPath();
    using (var a = new WritableDatabase(path1))
    using (var b = new WritableDatabase(path2)) {
      a.AddDocument(Doc("a1"));
      a.AddDocument(Doc("a2"));
      b.AddDocument(Doc("b1"));
      a.AddSpelling("word", 2);
      b.AddSpelling("word", 3);
      a.AddSynonym("car", "auto");
      b.AddSynonym("car", "motor");
      a.SetMetadata("keep-first", "from a");
      b.SetMetadata("keep-first", "from b");
      a.SetMetadata("other", "a");
      b.SetMetadata("other", "b");
      b.SetMetadata("only-b", "b");
      a.Commit();
      b.Commit();
      // Added after Commit, this document is left out of the compaction, which counts three
      // documents.
      b.AddDocument(Doc("uncommitted"));
      using var both = new WritableDatabase();
      both.AddDatabase(a);
      both.AddDatabase(b);
      var compactor = new RecordingCompactor();
      both.Compact(output, 0, 0, compactor);
      // keep-first and other appear in both shards, so each is resolved once from two tags. only-b
      // has no duplicate, and the three keys make three metadata entries.
      Assert.Equal(new[] { "keep-first*2=from a", "other*2=resolved" }, compactor.Duplicates);
      Assert.Equal("3 entries", compactor.Statuses["documents"]);
      Assert.Equal("1 entries", compactor.Statuses["spelling"]);
      Assert.Equal("1 entries", compactor.Statuses["synonyms"]);
      Assert.Equal("3 entries", compactor.Statuses["metadata"]);
    }
    // Docids 1 (a1), 2 (b1) and 3 (a2) keep their places; the next is 4. "word" has frequency 5.
    using var merged = new WritableDatabase(output, 0);
    Assert.Equal(4u, merged.AddDocument(Doc("x")));
    merged.DeleteDocument(2);
    // The merged frequency is 2 plus 3, so asking to remove 6 leaves 1 unremoved.
    Assert.Equal(1u, merged.RemoveSpelling("word", 6));
    // A plain compactor runs the native base: no duplicate is resolved through C#.
    merged.Compact(NewPath(), 0, 0, new Compactor());
  }
}

public class PostingSourceTests : TempFolders {
  static WritableDatabase Values(WritableDatabase db, params string[] values) {
    foreach (string value in values) db.AddDocument(ValueDoc(1, value));
    return db;
  }

  static List<uint> Walk(PostingSource source, double min_wt = 0) {
    var docids = new List<uint>();
    // Next comes before the first GetDocId because a source starts before its first document.
    for (source.Next(min_wt); !source.AtEnd(); source.Next(min_wt)) docids.Add(source.GetDocId());
    return docids;
  }

  class ValueTimesTen : ValuePostingSource {
    public ValueTimesTen(uint slot) : base(slot) {}
    public override double GetWeight() {
      // The base weight is 0 for this source, so a value of 2 weighs 20.
      return double.Parse(GetValue()) * 10 + base.GetWeight();
    }
  }

  class CountingSkips : ValuePostingSource {
    public int Skips;
    public CountingSkips(uint slot) : base(slot) {}
    public override void SkipTo(uint min_docid, double min_wt) {
      Skips++;
      base.SkipTo(min_docid, min_wt);
    }
  }

  [Fact]
  public void ValuePostingSourceWalksDocumentsWithAValue() {
    // Docid 2 gets an empty value, which counts as no value: the estimate is 3 and the walk skips
    // 2.
    using var db = Values(new WritableDatabase(NewPath()), "1", "", "3", "4");
    using var source = new ValuePostingSource(1);
    source.Init(db);
    Assert.False(source.GetStarted());
    Assert.Equal(3u, source.GetTermfreqEst());
    Assert.Equal(new List<uint> { 1, 3, 4 }, Walk(source));
    Assert.True(source.GetStarted());
    Assert.Equal(0, source.GetWeight());
    Assert.Equal("ValuePostingSource(slot 1)", source.GetDescription());

    source.Reset(db, 0);
    // SkipTo lands on the first document with a value at or after the target. A target behind the
    // current document leaves it in place.
    source.SkipTo(2, 0);
    Assert.Equal(3u, source.GetDocId());
    Assert.Equal("3", source.GetValue());
    source.SkipTo(1, 0);
    Assert.Equal(3u, source.GetDocId());
    Assert.True(source.Check(4, 0));
    Assert.Equal(4u, source.GetDocId());
    source.Done();
    Assert.True(source.AtEnd());
    // Setting the maximum leaves the minimum at the 3 computed from the database.
    source.SetTermfreqMax(9);
    Assert.Equal(9u, source.GetTermfreqMax());
    Assert.Equal(3u, source.GetTermfreqMin());

    string description = db.GetDescription().Replace("WritableDatabase", "Database");
    // A second GetDatabase call still works after the first result is disposed.
    using (var own = source.GetDatabase()) Assert.Equal(description, own.GetDescription());
    using (var again = source.GetDatabase()) Assert.Equal(description, again.GetDescription());
  }

  [Fact]
  public void SubclassOverridesRunAndBaseCallsDoNotRecurse() {
    using var db = Values(new WritableDatabase(NewPath()), "2", "5");
    using var source = new ValueTimesTen(1);
    source.Init(db);
    source.Next(0);
    Assert.Equal(20, source.GetWeight());
    // Check and Init run in native code and reach the C# SkipTo and the native Reset.
    using var counting = new CountingSkips(1);
    counting.Init(db);
    Assert.True(counting.Check(2, 0));
    Assert.Equal(2u, counting.GetDocId());
    // One skip shows that Check went through the overriding SkipTo once and Init never called it.
    Assert.Equal(1, counting.Skips);
  }

  [Fact]
  public void DecreasingWeightsStopEarlyInsideTheRange() {
    using var db = Values(new WritableDatabase(NewPath()), "9", "8", "3", "2", "7", "1");
    using var whole = new DecreasingValueWeightPostingSource(1);
    whole.Reset(db, 0);
    // With a minimum weight of 5, docids 1 (9) and 2 (8) pass. Docid 3 (3) ends the walk because
    // weights are taken to fall from there, so docid 5 (7) is never reached.
    Assert.Equal(new List<uint> { 1, 2 }, Walk(whole, 5));
    Assert.Equal("DecreasingValueWeightPostingSource", whole.Name());

    using var ranged = new DecreasingValueWeightPostingSource(1, 1, 4);
    ranged.Reset(db, 0);
    ranged.Next(5);
    Assert.Equal(9, ranged.GetWeight());
    // Inside range 1..4, docid 3 falls below 5 and ends the range. Docids 5 and 6 after it are
    // still returned, even 6 with its value of 1.
    Assert.Equal(new List<uint> { 2, 5, 6 }, Walk(ranged, 5));
    Assert.Equal("DecreasingValueWeightPostingSource(slot 1, range 1..4)", ranged.GetDescription());

    using var from3 = new DecreasingValueWeightPostingSource(1, 3);
    from3.Reset(db, 0);
    // Docid 2 lies before the range that starts at 3, so it is returned. At docid 3 the weight of
    // 3 is below 5, which ends the source.
    from3.SkipTo(2, 5);
    Assert.Equal(2u, from3.GetDocId());
    Assert.True(from3.Check(3, 5));
    Assert.True(from3.AtEnd());
  }
}
