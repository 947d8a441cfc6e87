/*
 * Wraps a native expand decider built from a prefix string and exposes it as an ExpandDecider
 * whose Apply passes each term to native code. Disposal deletes the native object only when this
 * wrapper owns it, and swigRelease hands that ownership to the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace Xapian {

public class ExpandDeciderFilterPrefix : ExpandDecider {
  private HandleRef swigCPtr;

  internal ExpandDeciderFilterPrefix(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.ExpandDeciderFilterPrefix_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// The prefix goes straight to the native constructor, and the new native object is owned by this
  /// wrapper.
  /// </summary>
  public ExpandDeciderFilterPrefix(string prefix_) : this(XapianPINVOKE.new_ExpandDeciderFilterPrefix(prefix_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(ExpandDeciderFilterPrefix obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ExpandDeciderFilterPrefix obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_ExpandDeciderFilterPrefix(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool Apply(string term) {
    bool ret = XapianPINVOKE.ExpandDeciderFilterPrefix_Apply(swigCPtr, term);
    // A native exception recorded during Apply is rethrown here, so the returned value is
    // discarded in that case.
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
