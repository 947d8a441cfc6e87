/*
 * Exposes a native weighting object as a Weight, forwarding each call through XapianPINVOKE with
 * swigCPtr and turning a pending native error into a thrown exception after the call returns;
 * whether this wrapper owns the native object decides whether Dispose deletes it.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class DPHWeight : Weight {
  private HandleRef swigCPtr;

  internal DPHWeight(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.DPHWeight_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Creates a new native object and marks it owned, so Dispose will delete it. The
  /// pending-exception check runs after the chained constructor, so a native construction error is
  /// thrown here.
  /// </summary>
  public DPHWeight() : this(XapianPINVOKE.new_DPHWeight(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(DPHWeight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DPHWeight obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new System.ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The lock keeps concurrent Dispose calls from both deleting. The owned flag is cleared before
  /// the delete and the handle is set to zero afterwards, so a second Dispose skips straight to
  /// base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_DPHWeight(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override string Name() {
    string ret = XapianPINVOKE.DPHWeight_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetSumPart(uint wdf, uint doclen, uint uniqterms, uint wdfdocmax) {
    double ret = XapianPINVOKE.DPHWeight_GetSumPart(swigCPtr, wdf, doclen, uniqterms, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxPart() {
    double ret = XapianPINVOKE.DPHWeight_GetMaxPart(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Weight CreateFromParameters(string params_) {
    // A zero pointer yields null. Otherwise the wrapper is built with ownership false, so
    // disposing it never deletes the native object it points to.
    IntPtr cPtr = XapianPINVOKE.DPHWeight_CreateFromParameters(swigCPtr, params_);
    DPHWeight ret = (cPtr == IntPtr.Zero) ? null : new DPHWeight(cPtr, false);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
