/*
 * Abstract base for managed term filters over a native expand decider; subclasses answer Apply for
 * each term with a bool. Its constructor is internal, so only types in this assembly can derive
 * from it, and handle and ownership logic match the other wrappers.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public abstract class ExpandDecider : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ExpandDecider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null decider maps to a zero handle, so native code receives a null pointer instead of a
  /// managed exception being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(ExpandDecider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ExpandDecider obj) {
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

  ~ExpandDecider() {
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
          XapianPINVOKE.delete_ExpandDecider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public abstract bool Apply(string term);

}

}
