/*
 * Wraps a native value posting source in a managed class that can be used directly or subclassed
 * in C#. Construction creates the native object, then registers callback delegates for the virtual
 * methods the runtime type overrides, so native calls to those methods reach the managed override.
 * Each managed override runs the same reflection test on every call to choose between the native
 * implementation and the normal virtual call. Native failures are held as pending exceptions and
 * rethrown after each native call, and swigCMemOwn records whether Dispose must delete the native
 * object.
 */
using System;
using System.Runtime.InteropServices;

namespace  Xapian {
	public class ValuePostingSource : PostingSource {
		/// <summary>
		/// Callback signatures handed to native code. One index ties together a delegate type, a
		/// swigDelegate field, a swigMethodTypes array and an argument position in the connect
		/// call, so all four must stay in step.
		/// </summary>
		public delegate uint SwigDelegateValuePostingSource_0();
		public delegate uint SwigDelegateValuePostingSource_1();
		public delegate uint SwigDelegateValuePostingSource_2();
		public delegate double SwigDelegateValuePostingSource_3();
		public delegate uint SwigDelegateValuePostingSource_4();
		public delegate void SwigDelegateValuePostingSource_5(double min_wt);
		public delegate void SwigDelegateValuePostingSource_6(uint min_docid, double min_wt);
		public delegate bool SwigDelegateValuePostingSource_7(uint min_docid, double min_wt);
		public delegate bool SwigDelegateValuePostingSource_8();
		public delegate string SwigDelegateValuePostingSource_9();
		public delegate void SwigDelegateValuePostingSource_10(IntPtr db_, uint shard_index);
		public delegate void SwigDelegateValuePostingSource_11(IntPtr db);
		public delegate string SwigDelegateValuePostingSource_12();

