/*
 * Abstract base for managed weighting schemes over a native weight. Subclasses give a Name,
 * implement GetSumPart and GetMaxPart, and build instances from a parameter string, while
 * GetSumExtra and GetMaxExtra default to native calls. Construction is internal, and disposal
 * follows the shared wrapper pattern.
 */
namespace Xapian {

using System;
using System.Runtime.InteropServices;

public abstract class Weight : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Weight(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Weight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef swigRelease(Weight obj) {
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

  ~Weight() {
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
          XapianPINVOKE.delete_Weight(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public abstract string Name();

  public abstract double GetSumPart(uint wdf, uint doclen, uint uniqterms, uint wdfdocmax);

  public abstract double GetMaxPart();

  /// <summary>
  /// Takes the document statistics of GetSumPart without wdf and returns the native default's
  /// result after rethrowing any pending native error.
  /// </summary>
  public virtual double GetSumExtra(uint doclen, uint uniqterms, uint wdfdocmax) {
    double ret = XapianPINVOKE.Weight_GetSumExtra(swigCPtr, doclen, uniqterms, wdfdocmax);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double GetMaxExtra() {
    double ret = XapianPINVOKE.Weight_GetMaxExtra(swigCPtr);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a Weight, so each subclass decides how to read params_ and which instance to return.
  /// </summary>
  public abstract Weight CreateFromParameters(string params_);

}

}
