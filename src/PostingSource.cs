/*
 * Abstract base for a managed posting source over a native one. Subclasses supply the three term
 * frequency values, the current document id, the stepping methods Next, SkipTo and Check, AtEnd,
 * Reset and GetDescription, while GetWeight, Name and Init default to native calls on the wrapped
 * pointer. The constructor is internal, so subclasses live in this assembly.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public abstract class PostingSource : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PostingSource(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PostingSource obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(PostingSource obj) {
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

  ~PostingSource() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_PostingSource(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public abstract uint GetTermfreqMin();

  public abstract uint GetTermfreqEst();

  public abstract uint GetTermfreqMax();

  /// <summary>
  /// After Dispose the handle is zero, so this default then passes a null pointer to native code.
  /// </summary>
  public virtual double GetWeight() {
    double ret = XapianPINVOKE.PostingSource_GetWeight(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public abstract uint GetDocId();

  public abstract void Next(double min_wt);

  public abstract void SkipTo(uint min_docid, double min_wt);

  public abstract bool Check(uint min_docid, double min_wt);

  public abstract bool AtEnd();

  /// <summary>
  /// The pending check runs before the return, so a native failure throws instead of handing back
  /// the returned string.
  /// </summary>
  public virtual string Name() {
    string ret = XapianPINVOKE.PostingSource_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public abstract void Reset(Database db_, uint shard_index);

  /// <summary>
  /// Reset with shard 0.
  /// </summary>
  public virtual void Init(Database db) {
    // Database.getCPtr turns a null db into a zero handle, so a null database reaches native code
    // as a null pointer.
    XapianPINVOKE.PostingSource_Init(swigCPtr, Database.getCPtr(db));
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public abstract string GetDescription();

}

}