		/// <summary>
		/// Pointer to the native object as this type; the base class gets a separately upcast
		/// pointer, which may differ in value.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// Used for pointers that native code already produced; cMemoryOwn decides whether Dispose
		/// deletes the native object. No callbacks are connected on this path.
		/// </summary>
		internal ValuePostingSource(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.ValuePostingSource_SWIGUpcast(cPtr), cMemoryOwn) {
			swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// The native object is new, so the wrapper takes ownership (true). The pending-exception
		/// check runs before SwigDirectorConnect, so a failed construction throws before any
		/// callbacks are registered.
		/// </summary>
		public ValuePostingSource(uint slot_) : this(XapianPINVOKE.new_ValuePostingSource(slot_), true) {
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			SwigDirectorConnect();
		}

		/// <summary>
		/// A null wrapper becomes a zero pointer, so native calls receive null instead of the
		/// wrapper throwing.
		/// </summary>
		internal static HandleRef getCPtr(ValuePostingSource obj) {
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Ownership is cleared before Dispose, so Dispose only drops the handle without deleting,
		/// and the pointer captured beforehand goes to the caller. This throws when the wrapper
		/// never owned the object, because there is nothing to hand over.
		/// </summary>
		internal static HandleRef swigRelease(ValuePostingSource obj) {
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
		/// The lock keeps two concurrent Dispose calls from both deleting. Zeroing the handle turns
		/// a second call into a no-op, and base.Dispose runs on every path.
		/// </summary>
		protected override void Dispose(bool disposing) {
			lock(this) {
				if (swigCPtr.Handle != IntPtr.Zero) {
				  if (swigCMemOwn) {
				    swigCMemOwn = false;
				    XapianPINVOKE.delete_ValuePostingSource(swigCPtr);
				  }
				  swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// When a subclass overrides this method, the plain native call would dispatch through the
		/// registered delegate back into that override, so the explicit entry reaches the native
		/// implementation instead. Without an override the normal virtual call is made. Every
		/// override below follows this pattern.
		/// </summary>
		public override uint GetTermfreqMin() {
			uint ret = (SwigDerivedClassHasMethod("GetTermfreqMin", swigMethodTypes0) ? XapianPINVOKE.ValuePostingSource_GetTermfreqMinSwigExplicitValuePostingSource(swigCPtr) : XapianPINVOKE.ValuePostingSource_GetTermfreqMin(swigCPtr));
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override uint GetTermfreqEst() {
			uint ret = (SwigDerivedClassHasMethod("GetTermfreqEst", swigMethodTypes1) ? XapianPINVOKE.ValuePostingSource_GetTermfreqEstSwigExplicitValuePostingSource(swigCPtr) : XapianPINVOKE.ValuePostingSource_GetTermfreqEst(swigCPtr));
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override uint GetTermfreqMax() {
			uint ret = (SwigDerivedClassHasMethod("GetTermfreqMax", swigMethodTypes2) ? XapianPINVOKE.ValuePostingSource_GetTermfreqMaxSwigExplicitValuePostingSource(swigCPtr) : XapianPINVOKE.ValuePostingSource_GetTermfreqMax(swigCPtr));
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Void members make the same choice, and the pending-exception check afterwards still
		/// surfaces a native failure here.
		/// </summary>
		public override void Next(double min_wt) {
			if (SwigDerivedClassHasMethod("Next", swigMethodTypes5)) XapianPINVOKE.ValuePostingSource_NextSwigExplicitValuePostingSource(swigCPtr, min_wt); else XapianPINVOKE.ValuePostingSource_Next(swigCPtr, min_wt);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public override void SkipTo(uint min_docid, double min_wt) {
			if (SwigDerivedClassHasMethod("SkipTo", swigMethodTypes6)) XapianPINVOKE.ValuePostingSource_SkipToSwigExplicitValuePostingSource(swigCPtr, min_docid, min_wt); else XapianPINVOKE.ValuePostingSource_SkipTo(swigCPtr, min_docid, min_wt);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public override bool Check(uint min_docid, double min_wt) {
			bool ret = (SwigDerivedClassHasMethod("Check", swigMethodTypes7) ? XapianPINVOKE.ValuePostingSource_CheckSwigExplicitValuePostingSource(swigCPtr, min_docid, min_wt) : XapianPINVOKE.ValuePostingSource_Check(swigCPtr, min_docid, min_wt));
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override bool AtEnd() {
			bool ret = (SwigDerivedClassHasMethod("AtEnd", swigMethodTypes8) ? XapianPINVOKE.ValuePostingSource_AtEndSwigExplicitValuePostingSource(swigCPtr) : XapianPINVOKE.ValuePostingSource_AtEnd(swigCPtr));
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override uint GetDocId() {
			uint ret = (SwigDerivedClassHasMethod("GetDocId", swigMethodTypes4) ? XapianPINVOKE.ValuePostingSource_GetDocIdSwigExplicitValuePostingSource(swigCPtr) : XapianPINVOKE.ValuePostingSource_GetDocId(swigCPtr));
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override void Reset(Database db_, uint shard_index) {
			if (SwigDerivedClassHasMethod("Reset", swigMethodTypes10)) XapianPINVOKE.ValuePostingSource_ResetSwigExplicitValuePostingSource(swigCPtr, Database.getCPtr(db_), shard_index); else XapianPINVOKE.ValuePostingSource_Reset(swigCPtr, Database.getCPtr(db_), shard_index);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public Database GetDatabase() {
			// The returned wrapper is created with ownership set (true), so it is responsible for
			// the native object it receives.
			Database ret = new Database(XapianPINVOKE.ValuePostingSource_GetDatabase(swigCPtr), true);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public uint GetSlot() {
			uint ret = XapianPINVOKE.ValuePostingSource_GetSlot(swigCPtr);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public string GetValue() {
			string ret = XapianPINVOKE.ValuePostingSource_GetValue(swigCPtr);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public void Done() {
			XapianPINVOKE.ValuePostingSource_Done(swigCPtr);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public bool GetStarted() {
			bool ret = XapianPINVOKE.ValuePostingSource_GetStarted(swigCPtr);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// No range check happens on the managed side; any rejection from native code comes back as
		/// the pending exception thrown here.
		/// </summary>
		public void SetTermfreqMin(uint termfreq_min_) {
			XapianPINVOKE.ValuePostingSource_SetTermfreqMin(swigCPtr, termfreq_min_);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public void SetTermfreqEst(uint termfreq_est_) {
			XapianPINVOKE.ValuePostingSource_SetTermfreqEst(swigCPtr, termfreq_est_);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public void SetTermfreqMax(uint termfreq_max_) {
			XapianPINVOKE.ValuePostingSource_SetTermfreqMax(swigCPtr, termfreq_max_);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public override string GetDescription() {
			string ret = (SwigDerivedClassHasMethod("GetDescription", swigMethodTypes12) ? XapianPINVOKE.ValuePostingSource_GetDescriptionSwigExplicitValuePostingSource(swigCPtr) : XapianPINVOKE.ValuePostingSource_GetDescription(swigCPtr));
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// A delegate is built only when the runtime type overrides the method; the others stay
		/// null and are passed as null. GetWeight, Name and Init are tested too, though this class
		/// has no wrapper for them.
		/// </summary>
		private void SwigDirectorConnect() {
			if (SwigDerivedClassHasMethod("GetTermfreqMin", swigMethodTypes0))
				swigDelegate0 = new SwigDelegateValuePostingSource_0(SwigDirectorMethodGetTermfreqMin);
			if (SwigDerivedClassHasMethod("GetTermfreqEst", swigMethodTypes1))
				swigDelegate1 = new SwigDelegateValuePostingSource_1(SwigDirectorMethodGetTermfreqEst);
			if (SwigDerivedClassHasMethod("GetTermfreqMax", swigMethodTypes2))
				swigDelegate2 = new SwigDelegateValuePostingSource_2(SwigDirectorMethodGetTermfreqMax);
			if (SwigDerivedClassHasMethod("GetWeight", swigMethodTypes3))
				swigDelegate3 = new SwigDelegateValuePostingSource_3(SwigDirectorMethodGetWeight);
			if (SwigDerivedClassHasMethod("GetDocId", swigMethodTypes4))
				swigDelegate4 = new SwigDelegateValuePostingSource_4(SwigDirectorMethodGetDocId);
			if (SwigDerivedClassHasMethod("Next", swigMethodTypes5))
				swigDelegate5 = new SwigDelegateValuePostingSource_5(SwigDirectorMethodNext);
			if (SwigDerivedClassHasMethod("SkipTo", swigMethodTypes6))
				swigDelegate6 = new SwigDelegateValuePostingSource_6(SwigDirectorMethodSkipTo);
			if (SwigDerivedClassHasMethod("Check", swigMethodTypes7))
				swigDelegate7 = new SwigDelegateValuePostingSource_7(SwigDirectorMethodCheck);
			if (SwigDerivedClassHasMethod("AtEnd", swigMethodTypes8))
				swigDelegate8 = new SwigDelegateValuePostingSource_8(SwigDirectorMethodAtEnd);
			if (SwigDerivedClassHasMethod("Name", swigMethodTypes9))
				swigDelegate9 = new SwigDelegateValuePostingSource_9(SwigDirectorMethodName);
			if (SwigDerivedClassHasMethod("Reset", swigMethodTypes10))
				swigDelegate10 = new SwigDelegateValuePostingSource_10(SwigDirectorMethodReset);
			if (SwigDerivedClassHasMethod("Init", swigMethodTypes11))
				swigDelegate11 = new SwigDelegateValuePostingSource_11(SwigDirectorMethodInit);
			if (SwigDerivedClassHasMethod("GetDescription", swigMethodTypes12))
				swigDelegate12 = new SwigDelegateValuePostingSource_12(SwigDirectorMethodGetDescription);
			// Called only from the public constructor, so an instance built through the internal
			// constructor has no callbacks connected.
			XapianPINVOKE.ValuePostingSource_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9, swigDelegate10, swigDelegate11, swigDelegate12);
		}

		/// <summary>
		/// A candidate method must match the name and the exact parameter types in order. It must
		/// also be virtual, declared in a strict subclass of ValuePostingSource, and not the
		/// method's original declaration.
		/// </summary>
		private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
			System.Reflection.MethodInfo[] methodInfos = this.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			foreach (System.Reflection.MethodInfo methodInfo in methodInfos) {
				if (methodInfo.DeclaringType == null || methodInfo.Name != methodName)
					continue;
				System.Reflection.ParameterInfo[] parameterInfos = methodInfo.GetParameters();
				if (parameterInfos.Length != methodTypes.Length)
					continue;
				bool parametersMatch = true;
				// The loop stops at the first mismatch; a derived parameter type does not count as
				// a match.
				for (int i = 0; i < parameterInfos.Length && parametersMatch; i++)
					parametersMatch = parameterInfos[i].ParameterType == methodTypes[i];
				if (!parametersMatch)
					continue;
				// Example: for class MySource : ValuePostingSource overriding Next(double),
				// MySource is a subclass and differs from the type that first declared Next, so
				// the result is true. A plain ValuePostingSource gives false, because a type is
				// not its own subclass. A new virtual method is its own base definition, so it
				// also gives false.
				if (methodInfo.IsVirtual && methodInfo.DeclaringType.IsSubclassOf(typeof(ValuePostingSource)) && methodInfo.DeclaringType != methodInfo.GetBaseDefinition().DeclaringType)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The delegates target these methods. Each calls the virtual method, so dispatch reaches
		/// the managed override.
		/// </summary>
		private uint SwigDirectorMethodGetTermfreqMin() {
			return GetTermfreqMin();
		}

		private uint SwigDirectorMethodGetTermfreqEst() {
			return GetTermfreqEst();
		}

		private uint SwigDirectorMethodGetTermfreqMax() {
			return GetTermfreqMax();
		}

		private double SwigDirectorMethodGetWeight() {
			return GetWeight();
		}

		private uint SwigDirectorMethodGetDocId() {
			return GetDocId();
		}

		private void SwigDirectorMethodNext(double min_wt) {
			Next(min_wt);
		}

		private void SwigDirectorMethodSkipTo(uint min_docid, double min_wt) {
			SkipTo(min_docid, min_wt);
		}

		private bool SwigDirectorMethodCheck(uint min_docid, double min_wt) {
			return Check(min_docid, min_wt);
		}

		private bool SwigDirectorMethodAtEnd() {
			return AtEnd();
		}

		private string SwigDirectorMethodName() {
			return Name();
		}

		/// <summary>
		/// The native database is wrapped without ownership (false), so this temporary wrapper is
		/// not responsible for deleting a database the native caller still holds; Init below does
		/// the same.
		/// </summary>
		private void SwigDirectorMethodReset(IntPtr db_, uint shard_index) {
			Reset(new Database(db_, false), shard_index);
		}

		private void SwigDirectorMethodInit(IntPtr db) {
			Init(new Database(db, false));
		}

		private string SwigDirectorMethodGetDescription() {
			return GetDescription();
		}

		/// <summary>
		/// Parameter signatures are indexed like the delegates. Reset and Init list Database rather
		/// than IntPtr, because they are compared with managed override signatures.
		/// </summary>
		private static Type[] swigMethodTypes0 = new Type[] {  };
		private static Type[] swigMethodTypes1 = new Type[] {  };
		private static Type[] swigMethodTypes2 = new Type[] {  };
		private static Type[] swigMethodTypes3 = new Type[] {  };
		private static Type[] swigMethodTypes4 = new Type[] {  };
		private static Type[] swigMethodTypes5 = new Type[] { typeof(double) };
		private static Type[] swigMethodTypes6 = new Type[] { typeof(uint), typeof(double) };
		private static Type[] swigMethodTypes7 = new Type[] { typeof(uint), typeof(double) };
		private static Type[] swigMethodTypes8 = new Type[] {  };
		private static Type[] swigMethodTypes9 = new Type[] {  };
		private static Type[] swigMethodTypes10 = new Type[] { typeof(Database), typeof(uint) };
		private static Type[] swigMethodTypes11 = new Type[] { typeof(Database) };
		private static Type[] swigMethodTypes12 = new Type[] {  };

		/// <summary>
		/// These fields keep the delegates reachable for the object's lifetime, while native code
		/// holds only function pointers to them. Each is null when its method is not overridden.
		/// </summary>
		private SwigDelegateValuePostingSource_0 swigDelegate0;
		private SwigDelegateValuePostingSource_1 swigDelegate1;
		private SwigDelegateValuePostingSource_2 swigDelegate2;
		private SwigDelegateValuePostingSource_3 swigDelegate3;
		private SwigDelegateValuePostingSource_4 swigDelegate4;
		private SwigDelegateValuePostingSource_5 swigDelegate5;
		private SwigDelegateValuePostingSource_6 swigDelegate6;
		private SwigDelegateValuePostingSource_7 swigDelegate7;
		private SwigDelegateValuePostingSource_8 swigDelegate8;
		private SwigDelegateValuePostingSource_9 swigDelegate9;
		private SwigDelegateValuePostingSource_10 swigDelegate10;
		private SwigDelegateValuePostingSource_11 swigDelegate11;
		private SwigDelegateValuePostingSource_12 swigDelegate12;
	}

}
