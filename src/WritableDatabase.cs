/*
 * Wraps a native Xapian writable database in a managed class. The constructors create the native
 * object, give the upcast pointer to the base Database and keep the derived pointer here. Every
 * public method passes that pointer to an XapianPINVOKE entry point, then checks the
 * pending-exception slot and rethrows any error the native call recorded. The inherited
 * swigCMemOwn flag decides whether Dispose deletes the native object, and swigRelease hands the
 * pointer to a new owner by clearing that flag.
 */
namespace Xapian {
using System;
using System.Runtime.InteropServices;

public class WritableDatabase : Database {
  /// <summary>
  /// Pointer to the native object as its derived type, separate from the upcast pointer the base
  /// class holds. Dispose replaces it with a zero handle, after which calls pass a null pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, this wrapper deletes the native object on dispose; false leaves
  /// deletion to whoever owns it.
  /// </summary>
  internal WritableDatabase(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.WritableDatabase_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// The native call records a failure instead of throwing across the boundary, so this check right
  /// after it is what turns that failure into a managed exception; without it the constructor would
  /// return normally.
  /// </summary>
  public WritableDatabase() : this(XapianPINVOKE.new_WritableDatabase__SWIG_0(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// path, flags and block_size are forwarded unchanged; their meaning is decided on the native
  /// side.
  /// </summary>
  public WritableDatabase(string path, int flags, int block_size) : this(XapianPINVOKE.new_WritableDatabase__SWIG_1(path, flags, block_size), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public WritableDatabase(string path, int flags) : this(XapianPINVOKE.new_WritableDatabase__SWIG_2(path, flags), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public WritableDatabase(string path) : this(XapianPINVOKE.new_WritableDatabase__SWIG_3(path), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so, for example, AddDatabase(null) hands the native side
  /// a null pointer rather than throwing here.
  /// </summary>
  internal static HandleRef getCPtr(WritableDatabase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership is cleared before Dispose so that Dispose does not delete the native object, and the
  /// handle is read first because Dispose zeroes swigCPtr; reversing either step would hand out a
  /// deleted or zero pointer.
  /// </summary>
  internal static HandleRef swigRelease(WritableDatabase obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The lock stops two disposals from both seeing a nonzero handle and deleting twice. A second
  /// call finds a zero handle and skips deletion, but base.Dispose still runs every time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_WritableDatabase(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// other is converted through getCPtr, so a null argument arrives natively as a zero handle.
  /// </summary>
  public void AddDatabase(WritableDatabase other) {
    XapianPINVOKE.WritableDatabase_AddDatabase(swigCPtr, WritableDatabase.getCPtr(other));
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Commit() {
    XapianPINVOKE.WritableDatabase_Commit(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// flushed is forwarded as given; the parameterless overload leaves the choice to the native
  /// default.
  /// </summary>
  public void BeginTransaction(bool flushed) {
    XapianPINVOKE.WritableDatabase_BeginTransaction__SWIG_0(swigCPtr, flushed);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void BeginTransaction() {
    XapianPINVOKE.WritableDatabase_BeginTransaction__SWIG_1(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CommitTransaction() {
    XapianPINVOKE.WritableDatabase_CommitTransaction(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CancelTransaction() {
    XapianPINVOKE.WritableDatabase_CancelTransaction(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the uint from the native call, the same type taken as did by DeleteDocument and
  /// ReplaceDocument.
  /// </summary>
  public uint AddDocument(Document doc) {
    uint ret = XapianPINVOKE.WritableDatabase_AddDocument(swigCPtr, Document.getCPtr(doc));
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void DeleteDocument(uint did) {
    XapianPINVOKE.WritableDatabase_DeleteDocument__SWIG_0(swigCPtr, did);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overload that selects the document by a term rather than by numeric id.
  /// </summary>
  public void DeleteDocument(string unique_term) {
    XapianPINVOKE.WritableDatabase_DeleteDocument__SWIG_1(swigCPtr, unique_term);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ReplaceDocument(uint did, Document document) {
    XapianPINVOKE.WritableDatabase_ReplaceDocument__SWIG_0(swigCPtr, did, Document.getCPtr(document));
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the id overload, this one returns the native call's uint result.
  /// </summary>
  public uint ReplaceDocument(string unique_term, Document document) {
    uint ret = XapianPINVOKE.WritableDatabase_ReplaceDocument__SWIG_1(swigCPtr, unique_term, Document.getCPtr(document));
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddSpelling(string word, uint freqinc) {
    XapianPINVOKE.WritableDatabase_AddSpelling__SWIG_0(swigCPtr, word, freqinc);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddSpelling(string word) {
    XapianPINVOKE.WritableDatabase_AddSpelling__SWIG_1(swigCPtr, word);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native uint result; the overload without freqdec uses the native default amount.
  /// </summary>
  public uint RemoveSpelling(string word, uint freqdec) {
    uint ret = XapianPINVOKE.WritableDatabase_RemoveSpelling__SWIG_0(swigCPtr, word, freqdec);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint RemoveSpelling(string word) {
    uint ret = XapianPINVOKE.WritableDatabase_RemoveSpelling__SWIG_1(swigCPtr, word);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddSynonym(string term, string synonym) {
    XapianPINVOKE.WritableDatabase_AddSynonym(swigCPtr, term, synonym);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveSynonym(string term, string synonym) {
    XapianPINVOKE.WritableDatabase_RemoveSynonym(swigCPtr, term, synonym);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ClearSynonyms(string term) {
    XapianPINVOKE.WritableDatabase_ClearSynonyms(swigCPtr, term);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMetadata(string key, string metadata) {
    XapianPINVOKE.WritableDatabase_SetMetadata(swigCPtr, key, metadata);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base version so the description comes through this class's derived pointer.
  /// </summary>
  public override string GetDescription() {
    string ret = XapianPINVOKE.WritableDatabase_GetDescription(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
