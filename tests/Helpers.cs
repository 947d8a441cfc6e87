/*
 * Gives tests unique temporary database paths, deleted when xUnit disposes the test class, plus
 * document builders. Native errors reach C# as ApplicationException whose message opens with the
 * error type and a colon, which Throws matches. RecordingCompactor captures compaction statuses
 * and duplicate-metadata choices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xapian;
using Xunit;

/// <summary>Temporary database folders, removed after each test, and small shared helpers.</summary>
public abstract class TempFolders : IDisposable {
  readonly List<string> paths = new List<string>();

  protected string NewPath() {
    // The path is only recorded, not created. Dispose skips any path no database created.
    string path = Path.Combine(Path.GetTempPath(), "bindings-test-" + Guid.NewGuid().ToString("N"));
    paths.Add(path);
    return path;
  }

  public void Dispose() {
    foreach (string path in paths)
      if (Directory.Exists(path)) Directory.Delete(path, true);
  }

  protected static Document Doc(params string[] terms) {
    var doc = new Document();
    foreach (string term in terms) doc.AddTerm(term);
    return doc;
  }

  protected static Document ValueDoc(uint slot, string value) {
    var doc = new Document();
    doc.AddValue(slot, value);
    return doc;
  }

  protected static void Throws(string errorType, Action action) {
    var e = Assert.Throws<ApplicationException>(action);
    Assert.StartsWith(errorType + ":", e.Message);
  }
}

/// <summary>Records what a compaction reports and resolves duplicate metadata by the native base.</summary>
public class RecordingCompactor : Compactor {
  public readonly Dictionary<string, string> Statuses = new Dictionary<string, string>();
  public readonly List<string> Duplicates = new List<string>();

  public override void SetStatus(string table, string status) {
    // A later status for the same table overwrites the earlier one.
    Statuses[table] = status;
  }

  public override string ResolveDuplicateMetadata(string key, uint num_tags, SWIGTYPE_p_std__string tags) {
    // Only the key keep-first goes to the base. Any other duplicate key gets "resolved", and each
    // choice is logged as key*count=value.
    string value = key == "keep-first" ? base.ResolveDuplicateMetadata(key, num_tags, tags) : "resolved";
    Duplicates.Add($"{key}*{num_tags}={value}");
    return value;
  }
}
