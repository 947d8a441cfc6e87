/*
 * Tests deciders that accept or reject terms and documents, a key maker that turns document values
 * into sort keys, and range processors that turn begin and end strings into value queries. Range
 * processors are judged by the description of the returned query, where Query(NOT_HANDLED) means
 * the strings were not accepted.
 */
using System;
using System.Runtime.CompilerServices;
using Xapian;
using Xunit;

public class DeciderTests : TempFolders {
  [Fact]
  public void ExpandDecidersFilterByPrefixAndCombine() {
    using var x = new ExpandDeciderFilterPrefix("X");
    using var xa = new ExpandDeciderFilterPrefix("XA");
    using var xab = new ExpandDeciderFilterPrefix("XAB");
    Assert.True(x.Apply("Xfoo"));
    Assert.False(x.Apply("foo"));
    // A conjunction accepts a term only when both parts do, and it can nest another conjunction.
    using var and = new ExpandDeciderAnd(x, xa);
    using var andOfAnds = new ExpandDeciderAnd(and, xab);
    Assert.True(and.Apply("XAfoo"));
    Assert.False(and.Apply("Xfoo"));
    Assert.True(andOfAnds.Apply("XABC"));
    Assert.False(andOfAnds.Apply("XAC"));
    // The deciders that it combines stay alive as long as the combination.
    using var kept = AndOfUnreferenced();
    GC.Collect();
    GC.WaitForPendingFinalizers();
    Assert.True(kept.Apply("XAfoo"));
    Assert.False(kept.Apply("Xfoo"));
  }

  /// <summary>
  /// NoInlining confines the references to the two prefix deciders to this method, so once it
  /// returns only the combination holds them.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  static ExpandDeciderAnd AndOfUnreferenced() {
    return new ExpandDeciderAnd(new ExpandDeciderFilterPrefix("X"), new ExpandDeciderFilterPrefix("XA"));
  }

  [Fact]
  public void ValueSetMatchDeciderAcceptsByMembership() {
    using var inclusive = new ValueSetMatchDecider(2, true);
    using var exclusive = new ValueSetMatchDecider(2, false);
    foreach (var decider in new[] { inclusive, exclusive }) {
      decider.AddValue("red");
      decider.AddValue("blue");
      decider.RemoveValue("blue");
    }
    // The inclusive decider accepts a document whose slot 2 value is in the set. blue was removed,
    // and a value in slot 3 leaves slot 2 empty, so both fail. The exclusive decider inverts
    // membership.
    Assert.True(inclusive.Apply(ValueDoc(2, "red")));
    Assert.False(inclusive.Apply(ValueDoc(2, "blue")));
    Assert.False(inclusive.Apply(ValueDoc(3, "red")));
    Assert.False(exclusive.Apply(ValueDoc(2, "red")));
    Assert.True(exclusive.Apply(ValueDoc(2, "blue")));
  }

  static Document TwoValues(string first, string second) {
    var doc = ValueDoc(0, first);
    // A null second value leaves slot 1 unset, which brings in the default key.
    if (second != null) doc.AddValue(1, second);
    return doc;
  }

  [Fact]
  public void MultiValueKeysOrderBySlotsInTurn() {
    using var keys = new MultiValueKeyMaker();
    keys.AddValue(0);
    keys.AddValue(1, true, "m");
    Assert.Equal("MultiValueKeyMaker", keys.Name());
    // In key order: the first slot ascending (a value before its extensions), then the second
    // descending (an extension before the value it extends), "m" standing in for a missing one.
    string[] ordered = {
      keys.Apply(TwoValues("a", "b")), keys.Apply(TwoValues("ab", "ñ")), keys.Apply(TwoValues("ab", "é")),
      keys.Apply(TwoValues("ab", "zz")), keys.Apply(TwoValues("ab", "z")),
      keys.Apply(TwoValues("ab", null)), keys.Apply(TwoValues("ab", "a")), keys.Apply(TwoValues("b", "a")),
    };
    // Each key must sort strictly below the next by ordinal comparison.
    for (int i = 1; i < ordered.Length; i++)
      Assert.True(string.CompareOrdinal(ordered[i - 1], ordered[i]) < 0, $"key {i}");
    // A missing slot 1 value yields the same key as an explicit m.
    Assert.Equal(keys.Apply(TwoValues("ab", "m")), ordered[5]);
    Assert.DoesNotContain('\0', ordered[0]);
  }
}

public class RangeProcessorTests {
  static string Range(RangeProcessor processor, string begin, string end) {
    using Query query = processor.Apply(begin, end);
    return query.GetDescription();
  }

