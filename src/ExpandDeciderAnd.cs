/*
 * Wraps a native expand decider that combines two other deciders and exposes it through the
 * ExpandDecider base. Each call goes through XapianPINVOKE with the native handle, and any
 * exception the native side leaves pending is rethrown afterwards. Whether disposal deletes the
 * native object depends on ownership.
 */
using System;
using System.Runtime.InteropServices;

namespace Xapian {

public class ExpandDeciderAnd : ExpandDecider {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by the upcast call, while this class keeps the
  /// unconverted pointer for its own native calls.
  /// </summary>
  internal ExpandDeciderAnd(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.ExpandDeciderAnd_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  // The native object points at both deciders, so they are kept as long as this wrapper is.
  private ExpandDecider first, second;

  public ExpandDeciderAnd(ExpandDecider first_, ExpandDecider second_) : this(XapianPINVOKE.new_ExpandDeciderAnd(ExpandDecider.getCPtr(first_), ExpandDecider.getCPtr(second_)), true) {
    // The pending exception is checked before the deciders are stored, so a failed construction
    // throws without keeping them.
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    first = first_;
    second = second_;
  }

  internal static HandleRef getCPtr(ExpandDeciderAnd obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ExpandDeciderAnd obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // Ownership is cleared before Dispose so the native object is not deleted, and the caller
      // takes over the returned handle.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_ExpandDeciderAnd(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls skip deletion.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool Apply(string term) {
    bool ret = XapianPINVOKE.ExpandDeciderAnd_Apply(swigCPtr, term);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
