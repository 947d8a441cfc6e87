/*
 * Wraps a native weighting object so C# code can build one from zero, one or two doubles and call
 * its scoring methods. Each method passes swigCPtr to a XapianPINVOKE entry point and then
 * rethrows any exception the native side left pending. The swigCMemOwn flag decides whether
 * Dispose deletes the native object or swigRelease may hand it off.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class LM2StageWeight : Weight {
  /// <summary>
  /// Handle to the derived native object. The base keeps its own upcast pointer, and Dispose zeroes
  /// this one once the object is freed or let go.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Used for pointers that come back from native code. cMemoryOwn decides whether Dispose will
  /// delete the object, so it should be false when something else frees it.
  /// </summary>
  internal LM2StageWeight(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.LM2StageWeight_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public LM2StageWeight(double lambda, double mu) : this(XapianPINVOKE.new_LM2StageWeight__SWIG_0(lambda, mu), true) {
    // The native constructor records an error rather than returning one, and this check turns that
    // error into a thrown exception before the caller gets the object.
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public LM2StageWeight(double lambda) : this(XapianPINVOKE.new_LM2StageWeight__SWIG_1(lambda), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public LM2StageWeight() : this(XapianPINVOKE.new_LM2StageWeight__SWIG_2(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(LM2StageWeight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to the caller. The flag is cleared before Dispose so the object is not
  /// deleted, and the original handle is returned. A null argument yields a zero handle, and an
  /// object that does not own its memory throws.
  /// </summary>
  internal static HandleRef swigRelease(LM2StageWeight obj) {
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
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_LM2StageWeight(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override double GetSumPart(uint wdf, uint doclen, uint uniqterm, uint wdfdocmax) {
    double ret = XapianPINVOKE.LM2StageWeight_GetSumPart(swigCPtr, wdf, doclen, uniqterm, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxPart() {
    double ret = XapianPINVOKE.LM2StageWeight_GetMaxPart(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetSumExtra(uint doclen, uint uniqterm, uint wdfdocmax) {
    double ret = XapianPINVOKE.LM2StageWeight_GetSumExtra(swigCPtr, doclen, uniqterm, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxExtra() {
    double ret = XapianPINVOKE.LM2StageWeight_GetMaxExtra(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string Name() {
    string ret = XapianPINVOKE.LM2StageWeight_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Weight CreateFromParameters(string params_) {
    IntPtr cPtr = XapianPINVOKE.LM2StageWeight_CreateFromParameters(swigCPtr, params_);
    LM2StageWeight ret = (cPtr == IntPtr.Zero) ? null : new LM2StageWeight(cPtr, false);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
