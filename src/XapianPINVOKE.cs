/*
 * Declares the native entry points that the wrapper classes call and routes native errors back to
 * managed code. Each class has a delete entry, usually a new entry per constructor form, an upcast
 * entry for derived types and one entry per wrapped method, each taking the object as a HandleRef.
 * Native errors come back through a callback registered once in the static constructor, which
 * stores an exception for the calling thread; a wrapper checks it after its call and throws.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native entry points that the wrapper classes call. Strings cross as UTF-8, bool as a 4-byte
/// int. A native error is handed to the callback registered below and waits, per thread, in
/// SWIGPendingException until the wrapper that made the call throws it.
/// </summary>
class XapianPINVOKE {
  /// <summary>
  /// Every DllImport in this class names Lib, so this one constant selects the native library for
  /// all entry points.
  /// </summary>
  const string Lib = "engine_standin";

  /// <summary>
  /// Holds at most one exception per thread between the native error callback and the wrapper that
  /// made the call.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, so an error raised during one thread's call is
    /// never thrown on another thread.
    /// </summary>
    [ThreadStatic] private static Exception pending;

    /// <summary>
    /// True while the current thread has an exception waiting; wrappers test it after their native
    /// call before using the result.
    /// </summary>
    public static bool Pending {
      get { return pending != null; }
    }

    /// <summary>
    /// Replaces any exception still waiting on this thread, so if two errors arrive before a check,
    /// only the second is thrown.
    /// </summary>
    public static void Set(Exception e) {
      pending = e;
    }

    /// <summary>
    /// Clears the slot while returning its content, so the same error cannot be thrown again by a
    /// later call on this thread.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = pending;
      pending = null;
      return e;
    }
  }

  /// <summary>
  /// Native code calls this with an error type name and a message, both marshalled into managed
  /// strings.
  /// </summary>
  public delegate void ErrorDelegate(string type, string message);

  // Kept in a field so that it stays reachable while native code holds it.
  static readonly ErrorDelegate errorDelegate = (type, message) => SWIGPendingException.Set(new ApplicationException(type + ": " + message));

  /// <summary>
  /// The runtime runs this once, before the first access to any static member, so the callback is
  /// in place before any entry point below is first called; if registration throws, each later use
  /// of the class fails with a TypeInitializationException.
  /// </summary>
  static XapianPINVOKE() {
    RegisterErrorCallback(errorDelegate);
  }

  /// <summary>
  /// Private, so within this class only the static constructor calls it; errorDelegate joins type
  /// and message, so type A with message b gives the text A: b.
  /// </summary>
  [DllImport(Lib)] static extern void RegisterErrorCallback(ErrorDelegate callback);

  /// <summary>
  /// Returns a raw pointer; Document's public constructor wraps it with ownership set, so
  /// Document.Dispose later frees it through delete_Document.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_Document();
  /// <summary>
  /// HandleRef passes the native pointer and keeps the wrapper alive until the call returns, so its
  /// finalizer cannot delete the object during the call.
  /// </summary>
  [DllImport(Lib)] public static extern void delete_Document(HandleRef self);
  [DllImport(Lib)] public static extern void Document_AddTerm(HandleRef self, string term);
  [DllImport(Lib)] public static extern void Document_AddValue(HandleRef self, uint slot, string value);

  /// <summary>
  /// Query has only a delete and a description entry; no constructor entry for it appears in this
  /// table.
  /// </summary>
  [DllImport(Lib)] public static extern void delete_Query(HandleRef self);
  [DllImport(Lib)] public static extern string Query_GetDescription(HandleRef self);

  /// <summary>
  /// Database likewise has no constructor entry here; WritableDatabase objects are created below
  /// and their pointers converted with WritableDatabase_SWIGUpcast.
  /// </summary>
  [DllImport(Lib)] public static extern void delete_Database(HandleRef self);
  [DllImport(Lib)] public static extern string Database_GetDescription(HandleRef self);
  /// <summary>
  /// flags is unsigned and block_size signed, matching the parameters of the managed Compact.
  /// </summary>
  [DllImport(Lib)] public static extern void Database_Compact(HandleRef self, string output, uint flags, int block_size, HandleRef compactor);

  /// <summary>
  /// The four constructor forms drop trailing arguments: _0 takes none, _1 path, flags and
  /// block_size, _2 path and flags, _3 path only; each returns a raw pointer for a wrapper to
  /// adopt.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_WritableDatabase__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_WritableDatabase__SWIG_1(string path, int flags, int block_size);
  [DllImport(Lib)] public static extern IntPtr new_WritableDatabase__SWIG_2(string path, int flags);
  [DllImport(Lib)] public static extern IntPtr new_WritableDatabase__SWIG_3(string path);
  [DllImport(Lib)] public static extern void delete_WritableDatabase(HandleRef self);
  /// <summary>
  /// Upcast entries take a derived-type pointer and return the matching base-type pointer, which a
  /// derived wrapper hands to its base constructor, as ValueWeightPostingSource does.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr WritableDatabase_SWIGUpcast(IntPtr self);
  /// <summary>
  /// other is passed as a handle, so that database's wrapper is kept alive only for the duration of
  /// this call.
  /// </summary>
  [DllImport(Lib)] public static extern void WritableDatabase_AddDatabase(HandleRef self, HandleRef other);
  [DllImport(Lib)] public static extern void WritableDatabase_Commit(HandleRef self);
  /// <summary>
  /// Two BeginTransaction forms: _0 passes flushed explicitly, _1 omits it; CommitTransaction and
  /// CancelTransaction take only the handle.
  /// </summary>
  [DllImport(Lib)] public static extern void WritableDatabase_BeginTransaction__SWIG_0(HandleRef self, bool flushed);
  [DllImport(Lib)] public static extern void WritableDatabase_BeginTransaction__SWIG_1(HandleRef self);
  [DllImport(Lib)] public static extern void WritableDatabase_CommitTransaction(HandleRef self);
  [DllImport(Lib)] public static extern void WritableDatabase_CancelTransaction(HandleRef self);
  /// <summary>
  /// Returns an unsigned 32-bit value, the same type as the did parameter of the delete and replace
  /// entries.
  /// </summary>
  [DllImport(Lib)] public static extern uint WritableDatabase_AddDocument(HandleRef self, HandleRef doc);
  /// <summary>
  /// Documents can be deleted by id in _0 or by a unique term in _1.
  /// </summary>
  [DllImport(Lib)] public static extern void WritableDatabase_DeleteDocument__SWIG_0(HandleRef self, uint did);
  [DllImport(Lib)] public static extern void WritableDatabase_DeleteDocument__SWIG_1(HandleRef self, string unique_term);
  /// <summary>
  /// ReplaceDocument by id in _0 returns nothing, while the unique-term form _1 returns an unsigned
  /// 32-bit value.
  /// </summary>
  [DllImport(Lib)] public static extern void WritableDatabase_ReplaceDocument__SWIG_0(HandleRef self, uint did, HandleRef document);
  [DllImport(Lib)] public static extern uint WritableDatabase_ReplaceDocument__SWIG_1(HandleRef self, string unique_term, HandleRef document);
  /// <summary>
  /// Spelling entries come with and without an explicit count: freqinc for AddSpelling _0 and
  /// freqdec for RemoveSpelling _0; both RemoveSpelling forms return a uint.
  /// </summary>
  [DllImport(Lib)] public static extern void WritableDatabase_AddSpelling__SWIG_0(HandleRef self, string word, uint freqinc);
  [DllImport(Lib)] public static extern void WritableDatabase_AddSpelling__SWIG_1(HandleRef self, string word);
  [DllImport(Lib)] public static extern uint WritableDatabase_RemoveSpelling__SWIG_0(HandleRef self, string word, uint freqdec);
  [DllImport(Lib)] public static extern uint WritableDatabase_RemoveSpelling__SWIG_1(HandleRef self, string word);
  /// <summary>
  /// Synonyms are added and removed as term and synonym pairs, while ClearSynonyms takes the term
  /// alone.
  /// </summary>
  [DllImport(Lib)] public static extern void WritableDatabase_AddSynonym(HandleRef self, string term, string synonym);
  [DllImport(Lib)] public static extern void WritableDatabase_RemoveSynonym(HandleRef self, string term, string synonym);
  [DllImport(Lib)] public static extern void WritableDatabase_ClearSynonyms(HandleRef self, string term);
  [DllImport(Lib)] public static extern void WritableDatabase_SetMetadata(HandleRef self, string key, string metadata);
  [DllImport(Lib)] public static extern string WritableDatabase_GetDescription(HandleRef self);

  /// <summary>
  /// Compactor has a constructor, a delete and director_connect, plus two methods each with a
  /// SwigExplicitCompactor twin of identical signature.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_Compactor();
  [DllImport(Lib)] public static extern void delete_Compactor(HandleRef self);
  /// <summary>
  /// Delegates passed to native code become function pointers; like errorDelegate, they must stay
  /// reachable for as long as native code may call them.
  /// </summary>
  [DllImport(Lib)] public static extern void Compactor_director_connect(HandleRef self, Compactor.SwigDelegateCompactor_0 delegate0, Compactor.SwigDelegateCompactor_1 delegate1);
  [DllImport(Lib)] public static extern void Compactor_SetStatus(HandleRef self, string table, string status);
  [DllImport(Lib)] public static extern void Compactor_SetStatusSwigExplicitCompactor(HandleRef self, string table, string status);
  /// <summary>
  /// The tags arrive as one handle with their count in num_tags beside it, and the result comes
  /// back as a managed string.
  /// </summary>
  [DllImport(Lib)] public static extern string Compactor_ResolveDuplicateMetadata(HandleRef self, string key, uint num_tags, HandleRef tags);
  [DllImport(Lib)] public static extern string Compactor_ResolveDuplicateMetadataSwigExplicitCompactor(HandleRef self, string key, uint num_tags, HandleRef tags);

  /// <summary>
  /// Only GetWeight, Name and Init of PostingSource have entries here; its abstract members have
  /// none, and the ValuePostingSource block below has entries under the same names.
  /// </summary>
  [DllImport(Lib)] public static extern void delete_PostingSource(HandleRef self);
  [DllImport(Lib)] public static extern double PostingSource_GetWeight(HandleRef self);
  [DllImport(Lib)] public static extern string PostingSource_Name(HandleRef self);
  /// <summary>
  /// Init passes only the database handle, while the Reset entries below take a shard index as
  /// well.
  /// </summary>
  [DllImport(Lib)] public static extern void PostingSource_Init(HandleRef self, HandleRef db);

  /// <summary>
  /// Creates a value posting source for one slot and returns its raw pointer.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_ValuePostingSource(uint slot);
  [DllImport(Lib)] public static extern void delete_ValuePostingSource(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr ValuePostingSource_SWIGUpcast(IntPtr self);
  /// <summary>
  /// Takes thirteen delegates, delegate0 through delegate12, whose types are declared in
  /// ValuePostingSource; the reachability rule noted for Compactor_director_connect applies to
  /// each.
  /// </summary>
  [DllImport(Lib)] public static extern void ValuePostingSource_director_connect(HandleRef self, ValuePostingSource.SwigDelegateValuePostingSource_0 delegate0, ValuePostingSource.SwigDelegateValuePostingSource_1 delegate1, ValuePostingSource.SwigDelegateValuePostingSource_2 delegate2, ValuePostingSource.SwigDelegateValuePostingSource_3 delegate3, ValuePostingSource.SwigDelegateValuePostingSource_4 delegate4, ValuePostingSource.SwigDelegateValuePostingSource_5 delegate5, ValuePostingSource.SwigDelegateValuePostingSource_6 delegate6, ValuePostingSource.SwigDelegateValuePostingSource_7 delegate7, ValuePostingSource.SwigDelegateValuePostingSource_8 delegate8, ValuePostingSource.SwigDelegateValuePostingSource_9 delegate9, ValuePostingSource.SwigDelegateValuePostingSource_10 delegate10, ValuePostingSource.SwigDelegateValuePostingSource_11 delegate11, ValuePostingSource.SwigDelegateValuePostingSource_12 delegate12);
  /// <summary>
  /// Ten methods follow in pairs, a plain entry and a SwigExplicitValuePostingSource entry with the
  /// same signature: the three term frequency getters, GetDocId, Next, SkipTo, Check, AtEnd, Reset
  /// and GetDescription.
  /// </summary>
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetTermfreqMin(HandleRef self);
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetTermfreqMinSwigExplicitValuePostingSource(HandleRef self);
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetTermfreqEst(HandleRef self);
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetTermfreqEstSwigExplicitValuePostingSource(HandleRef self);
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetTermfreqMax(HandleRef self);
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetTermfreqMaxSwigExplicitValuePostingSource(HandleRef self);
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetDocId(HandleRef self);
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetDocIdSwigExplicitValuePostingSource(HandleRef self);
  [DllImport(Lib)] public static extern void ValuePostingSource_Next(HandleRef self, double min_wt);
  [DllImport(Lib)] public static extern void ValuePostingSource_NextSwigExplicitValuePostingSource(HandleRef self, double min_wt);
  [DllImport(Lib)] public static extern void ValuePostingSource_SkipTo(HandleRef self, uint min_docid, double min_wt);
  [DllImport(Lib)] public static extern void ValuePostingSource_SkipToSwigExplicitValuePostingSource(HandleRef self, uint min_docid, double min_wt);
  [DllImport(Lib)] public static extern bool ValuePostingSource_Check(HandleRef self, uint min_docid, double min_wt);
  [DllImport(Lib)] public static extern bool ValuePostingSource_CheckSwigExplicitValuePostingSource(HandleRef self, uint min_docid, double min_wt);
  [DllImport(Lib)] public static extern bool ValuePostingSource_AtEnd(HandleRef self);
  [DllImport(Lib)] public static extern bool ValuePostingSource_AtEndSwigExplicitValuePostingSource(HandleRef self);
  [DllImport(Lib)] public static extern void ValuePostingSource_Reset(HandleRef self, HandleRef db_, uint shard_index);
  [DllImport(Lib)] public static extern void ValuePostingSource_ResetSwigExplicitValuePostingSource(HandleRef self, HandleRef db_, uint shard_index);
  [DllImport(Lib)] public static extern string ValuePostingSource_GetDescription(HandleRef self);
  [DllImport(Lib)] public static extern string ValuePostingSource_GetDescriptionSwigExplicitValuePostingSource(HandleRef self);
  /// <summary>
  /// Returns a raw pointer whose signature states no ownership, so a wrapper built from it has to
  /// be given its ownership flag explicitly.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ValuePostingSource_GetDatabase(HandleRef self);
  [DllImport(Lib)] public static extern uint ValuePostingSource_GetSlot(HandleRef self);
  [DllImport(Lib)] public static extern string ValuePostingSource_GetValue(HandleRef self);
  [DllImport(Lib)] public static extern void ValuePostingSource_Done(HandleRef self);
  [DllImport(Lib)] public static extern bool ValuePostingSource_GetStarted(HandleRef self);
  /// <summary>
  /// The three setters mirror the term frequency getters above, each taking one unsigned 32-bit
  /// count.
  /// </summary>
  [DllImport(Lib)] public static extern void ValuePostingSource_SetTermfreqMin(HandleRef self, uint termfreq_min_);
  [DllImport(Lib)] public static extern void ValuePostingSource_SetTermfreqEst(HandleRef self, uint termfreq_est_);
  [DllImport(Lib)] public static extern void ValuePostingSource_SetTermfreqMax(HandleRef self, uint termfreq_max_);

  /// <summary>
  /// Only delete and upcast entries exist; the wrapper's internal constructor adopts an existing
  /// pointer and passes the upcast one to its base.
  /// </summary>
  [DllImport(Lib)] public static extern void delete_ValueWeightPostingSource(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr ValueWeightPostingSource_SWIGUpcast(IntPtr self);

  /// <summary>
  /// Three constructor forms drop trailing arguments: _0 takes slot_, range_start_ and range_end_,
  /// _1 slot_ and range_start_, _2 slot_ alone.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_DecreasingValueWeightPostingSource__SWIG_0(uint slot_, uint range_start_, uint range_end_);
  [DllImport(Lib)] public static extern IntPtr new_DecreasingValueWeightPostingSource__SWIG_1(uint slot_, uint range_start_);
  [DllImport(Lib)] public static extern IntPtr new_DecreasingValueWeightPostingSource__SWIG_2(uint slot_);
  [DllImport(Lib)] public static extern void delete_DecreasingValueWeightPostingSource(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr DecreasingValueWeightPostingSource_SWIGUpcast(IntPtr self);
  /// <summary>
  /// These seven overrides have no SwigExplicit twins, unlike the paired ValuePostingSource
  /// entries.
  /// </summary>
  [DllImport(Lib)] public static extern double DecreasingValueWeightPostingSource_GetWeight(HandleRef self);
  [DllImport(Lib)] public static extern string DecreasingValueWeightPostingSource_Name(HandleRef self);
  [DllImport(Lib)] public static extern void DecreasingValueWeightPostingSource_Reset(HandleRef self, HandleRef db_, uint shard_index);
  [DllImport(Lib)] public static extern void DecreasingValueWeightPostingSource_Next(HandleRef self, double min_wt);
  [DllImport(Lib)] public static extern void DecreasingValueWeightPostingSource_SkipTo(HandleRef self, uint min_docid, double min_wt);
  [DllImport(Lib)] public static extern bool DecreasingValueWeightPostingSource_Check(HandleRef self, uint min_docid, double min_wt);
  [DllImport(Lib)] public static extern string DecreasingValueWeightPostingSource_GetDescription(HandleRef self);

  /// <summary>
  /// The ExpandDecider base has only a delete entry; each concrete decider below brings its own
  /// constructor, delete, upcast and Apply.
  /// </summary>
  [DllImport(Lib)] public static extern void delete_ExpandDecider(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr new_ExpandDeciderFilterPrefix(string prefix_);
  [DllImport(Lib)] public static extern void delete_ExpandDeciderFilterPrefix(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr ExpandDeciderFilterPrefix_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern bool ExpandDeciderFilterPrefix_Apply(HandleRef self, string term);
  /// <summary>
  /// HandleRef keeps the first_ and second_ wrappers alive only until this call returns.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_ExpandDeciderAnd(HandleRef first_, HandleRef second_);
  [DllImport(Lib)] public static extern void delete_ExpandDeciderAnd(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr ExpandDeciderAnd_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern bool ExpandDeciderAnd_Apply(HandleRef self, string term);

  [DllImport(Lib)] public static extern void delete_MatchDecider(HandleRef self);
  /// <summary>
  /// Creates a decider on one slot; AddValue and RemoveValue then change its values, and Apply
  /// takes a document handle and returns a bool.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_ValueSetMatchDecider(uint slot, bool inclusive_);
  [DllImport(Lib)] public static extern void delete_ValueSetMatchDecider(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr ValueSetMatchDecider_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern void ValueSetMatchDecider_AddValue(HandleRef self, string value);
  [DllImport(Lib)] public static extern void ValueSetMatchDecider_RemoveValue(HandleRef self, string value);
  [DllImport(Lib)] public static extern bool ValueSetMatchDecider_Apply(HandleRef self, HandleRef doc);

  [DllImport(Lib)] public static extern void delete_KeyMaker(HandleRef self);
  /// <summary>
  /// Has a no-argument constructor; slots are added afterwards through the AddValue forms, and
  /// Apply builds a string from a document handle.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_MultiValueKeyMaker();
  [DllImport(Lib)] public static extern void delete_MultiValueKeyMaker(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr MultiValueKeyMaker_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string MultiValueKeyMaker_Apply(HandleRef self, HandleRef doc);
  /// <summary>
  /// AddValue forms drop trailing arguments: _0 takes slot, reverse and defvalue, _1 slot and
  /// reverse, _2 slot alone.
  /// </summary>
  [DllImport(Lib)] public static extern void MultiValueKeyMaker_AddValue__SWIG_0(HandleRef self, uint slot, bool reverse, string defvalue);
  [DllImport(Lib)] public static extern void MultiValueKeyMaker_AddValue__SWIG_1(HandleRef self, uint slot, bool reverse);
  [DllImport(Lib)] public static extern void MultiValueKeyMaker_AddValue__SWIG_2(HandleRef self, uint slot);
  [DllImport(Lib)] public static extern string MultiValueKeyMaker_Name(HandleRef self);

  [DllImport(Lib)] public static extern void delete_RangeProcessor(HandleRef self);
  /// <summary>
  /// NumberRangeProcessor forms: _0 takes slot_, str_ and flags_, _1 slot_ and str_, _2 slot_
  /// alone.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_NumberRangeProcessor__SWIG_0(uint slot_, string str_, uint flags_);
  [DllImport(Lib)] public static extern IntPtr new_NumberRangeProcessor__SWIG_1(uint slot_, string str_);
  [DllImport(Lib)] public static extern IntPtr new_NumberRangeProcessor__SWIG_2(uint slot_);
  [DllImport(Lib)] public static extern void delete_NumberRangeProcessor(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr NumberRangeProcessor_SWIGUpcast(IntPtr self);
  /// <summary>
  /// Returns a raw IntPtr, not a Query, so a managed caller must wrap the pointer itself and choose
  /// its ownership.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr NumberRangeProcessor_Apply(HandleRef self, string begin, string end);
  /// <summary>
  /// Six DateRangeProcessor forms: _0 to _2 take slot_ with flags_ and epoch_year_ dropped from the
  /// end, _3 to _5 add str_ after slot_ and drop arguments the same way; epoch_year_ is their only
  /// signed parameter.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_DateRangeProcessor__SWIG_0(uint slot_, uint flags_, int epoch_year_);
  [DllImport(Lib)] public static extern IntPtr new_DateRangeProcessor__SWIG_1(uint slot_, uint flags_);
  [DllImport(Lib)] public static extern IntPtr new_DateRangeProcessor__SWIG_2(uint slot_);
  [DllImport(Lib)] public static extern IntPtr new_DateRangeProcessor__SWIG_3(uint slot_, string str_, uint flags_, int epoch_year_);
  [DllImport(Lib)] public static extern IntPtr new_DateRangeProcessor__SWIG_4(uint slot_, string str_, uint flags_);
  [DllImport(Lib)] public static extern IntPtr new_DateRangeProcessor__SWIG_5(uint slot_, string str_);
  [DllImport(Lib)] public static extern void delete_DateRangeProcessor(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr DateRangeProcessor_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern IntPtr DateRangeProcessor_Apply(HandleRef self, string begin, string end);

  /// <summary>
  /// Weight's virtual GetSumExtra and GetMaxExtra call these two; Weight has no other method
  /// entries besides its delete.
  /// </summary>
  [DllImport(Lib)] public static extern void delete_Weight(HandleRef self);
  [DllImport(Lib)] public static extern double Weight_GetSumExtra(HandleRef self, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double Weight_GetMaxExtra(HandleRef self);

  /// <summary>
  /// Nine weighting schemes follow, each with delete, upcast, Name, GetSumPart, GetMaxPart and
  /// CreateFromParameters entries, plus constructor entries numbered where there are several forms.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_DLHWeight();
  [DllImport(Lib)] public static extern void delete_DLHWeight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr DLHWeight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string DLHWeight_Name(HandleRef self);
  /// <summary>
  /// Takes wdf, doclen, uniqterms and wdfdocmax in the same order as Weight.GetSumPart.
  /// </summary>
  [DllImport(Lib)] public static extern double DLHWeight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double DLHWeight_GetMaxPart(HandleRef self);
  /// <summary>
  /// Returns a raw pointer, so the caller picks its ownership when wrapping it as a Weight.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr DLHWeight_CreateFromParameters(HandleRef self, string params_);

  [DllImport(Lib)] public static extern IntPtr new_DPHWeight();
  [DllImport(Lib)] public static extern void delete_DPHWeight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr DPHWeight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string DPHWeight_Name(HandleRef self);
  [DllImport(Lib)] public static extern double DPHWeight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double DPHWeight_GetMaxPart(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr DPHWeight_CreateFromParameters(HandleRef self, string params_);

  /// <summary>
  /// PL2 takes c in form _0 and no argument in _1.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_PL2Weight__SWIG_0(double c);
  [DllImport(Lib)] public static extern IntPtr new_PL2Weight__SWIG_1();
  [DllImport(Lib)] public static extern void delete_PL2Weight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr PL2Weight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string PL2Weight_Name(HandleRef self);
  [DllImport(Lib)] public static extern double PL2Weight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double PL2Weight_GetMaxPart(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr PL2Weight_CreateFromParameters(HandleRef self, string params_);

  /// <summary>
  /// PL2Plus takes c and delta in _0 and nothing in _1.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_PL2PlusWeight__SWIG_0(double c, double delta);
  [DllImport(Lib)] public static extern IntPtr new_PL2PlusWeight__SWIG_1();
  [DllImport(Lib)] public static extern void delete_PL2PlusWeight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr PL2PlusWeight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string PL2PlusWeight_Name(HandleRef self);
  [DllImport(Lib)] public static extern double PL2PlusWeight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double PL2PlusWeight_GetMaxPart(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr PL2PlusWeight_CreateFromParameters(HandleRef self, string params_);

  [DllImport(Lib)] public static extern IntPtr new_DiceWeight();
  [DllImport(Lib)] public static extern void delete_DiceWeight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr DiceWeight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string DiceWeight_Name(HandleRef self);
  [DllImport(Lib)] public static extern double DiceWeight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double DiceWeight_GetMaxPart(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr DiceWeight_CreateFromParameters(HandleRef self, string params_);

  /// <summary>
  /// LMJM takes lambda in _0 and nothing in _1.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_LMJMWeight__SWIG_0(double lambda);
  [DllImport(Lib)] public static extern IntPtr new_LMJMWeight__SWIG_1();
  [DllImport(Lib)] public static extern void delete_LMJMWeight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr LMJMWeight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string LMJMWeight_Name(HandleRef self);
  [DllImport(Lib)] public static extern double LMJMWeight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double LMJMWeight_GetMaxPart(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr LMJMWeight_CreateFromParameters(HandleRef self, string params_);

  /// <summary>
  /// LMDirichlet forms: _0 takes mu and delta, _1 mu, _2 nothing.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_LMDirichletWeight__SWIG_0(double mu, double delta);
  [DllImport(Lib)] public static extern IntPtr new_LMDirichletWeight__SWIG_1(double mu);
  [DllImport(Lib)] public static extern IntPtr new_LMDirichletWeight__SWIG_2();
  [DllImport(Lib)] public static extern void delete_LMDirichletWeight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr LMDirichletWeight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string LMDirichletWeight_Name(HandleRef self);
  [DllImport(Lib)] public static extern double LMDirichletWeight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double LMDirichletWeight_GetMaxPart(HandleRef self);
  /// <summary>
  /// Only the three schemes LMDirichlet, LMAbsDiscount and LM2Stage have their own GetSumExtra and
  /// GetMaxExtra entries; the other six have none here.
  /// </summary>
  [DllImport(Lib)] public static extern double LMDirichletWeight_GetSumExtra(HandleRef self, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double LMDirichletWeight_GetMaxExtra(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr LMDirichletWeight_CreateFromParameters(HandleRef self, string params_);

  /// <summary>
  /// LMAbsDiscount takes delta in _0 and nothing in _1.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_LMAbsDiscountWeight__SWIG_0(double delta);
  [DllImport(Lib)] public static extern IntPtr new_LMAbsDiscountWeight__SWIG_1();
  [DllImport(Lib)] public static extern void delete_LMAbsDiscountWeight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr LMAbsDiscountWeight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string LMAbsDiscountWeight_Name(HandleRef self);
  [DllImport(Lib)] public static extern double LMAbsDiscountWeight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double LMAbsDiscountWeight_GetMaxPart(HandleRef self);
  [DllImport(Lib)] public static extern double LMAbsDiscountWeight_GetSumExtra(HandleRef self, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double LMAbsDiscountWeight_GetMaxExtra(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr LMAbsDiscountWeight_CreateFromParameters(HandleRef self, string params_);

  /// <summary>
  /// LM2Stage forms: _0 takes lambda and mu, _1 lambda, _2 nothing.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_LM2StageWeight__SWIG_0(double lambda, double mu);
  [DllImport(Lib)] public static extern IntPtr new_LM2StageWeight__SWIG_1(double lambda);
  [DllImport(Lib)] public static extern IntPtr new_LM2StageWeight__SWIG_2();
  [DllImport(Lib)] public static extern void delete_LM2StageWeight(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr LM2StageWeight_SWIGUpcast(IntPtr self);
  [DllImport(Lib)] public static extern string LM2StageWeight_Name(HandleRef self);
  [DllImport(Lib)] public static extern double LM2StageWeight_GetSumPart(HandleRef self, uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double LM2StageWeight_GetMaxPart(HandleRef self);
  [DllImport(Lib)] public static extern double LM2StageWeight_GetSumExtra(HandleRef self, uint doclen, uint uniqterms, uint wdfdocmax);
  [DllImport(Lib)] public static extern double LM2StageWeight_GetMaxExtra(HandleRef self);
  [DllImport(Lib)] public static extern IntPtr LM2StageWeight_CreateFromParameters(HandleRef self, string params_);
}

}