  [Fact]
  public void NumberRangesParseBoundsAndStrings() {
    using var plain = new NumberRangeProcessor(3);
    // Bounds are parsed as numbers, so 20.50 prints as 20.5 and 1e1 as 10. An empty bound gives an
    // open GE or LE query, and a bound that is not a number is not handled.
    Assert.Equal("Query(VALUE_RANGE 3 10 20.5)", Range(plain, "10", "20.50"));
    Assert.Equal("Query(VALUE_GE 3 10)", Range(plain, "1e1", ""));
    Assert.Equal("Query(VALUE_LE 3 20)", Range(plain, "", "20"));
    Assert.Equal("Query(NOT_HANDLED)", Range(plain, "ten", "20"));

    using var prefix = new NumberRangeProcessor(3, "$");
    // With no flags, the string is a prefix on the first nonempty bound only. It is rejected when
    // missing or repeated on the end.
    Assert.Equal("Query(VALUE_RANGE 3 1 2)", Range(prefix, "$1", "2"));
    Assert.Equal("Query(VALUE_LE 3 2)", Range(prefix, "", "$2"));
    Assert.Equal("Query(NOT_HANDLED)", Range(prefix, "$1", "$2"));
    Assert.Equal("Query(NOT_HANDLED)", Range(prefix, "1", "2"));

    using var suffix = new NumberRangeProcessor(3, "kg", 1);
    // With flag 1 the string is a suffix on the last nonempty bound, and it is rejected on a begin
    // that has a nonempty end.
    Assert.Equal("Query(VALUE_RANGE 3 1 2)", Range(suffix, "1", "2kg"));
    Assert.Equal("Query(VALUE_GE 3 1)", Range(suffix, "1kg", ""));
    Assert.Equal("Query(NOT_HANDLED)", Range(suffix, "1kg", "2"));

    using var both = new NumberRangeProcessor(3, "kg", 1 | 2);
    // Adding 2 accepts the suffix on both bounds, while it stays optional on the begin.
    Assert.Equal("Query(VALUE_RANGE 3 1 2)", Range(both, "1kg", "2kg"));
    Assert.Equal("Query(VALUE_RANGE 3 1 2)", Range(both, "1", "2kg"));
  }

  [Fact]
  public void DateRangesReadEachForm() {
    using var dates = new DateRangeProcessor(4);
    // Dates are accepted compact or separated by dashes, slashes or dots, year first or last, and
    // become YYYYMMDD.
    Assert.Equal("Query(VALUE_RANGE 4 20240131 20240301)", Range(dates, "20240131", "2024-3-1"));
    Assert.Equal("Query(VALUE_RANGE 4 20240229 20241231)", Range(dates, "2024/02/29", "2024.12.31"));
    // Day comes before month unless the second field cannot be a month, as with 25 in 12-25-2024.
    // Two-digit years split at 70: 70 is 1970 and 69 is 2069. Feb 29 of 2023 and a date missing
    // its day are not handled.
    Assert.Equal("Query(VALUE_GE 4 20240201)", Range(dates, "1/2/2024", ""));
    Assert.Equal("Query(VALUE_LE 4 20241225)", Range(dates, "", "12-25-2024"));
    Assert.Equal("Query(VALUE_RANGE 4 19700105 20690105)", Range(dates, "5.1.70", "5.1.69"));
    Assert.Equal("Query(NOT_HANDLED)", Range(dates, "2023-02-29", ""));
    Assert.Equal("Query(NOT_HANDLED)", Range(dates, "2024-01", ""));

    // With 4u the month comes first, again swapped when the month field exceeds 12. The 1990
    // argument moves the split, so 90 is 1990 and 89 is 2089.
    using var monthFirst = new DateRangeProcessor(4, 4u, 1990);
    Assert.Equal("Query(VALUE_RANGE 4 20240102 20241225)", Range(monthFirst, "1/2/2024", "25/12/2024"));
    Assert.Equal("Query(VALUE_RANGE 4 19900102 20890102)", Range(monthFirst, "1/2/90", "1/2/89"));

    // With 2u the prefix is accepted on both bounds and required on the begin. With 2000, 00 is
    // 2000 and 99 is 2099.
    using var prefixed = new DateRangeProcessor(4, "on:", 2u, 2000);
    Assert.Equal("Query(VALUE_RANGE 4 20000101 20991231)", Range(prefixed, "on:1.1.00", "on:31.12.99"));
    Assert.Equal("Query(NOT_HANDLED)", Range(prefixed, "1.1.00", ""));
  }
}
