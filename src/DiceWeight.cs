/*
 * Presents a native weighting object as a Weight. Native pointers come in through the
 * constructors, each override forwards to XapianPINVOKE and rethrows a pending native error, and
 * disposal deletes the native object only when this wrapper owns it.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class DiceWeight : Weight {
  private HandleRef swigCPtr;

  internal DiceWeight(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.DiceWeight_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public DiceWeight() : this(XapianPINVOKE.new_DiceWeight(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the stored pointer without changing ownership; a null wrapper gives a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(DiceWeight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(DiceWeight obj) {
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

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_DiceWeight(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override string Name() {
    string ret = XapianPINVOKE.DiceWeight_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The four counts are passed straight through. The score is computed natively and returned
  /// unchanged unless a native error is pending.
  /// </summary>
  public override double GetSumPart(uint wdf, uint doclen, uint uniqterm, uint wdfdocmax) {
    double ret = XapianPINVOKE.DiceWeight_GetSumPart(swigCPtr, wdf, doclen, uniqterm, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each call crosses into native code, and nothing is cached on the managed side.
  /// </summary>
  public override double GetMaxPart() {
    double ret = XapianPINVOKE.DiceWeight_GetMaxPart(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned Weight does not own its native object, so disposing it leaves that object in
  /// place. Null means the native call returned no object.
  /// </summary>
  public override Weight CreateFromParameters(string params_) {
    IntPtr cPtr = XapianPINVOKE.DiceWeight_CreateFromParameters(swigCPtr, params_);
    DiceWeight ret = (cPtr == IntPtr.Zero) ? null : new DiceWeight(cPtr, false);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
