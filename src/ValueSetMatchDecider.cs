/*
 * Wraps a native match decider built from a value slot and an inclusive flag. AddValue and
 * RemoveValue edit its set of values, and Apply asks the native object for a verdict on a
 * document. Ownership follows the same swigCMemOwn rules as the other wrappers, and native
 * failures are rethrown after each call.
 */
using System;
using System.Runtime.InteropServices;

namespace  Xapian {
	public class ValueSetMatchDecider : MatchDecider {
		private HandleRef swigCPtr;

		internal ValueSetMatchDecider(IntPtr cPtr, bool cMemoryOwn) : base(XapianPINVOKE.ValueSetMatchDecider_SWIGUpcast(cPtr), cMemoryOwn) {
			swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// The new native object is owned (true), so Dispose deletes it.
		/// </summary>
		public ValueSetMatchDecider(uint slot, bool inclusive_) : this(XapianPINVOKE.new_ValueSetMatchDecider(slot, inclusive_), true) {
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		internal static HandleRef getCPtr(ValueSetMatchDecider obj) {
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		internal static HandleRef swigRelease(ValueSetMatchDecider obj) {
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
		/// Zeroing the handle under the lock makes repeated Dispose calls delete at most once.
		/// </summary>
		protected override void Dispose(bool disposing) {
			lock(this) {
				if (swigCPtr.Handle != IntPtr.Zero) {
				  if (swigCMemOwn) {
				    swigCMemOwn = false;
				    XapianPINVOKE.delete_ValueSetMatchDecider(swigCPtr);
				  }
				  swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
				base.Dispose(disposing);
			}
		}

		public void AddValue(string value) {
			XapianPINVOKE.ValueSetMatchDecider_AddValue(swigCPtr, value);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public void RemoveValue(string value) {
			XapianPINVOKE.ValueSetMatchDecider_RemoveValue(swigCPtr, value);
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
		}

		public override bool Apply(Xapian.Document doc) {
			// A null doc is passed on as a zero pointer rather than failing on the managed side.
			bool ret = XapianPINVOKE.ValueSetMatchDecider_Apply(swigCPtr, Document.getCPtr(doc));
			if (XapianPINVOKE.SWIGPendingException.Pending) throw XapianPINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}
	}

}
