/*
 * Wraps a native Xapian PL2+ weighting scheme, built either from explicit c and delta values or
 * from native defaults. The public constructors create and own the native object, and Dispose
 * deletes it once. Each scoring, naming or cloning call passes the stored handle to its native
 * counterpart and then rethrows any exception left pending by that call.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class PL2PlusWeight : Weight {
  private HandleRef swigCPtr;

  internal PL2PlusWeight(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.PL2PlusWeight_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// c and delta reach the native constructor unchecked here, and any rejection surfaces as the
  /// pending exception thrown on the next line.
  /// </summary>
  public PL2PlusWeight(double c, double delta) : this(XapianPINVOKE.new_PL2PlusWeight__SWIG_0(c, delta), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public PL2PlusWeight() : this(XapianPINVOKE.new_PL2PlusWeight__SWIG_1(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(PL2PlusWeight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(PL2PlusWeight obj) {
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
          XapianPINVOKE.delete_PL2PlusWeight(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override string Name() {
    string ret = XapianPINVOKE.PL2PlusWeight_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The score part is computed natively from the four counts exactly as passed in, so no range
  /// checks happen on the managed side.
  /// </summary>
  public override double GetSumPart(uint wdf, uint doclen, uint uniqterms, uint wdfdocmax) {
    double ret = XapianPINVOKE.PL2PlusWeight_GetSumPart(swigCPtr, wdf, doclen, uniqterms, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxPart() {
    double ret = XapianPINVOKE.PL2PlusWeight_GetMaxPart(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer yields null. Otherwise the wrapper is made without ownership, so its own
  /// Dispose never deletes that native object.
  /// </summary>
  public override Weight CreateFromParameters(string params_) {
    IntPtr cPtr = XapianPINVOKE.PL2PlusWeight_CreateFromParameters(swigCPtr, params_);
    PL2PlusWeight ret = (cPtr == IntPtr.Zero) ? null : new PL2PlusWeight(cPtr, false);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
