/*
 * Wraps a native Xapian key maker so managed code can build a sort key from several document value
 * slots. Each instance keeps its own handle to the native object next to the base class's upcast
 * handle. Every call passes that handle to a native function, then rethrows any exception the
 * native side left pending. AddValue adds slots to the native object, and Apply builds a key
 * string for a given document.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class MultiValueKeyMaker : KeyMaker {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer converted to its own native type, while swigCPtr keeps the
  /// original pointer for the calls made in this class.
  /// </summary>
  internal MultiValueKeyMaker(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.MultiValueKeyMaker_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public MultiValueKeyMaker() : this(XapianPINVOKE.new_MultiValueKeyMaker(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(MultiValueKeyMaker obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands native ownership to the caller and throws if this wrapper never owned the object; the
  /// flag is cleared before Dispose, so Dispose drops the handle without deleting the native
  /// object.
  /// </summary>
  internal static HandleRef swigRelease(MultiValueKeyMaker obj) {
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
  /// The lock and the zero-handle check mean a repeated Dispose only reaches the base call, and the
  /// native object is deleted only while this wrapper owns it.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_MultiValueKeyMaker(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override string Apply(Document doc) {
    string ret = XapianPINVOKE.MultiValueKeyMaker_Apply(swigCPtr, Document.getCPtr(doc));
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddValue(uint slot, bool reverse, string defvalue) {
    XapianPINVOKE.MultiValueKeyMaker_AddValue__SWIG_0(swigCPtr, slot, reverse, defvalue);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddValue(uint slot, bool reverse) {
    XapianPINVOKE.MultiValueKeyMaker_AddValue__SWIG_1(swigCPtr, slot, reverse);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddValue(uint slot) {
    XapianPINVOKE.MultiValueKeyMaker_AddValue__SWIG_2(swigCPtr, slot);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string Name() {
    string ret = XapianPINVOKE.MultiValueKeyMaker_Name(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
