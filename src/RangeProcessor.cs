/*
 * Abstract base for managed range parsers over a native range processor: Apply turns a begin and
 * an end string into a Query. The internal constructor limits subclasses to this assembly, and
 * disposal follows the shared wrapper pattern.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public abstract class RangeProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RangeProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RangeProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Returns a zero handle for null and throws when this wrapper does not own its pointer, since
  /// only an owner may hand the object on.
  /// </summary>
  internal static HandleRef swigRelease(RangeProcessor obj) {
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

  ~RangeProcessor() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_RangeProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public abstract Query Apply(string begin, string end);

}

}
