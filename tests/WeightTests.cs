/*
 * Checks weighting schemes: Make builds one by name with zero, one or two parameters, and any
 * unknown name gives the two-stage model. The tests compare sum parts and extras across wdf,
 * lengths and parameters, and check that the maxima bound them. They also check that
 * CreateFromParameters rebuilds an equal scheme from text and that out-of-range parameters raise
 * InvalidArgumentError.
 */
using System;
using Xapian;
using Xunit;

public class WeightTests : TempFolders {
  static Weight Make(string scheme, double[] p) {
    switch (scheme) {
      case "dlh": return new DLHWeight();
      case "dph": return new DPHWeight();
      case "dice": return new DiceWeight();
      case "pl2": return p.Length == 0 ? new PL2Weight() : new PL2Weight(p[0]);
      case "pl2+": return p.Length == 0 ? new PL2PlusWeight() : new PL2PlusWeight(p[0], p[1]);
      case "lmjm": return p.Length == 0 ? new LMJMWeight() : new LMJMWeight(p[0]);
      case "lmdirichlet": return p.Length == 0 ? new LMDirichletWeight() : p.Length == 1 ? new LMDirichletWeight(p[0]) : new LMDirichletWeight(p[0], p[1]);
      case "lmabsdiscount": return p.Length == 0 ? new LMAbsDiscountWeight() : new LMAbsDiscountWeight(p[0]);
      default: return p.Length == 0 ? new LM2StageWeight() : p.Length == 1 ? new LM2StageWeight(p[0]) : new LM2StageWeight(p[0], p[1]);
    }
  }

  // Each row: a scheme, how its sum part moves from wdf 1 to wdf 2, and two parameter sets with
  // how the sum part moves from the first to the second.
  [Theory]
  [InlineData("dlh", 1, new double[0], new double[0], 0)]
  [InlineData("dph", 1, new double[0], new double[0], 0)]
  [InlineData("dice", 0, new double[0], new double[0], 0)]
  [InlineData("pl2", 1, new[] { 1.0 }, new[] { 2.0 }, 1)]
  [InlineData("pl2+", 1, new[] { 1.0, 0.5 }, new[] { 1.0, 2.0 }, 1)]
  [InlineData("lmjm", 1, new[] { 0.2 }, new[] { 0.8 }, -1)]
  [InlineData("lmdirichlet", 1, new[] { 100.0, 0.0 }, new[] { 1000.0, 0.0 }, -1)]
  [InlineData("lmabsdiscount", 1, new[] { 0.2 }, new[] { 0.8 }, -1)]
  [InlineData("lm2stage", 1, new[] { 0.5, 100.0 }, new[] { 0.5, 1000.0 }, -1)]
  public void SumPartFollowsTheScheme(string scheme, int byWdf, double[] first, double[] second, int byParameter) {
    using Weight weight = Make(scheme, first), other = Make(scheme, second);
    Assert.Equal(scheme, weight.Name());
    // A wdf of 0 contributes nothing in every scheme.
    Assert.Equal(0, weight.GetSumPart(0, 100, 50, 0));
    double part = weight.GetSumPart(1, 100, 50, 1);
    Assert.True(part > 0);
    // A byWdf of 0 means dice gives the same part for wdf 1 and 2.
    Assert.Equal(byWdf, Math.Sign(weight.GetSumPart(2, 100, 50, 2) - part));
    Assert.Equal(byParameter, Math.Sign(other.GetSumPart(1, 100, 50, 1) - part));
    // GetMaxPart must bound a part taken with every argument at 10.
    Assert.True(weight.GetMaxPart() >= weight.GetSumPart(10, 10, 1, 10));
  }

