/*
 * Wraps a native document that is built up by adding terms and slot values. The public constructor
 * creates and owns a fresh native document, while the internal one adopts an existing pointer with
 * the ownership it is given. Disposal deletes the native object only when owned, and each call
 * rethrows any error the native side left pending.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class Document : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Document(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// The chained constructor runs first and stores the new pointer as owned, so the pending check
  /// can throw only after the wrapper already holds it.
  /// </summary>
  public Document() : this(XapianPINVOKE.new_Document(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(Document obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Document obj) {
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

  ~Document() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes explicit disposal with the finalizer; once the handle is zero, a second
    // call does nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_Document(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public void AddTerm(string term) {
    XapianPINVOKE.Document_AddTerm(swigCPtr, term);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// An empty value removes the slot's value.
  /// </summary>
  public void AddValue(uint slot, string value) {
    XapianPINVOKE.Document_AddValue(swigCPtr, slot, value);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
