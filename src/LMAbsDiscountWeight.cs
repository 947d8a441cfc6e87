/*
 * Exposes a native weighting object, built from an optional double, through overrides of the
 * Weight scoring methods. Each override forwards swigCPtr to the matching XapianPINVOKE function
 * and then checks for a pending native exception before it returns. Ownership follows the
 * swigCMemOwn flag, which Dispose and swigRelease both respect.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class LMAbsDiscountWeight : Weight {
  private HandleRef swigCPtr;

  internal LMAbsDiscountWeight(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.LMAbsDiscountWeight_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public LMAbsDiscountWeight(double delta) : this(XapianPINVOKE.new_LMAbsDiscountWeight__SWIG_0(delta), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public LMAbsDiscountWeight() : this(XapianPINVOKE.new_LMAbsDiscountWeight__SWIG_1(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass null without dereferencing it.
  /// </summary>
  internal static HandleRef getCPtr(LMAbsDiscountWeight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(LMAbsDiscountWeight obj) {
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
  /// The lock serialises concurrent disposes. The flag is cleared before
  /// delete_LMAbsDiscountWeight, so a second call finds swigCMemOwn false or the handle zero and
  /// does no native work, while base.Dispose still runs on every call.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_LMAbsDiscountWeight(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override double GetSumPart(uint wdf, uint doclen, uint uniqterm, uint wdfdocmax) {
    // The native method computes the value. The pending-exception check comes after the call, so
    // an error surfaces as an exception rather than as the returned number.
    double ret = XapianPINVOKE.LMAbsDiscountWeight_GetSumPart(swigCPtr, wdf, doclen, uniqterm, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxPart() {
    double ret = XapianPINVOKE.LMAbsDiscountWeight_GetMaxPart(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetSumExtra(uint doclen, uint uniqterm, uint wdfdocmax) {
    double ret = XapianPINVOKE.LMAbsDiscountWeight_GetSumExtra(swigCPtr, doclen, uniqterm, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxExtra() {
    double ret = XapianPINVOKE.LMAbsDiscountWeight_GetMaxExtra(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string Name() {
    string ret = XapianPINVOKE.LMAbsDiscountWeight_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Weight CreateFromParameters(string params_) {
    IntPtr cPtr = XapianPINVOKE.LMAbsDiscountWeight_CreateFromParameters(swigCPtr, params_);
    // A zero pointer becomes null. Any other result is wrapped with ownership false, so disposing
    // the returned wrapper never deletes the native object.
    LMAbsDiscountWeight ret = (cPtr == IntPtr.Zero) ? null : new LMAbsDiscountWeight(cPtr, false);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