  [Fact]
  public void ExtrasReachTheSchemeAndStayUnderTheirBounds() {
    using var dice = new DiceWeight();
    // Dice scores higher when the third argument is smaller: 10 against 50.
    Assert.True(dice.GetSumPart(1, 100, 10, 1) > dice.GetSumPart(1, 100, 50, 1));
    // LMJMWeight keeps Weight's own GetSumExtra, which reaches the native scheme.
    using LMJMWeight jm = new LMJMWeight(0.5), jm2 = new LMJMWeight(0.25);
    // The larger parameter, 0.5, gives a larger extra than 0.25.
    Assert.True(jm.GetSumExtra(100, 50, 1) > jm2.GetSumExtra(100, 50, 1));
    // Here the extra equals the maximum extra.
    Assert.Equal(jm.GetMaxExtra(), jm.GetSumExtra(10, 5, 1));
    using var dirichlet = new LMDirichletWeight(1000);
    // Dirichlet's extra falls as the first argument rises from 10 to 100, while the absolute
    // discount's extra rises as the second argument goes from 20 to 80.
    Assert.True(dirichlet.GetSumExtra(10, 5, 1) > dirichlet.GetSumExtra(100, 5, 1));
    using var discount = new LMAbsDiscountWeight();
    Assert.True(discount.GetSumExtra(100, 80, 1) > discount.GetSumExtra(100, 20, 1));
    using var twoStage = new LM2StageWeight();
    // Each maximum must bound the extra at both small and large arguments.
    foreach (Weight w in new Weight[] { dirichlet, discount, twoStage })
      Assert.True(w.GetMaxExtra() >= w.GetSumExtra(1, 1, 1) && w.GetMaxExtra() >= w.GetSumExtra(1000, 1000, 1));
  }

  [Theory]
  [InlineData("dlh", "", new double[0])]
  [InlineData("dph", " ", new double[0])]
  [InlineData("dice", "", new double[0])]
  [InlineData("pl2", "2.5", new[] { 2.5 })]
  [InlineData("pl2+", "2 0.3", new[] { 2.0, 0.3 })]
  [InlineData("lmjm", "", new double[0])]
  [InlineData("lmdirichlet", "500", new[] { 500.0 })]
  [InlineData("lmabsdiscount", "0.4", new[] { 0.4 })]
  [InlineData("lm2stage", "0.2", new[] { 0.2 })]
  public void CreateFromParametersScoresAsTheConstructor(string scheme, string text, double[] p) {
    using Weight made = Make(scheme, new double[0]).CreateFromParameters(text), expected = Make(scheme, p);
    // CreateFromParameters reads space-separated numbers, and blank text gives the defaults. The
    // result matches the constructor taking that many parameters, in both type and scores.
    Assert.Equal(expected.GetType(), made.GetType());
    Assert.Equal(expected.GetSumPart(3, 50, 20, 3), made.GetSumPart(3, 50, 20, 3));
    Assert.Equal(expected.GetSumExtra(50, 20, 3), made.GetSumExtra(50, 20, 3));
  }

  [Fact]
  public void BadParametersAreInvalidArguments() {
    // Each constructor rejects a value out of range, such as a PL2 parameter of 0 or an LMJM one
    // above 1.
    Throws("InvalidArgumentError", () => new PL2Weight(0));
    Throws("InvalidArgumentError", () => new PL2PlusWeight(1, 0));
    Throws("InvalidArgumentError", () => new LMJMWeight(1.5));
    Throws("InvalidArgumentError", () => new LMDirichletWeight(0));
    Throws("InvalidArgumentError", () => new LMDirichletWeight(100, -1));
    Throws("InvalidArgumentError", () => new LMAbsDiscountWeight(0));
    Throws("InvalidArgumentError", () => new LM2StageWeight(-0.1, 100));
    // Parsing rejects the same values, words that are not numbers, and more numbers than a scheme
    // takes: PL2 takes one and DLH none.
    Throws("InvalidArgumentError", () => new PL2Weight().CreateFromParameters("0"));
    Throws("InvalidArgumentError", () => new PL2Weight().CreateFromParameters("one"));
    Throws("InvalidArgumentError", () => new PL2Weight().CreateFromParameters("1 2"));
    Throws("InvalidArgumentError", () => new DLHWeight().CreateFromParameters("1"));
  }
}
