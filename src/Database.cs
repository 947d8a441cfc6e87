/*
 * Wraps a native database through a HandleRef so callers can compact it or get its description.
 * The wrapper either owns the native object, deleting it on Dispose or finalization, or only
 * borrows it; swigRelease hands ownership on. Each native call here is followed by a check of the
 * per-thread pending exception, so a native error surfaces as a managed throw.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class Database : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Only stores the pointer and the ownership flag and makes no native call, so a zero pointer is
  /// accepted as it is.
  /// </summary>
  internal Database(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Database obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clearing swigCMemOwn before Dispose makes Dispose zero the handle without deleting, so the
  /// returned pointer stays live for its new owner.
  /// </summary>
  internal static HandleRef swigRelease(Database obj) {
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

  ~Database() {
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
          XapianPINVOKE.delete_Database(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Writes the committed contents of every shard to one new database at output, calling the
  /// compactor back as it goes.
  /// </summary>
  public void Compact(string output, uint flags, int block_size, Compactor compactor) {
    XapianPINVOKE.Database_Compact(swigCPtr, output, flags, block_size, Compactor.getCPtr(compactor));
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string GetDescription() {
    string ret = XapianPINVOKE.Database_GetDescription(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
