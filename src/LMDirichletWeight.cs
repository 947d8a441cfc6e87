/*
 * Gives C# callers a native weighting object, made with two, one or no double arguments, whose
 * scoring, naming and parameter parsing all run in native code. Each call hands swigCPtr to
 * XapianPINVOKE and rethrows any pending native exception afterwards. Deletion happens only in
 * Dispose, and only while swigCMemOwn is set.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class LMDirichletWeight : Weight {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer as converted by LMDirichletWeight_SWIGUpcast, while this class
  /// keeps the unconverted one for its own native calls. Both come from one native object.
  /// </summary>
  internal LMDirichletWeight(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.LMDirichletWeight_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// This is the two-argument form. The one- and zero-argument forms call other native
  /// constructors, so any missing values are settled on the native side.
  /// </summary>
  public LMDirichletWeight(double mu, double delta) : this(XapianPINVOKE.new_LMDirichletWeight__SWIG_0(mu, delta), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public LMDirichletWeight(double mu) : this(XapianPINVOKE.new_LMDirichletWeight__SWIG_1(mu), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public LMDirichletWeight() : this(XapianPINVOKE.new_LMDirichletWeight__SWIG_2(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(LMDirichletWeight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(LMDirichletWeight obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new ApplicationException("Cannot release ownership as memory is not owned");
      HandleRef ptr = obj.swigCPtr;
      // Example: an owned object arrives with swigCMemOwn true and it is set false here. Dispose
      // then skips delete_LMDirichletWeight but zeroes swigCPtr, and the saved handle goes back to
      // the caller, who now owns the object.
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
          XapianPINVOKE.delete_LMDirichletWeight(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override double GetSumPart(uint wdf, uint doclen, uint uniqterm, uint wdfdocmax) {
    double ret = XapianPINVOKE.LMDirichletWeight_GetSumPart(swigCPtr, wdf, doclen, uniqterm, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxPart() {
    double ret = XapianPINVOKE.LMDirichletWeight_GetMaxPart(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetSumExtra(uint doclen, uint uniqterm, uint wdfdocmax) {
    double ret = XapianPINVOKE.LMDirichletWeight_GetSumExtra(swigCPtr, doclen, uniqterm, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double GetMaxExtra() {
    double ret = XapianPINVOKE.LMDirichletWeight_GetMaxExtra(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string Name() {
    string ret = XapianPINVOKE.LMDirichletWeight_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Weight CreateFromParameters(string params_) {
    IntPtr cPtr = XapianPINVOKE.LMDirichletWeight_CreateFromParameters(swigCPtr, params_);
    // The result is wrapped before the exception check, so a thrown pending exception drops the
    // new wrapper. Because its ownership is false, that wrapper never deletes the native object.
    LMDirichletWeight ret = (cPtr == IntPtr.Zero) ? null : new LMDirichletWeight(cPtr, false);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
