/*
 * Exposes a native weighting object, built with an optional double, through GetSumPart,
 * GetMaxPart, Name and CreateFromParameters. Every call forwards swigCPtr to XapianPINVOKE and
 * then rethrows any exception the native side left pending. Dispose deletes the native object only
 * while swigCMemOwn is set.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class LMJMWeight : Weight {
  private HandleRef swigCPtr;

  internal LMJMWeight(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.LMJMWeight_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public LMJMWeight(double lambda) : this(XapianPINVOKE.new_LMJMWeight__SWIG_0(lambda), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The parameterless form calls a separate native constructor and still takes ownership.
  /// </summary>
  public LMJMWeight() : this(XapianPINVOKE.new_LMJMWeight__SWIG_1(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(LMJMWeight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Only an owning wrapper can give up its object. Clearing the flag first makes Dispose skip
  /// delete_LMJMWeight, so the returned handle stays valid.
  /// </summary>
  internal static HandleRef swigRelease(LMJMWeight obj) {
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
          XapianPINVOKE.delete_LMJMWeight(swigCPtr);
        }
        // The handle is zeroed even when the object was not owned, so later calls through this
        // wrapper pass a null pointer rather than a stale one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override double GetSumPart(uint wdf, uint doclen, uint uniqterm, uint wdfdocmax) {
    double ret = XapianPINVOKE.LMJMWeight_GetSumPart(swigCPtr, wdf, doclen, uniqterm, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxPart() {
    // As in GetSumPart, the check follows the native call, so a recorded error is thrown in place
    // of the returned value.
    double ret = XapianPINVOKE.LMJMWeight_GetMaxPart(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string Name() {
    string ret = XapianPINVOKE.LMJMWeight_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Weight CreateFromParameters(string params_) {
    IntPtr cPtr = XapianPINVOKE.LMJMWeight_CreateFromParameters(swigCPtr, params_);
    LMJMWeight ret = (cPtr == IntPtr.Zero) ? null : new LMJMWeight(cPtr, false);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
