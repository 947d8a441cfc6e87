namespace Xapian {

using System;
using System.Runtime.InteropServices;

/// <summary>
///  A "range" consisting of a start and end date.  
///  <para>
///  See omegascript(7) for the form of these dates in
///  Omega's usual syntax.  Other callers can freely choose a suitable
///  boolean prefix and use a different syntax if appropriate.
///  </para>
/// </summary>
public class DateRangeProcessor : RangeProcessor {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class keeps the upcast pointer while this class keeps the original, since the two may
  /// differ under multiple inheritance.
  /// </summary>
  internal DateRangeProcessor(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.DateRangeProcessor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

/// <summary>
///  Create a DateRangeProcessor which combines two date terms into a Xapian::Query
///  range.
/// </summary>
/// <param name="slot_">
///  The value slot containing the dates.
/// </param>
/// <param name="flags_">
///  Combination of #Xapian::RangeProcessor flags controlling how this
///  query is built.  If none of NUMBER, DATE or STRING are
///  specified, this will match just one of DATE or NUMBER (any
///  STRING suffix is just skipped), selecting between them by
///  examining the date string.  If there are invalid dates on either
///  side, we fall back to number handling for that range.
/// </param>
/// <param name="epoch_year_">
///  Only parse 2-digit years as after 20(epoch_year).
/// </param>
public DateRangeProcessor(uint slot_, uint flags_, int epoch_year_) : this(XapianPINVOKE.new_DateRangeProcessor__SWIG_0(slot_, flags_, epoch_year_), true) {
    // Native exceptions cannot cross the P/Invoke boundary, so they are parked and rethrown here
    // once construction returns.
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public DateRangeProcessor(uint slot_, uint flags_) : this(XapianPINVOKE.new_DateRangeProcessor__SWIG_1(slot_, flags_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public DateRangeProcessor(uint slot_) : this(XapianPINVOKE.new_DateRangeProcessor__SWIG_2(slot_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The str_ overloads add prefix or suffix text that marks a range as belonging to this
  /// processor.
  /// </summary>
  public DateRangeProcessor(uint slot_, string str_, uint flags_, int epoch_year_) : this(XapianPINVOKE.new_DateRangeProcessor__SWIG_3(slot_, str_, flags_, epoch_year_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public DateRangeProcessor(uint slot_, string str_, uint flags_) : this(XapianPINVOKE.new_DateRangeProcessor__SWIG_4(slot_, str_, flags_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public DateRangeProcessor(uint slot_, string str_) : this(XapianPINVOKE.new_DateRangeProcessor__SWIG_5(slot_, str_), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(DateRangeProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the native object to a new owner: clears ownership first so Dispose does not delete it,
  /// then returns the still-valid handle. Throws if this wrapper never owned it; null yields a zero
  /// handle.
  /// </summary>
  internal static HandleRef swigRelease(DateRangeProcessor obj) {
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
  /// Locked so two threads cannot both see a non-zero handle and free it twice. The native delete
  /// runs only when this wrapper owns the memory, and the handle is zeroed either way so a later
  /// call is a no-op.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_DateRangeProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Delegates to the native handler; the returned Query takes ownership of the new native query,
  /// and any native error is rethrown before the Query is handed back.
  /// </summary>
  public override Query Apply(string begin, string end) {
    Query ret = new Query(XapianPINVOKE.DateRangeProcessor_Apply(swigCPtr, begin, end), true);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
