namespace Xapian {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// An opaque pointer to native strings, such as the tags that a compaction hands to
/// Compactor.ResolveDuplicateMetadata. It never owns them.
/// </summary>
public class SWIGTYPE_p_std__string {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__string(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__string() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__string obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
