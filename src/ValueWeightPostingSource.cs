/*
 * Wraps a native value weight posting source, keeping its own pointer beside the upcast one held
 * by ValuePostingSource; disposal deletes through the derived entry, then lets the base clear its
 * handle.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A value posting source whose weight is the current document's value read as a decimal number.
/// </summary>
public class ValueWeightPostingSource : ValuePostingSource {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer returned by the upcast entry, while this class keeps cPtr itself
  /// for deletion.
  /// </summary>
  internal ValueWeightPostingSource(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.ValueWeightPostingSource_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ValueWeightPostingSource obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(ValueWeightPostingSource obj) {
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
          XapianPINVOKE.delete_ValueWeightPostingSource(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // swigCMemOwn is already false here, so the base only zeroes its handle and the native
      // object is deleted once; the nested lock re-enters this same monitor without blocking.
      base.Dispose(disposing);
    }
  }

}

}
