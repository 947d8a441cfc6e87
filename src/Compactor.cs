/*
 * Wraps a native compactor object through P/Invoke, freeing the native object once through Dispose
 * or the finalizer when this wrapper owns it. Construction connects delegates to the native side
 * so that native status and duplicate-metadata callbacks reach C# overrides, and only methods a
 * subclass overrides are connected. Each public call checks afterwards for a pending native
 * exception and rethrows it in C#.
 */
using System;
using System.Runtime.InteropServices;

namespace Xapian {

public class Compactor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object or only forgets the pointer.
  /// </summary>
  internal Compactor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public Compactor() : this(XapianPINVOKE.new_Compactor(), true) {
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    // Must run after native creation, because it passes swigCPtr to register the callbacks.
    SwigDirectorConnect();
  }

  internal static HandleRef getCPtr(Compactor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Hands the pointer to a caller: ownership is cleared before Dispose, so the native object is
  /// detached rather than deleted. Throws if this wrapper never owned it.
  /// </summary>
  internal static HandleRef swigRelease(Compactor obj) {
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

  ~Compactor() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Clearing swigCMemOwn before deleting and zeroing the handle make any later call, including
    // the finalizer's, do nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          XapianPINVOKE.delete_Compactor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public enum compaction_level {
    STANDARD = 0,
    FULL = 1,
    FULLER = 2
  }

  public delegate void SwigDelegateCompactor_0(string table, string status);
  public delegate string SwigDelegateCompactor_1(string key, uint num_tags, IntPtr tags);

  public virtual void SetStatus(string table, string status) {
  // When a subclass overrides SetStatus, the explicit entry point runs the native base behaviour
  // instead of dispatching through the director back into the override.
  if (SwigDerivedClassHasMethod("SetStatus", swigMethodTypes0)) XapianPINVOKE.Compactor_SetStatusSwigExplicitCompactor(swigCPtr, table, status); else XapianPINVOKE.Compactor_SetStatus(swigCPtr, table, status);
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string ResolveDuplicateMetadata(string key, uint num_tags, SWIGTYPE_p_std__string tags) {
    string ret = (SwigDerivedClassHasMethod("ResolveDuplicateMetadata", swigMethodTypes1)) ? XapianPINVOKE.Compactor_ResolveDuplicateMetadataSwigExplicitCompactor(swigCPtr, key, num_tags, SWIGTYPE_p_std__string.getCPtr(tags)) : XapianPINVOKE.Compactor_ResolveDuplicateMetadata(swigCPtr, key, num_tags, SWIGTYPE_p_std__string.getCPtr(tags));
    if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("SetStatus", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateCompactor_0(SwigDirectorMethodSetStatus);
    if (SwigDerivedClassHasMethod("ResolveDuplicateMetadata", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateCompactor_1(SwigDirectorMethodResolveDuplicateMetadata);
    // A delegate stays null for a method that is not overridden, and the fields keep the connected
    // ones reachable while this object lives.
    XapianPINVOKE.Compactor_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo[] methodInfos = GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
    foreach (System.Reflection.MethodInfo methodInfo in methodInfos) {
      if (methodInfo.DeclaringType == null)
        continue;
      if (methodInfo.Name != methodName)
        continue;
      System.Reflection.ParameterInfo[] parameterInfos = methodInfo.GetParameters();
      if (parameterInfos.Length != methodTypes.Length)
        continue;
      bool parametersMatch = true;
      for (int i = 0; i < parameterInfos.Length; i++) {
        if (parameterInfos[i].ParameterType != methodTypes[i]) {
          parametersMatch = false;
          break;
        }
      }
      if (!parametersMatch)
        continue;
      // A match needs a virtual method declared in a subclass whose base definition lies
      // elsewhere, which is an override. For example, a subclass overriding SetStatus(string,
      // string) matches, while a same-named method with other parameter types fails the earlier
      // checks.
      if (methodInfo.IsVirtual && methodInfo.DeclaringType.IsSubclassOf(typeof(Compactor)) && methodInfo.DeclaringType != methodInfo.GetBaseDefinition().DeclaringType)
        return true;
    }
    return false;
  }

  private void SwigDirectorMethodSetStatus(string table, string status) {
    SetStatus(table, status);
  }

  private string SwigDirectorMethodResolveDuplicateMetadata(string key, uint num_tags, IntPtr tags) {
    SWIGTYPE_p_std__string tags_wrapper;
    // Wraps the native pointer without ownership so the wrapper never frees it, and a zero pointer
    // becomes null.
    tags_wrapper = (tags == IntPtr.Zero) ? null : new SWIGTYPE_p_std__string(tags, false);
    return ResolveDuplicateMetadata(key, num_tags, tags_wrapper);
  }

  private SwigDelegateCompactor_0 swigDelegate0;
  private SwigDelegateCompactor_1 swigDelegate1;

  /// <summary>
  /// Parameter types are compared one by one, in order, against each candidate method.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(string), typeof(string) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(string), typeof(uint), typeof(SWIGTYPE_p_std__string) };
}

}
