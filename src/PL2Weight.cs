/*
 * Wraps a native weighting object behind the managed Weight type: each public call passes the
 * stored native pointer and its arguments through XapianPINVOKE, then rethrows any pending native
 * exception before returning. The native object is deleted on Dispose only while this wrapper owns
 * it, and swigRelease can hand that ownership off.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class PL2Weight : Weight {
  /// <summary>
  /// Native pointer for this object; reset to a zero handle after Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the upcast pointer, while this class keeps the raw one for its own
  /// calls.
  /// </summary>
  internal PL2Weight(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.PL2Weight_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public PL2Weight(double c) : this(XapianPINVOKE.new_PL2Weight__SWIG_0(c), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public PL2Weight() : this(XapianPINVOKE.new_PL2Weight__SWIG_1(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(PL2Weight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears the owning flag before Dispose, so the handle is dropped without deleting the native
  /// object. Throws if this wrapper does not own the object.
  /// </summary>
  internal static HandleRef swigRelease(PL2Weight obj) {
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
    // The lock keeps two concurrent Dispose calls from both reaching the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_PL2Weight(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override string Name() {
    string ret = XapianPINVOKE.PL2Weight_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetSumPart(uint wdf, uint doclen, uint uniqterms, uint wdfdocmax) {
    double ret = XapianPINVOKE.PL2Weight_GetSumPart(swigCPtr, wdf, doclen, uniqterms, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxPart() {
    double ret = XapianPINVOKE.PL2Weight_GetMaxPart(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Weight CreateFromParameters(string params_) {
    IntPtr cPtr = XapianPINVOKE.PL2Weight_CreateFromParameters(swigCPtr, params_);
    // The new wrapper does not own its pointer, so disposing it here does not delete the native
    // object. A zero pointer yields null.
    PL2Weight ret = (cPtr == IntPtr.Zero) ? null : new PL2Weight(cPtr, false);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
