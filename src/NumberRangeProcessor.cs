/*
 * Wraps a native Xapian numeric range processor bound to a value slot, which turns a begin and end
 * pair into a Query. The public constructors create the native object and own it. Dispose deletes
 * it once, and swigRelease passes ownership elsewhere. A check after each native call rethrows any
 * exception recorded during that call.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public class NumberRangeProcessor : RangeProcessor {
  private HandleRef swigCPtr;

  internal NumberRangeProcessor(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.NumberRangeProcessor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public NumberRangeProcessor(uint slot_, string str_, uint flags_) : this(XapianPINVOKE.new_NumberRangeProcessor__SWIG_0(slot_, str_, flags_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The shorter overloads call separate native constructors, so the omitted arguments are chosen
  /// on the native side.
  /// </summary>
  public NumberRangeProcessor(uint slot_, string str_) : this(XapianPINVOKE.new_NumberRangeProcessor__SWIG_1(slot_, str_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public NumberRangeProcessor(uint slot_) : this(XapianPINVOKE.new_NumberRangeProcessor__SWIG_2(slot_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(NumberRangeProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Throws when not owned; otherwise it clears ownership before disposing, so the native object
  /// survives and its handle is returned.
  /// </summary>
  internal static HandleRef swigRelease(NumberRangeProcessor obj) {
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
          XapianPINVOKE.delete_NumberRangeProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The Query is created with ownership set, so disposing it deletes the native query built here.
  /// </summary>
  public override Query Apply(string begin, string end) {
    Query ret = new Query(XapianPINVOKE.NumberRangeProcessor_Apply(swigCPtr, begin, end), true);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
