/*
 * Wraps the Java class Transaction and its nested Item class as C# read properties plus AddItem.
 * Each getter resolves its Java method ID once into a static field, calls it on the wrapped
 * handle, and converts the result. Strings and the item list take ownership of the returned local
 * reference; long values come back directly. Instances are made only from an existing Java handle
 * through the internal constructors, so C# code gets them from other Java calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction", DoNotGenerateAcw=true)]
	public sealed partial class Transaction : Java.Lang.Object {
		/// <summary>
		/// Filled on first read of class_ref and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass with a ref field looks the class up only while java_class_handle is
				// zero and stores the result for later reads.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reported to the base class as the Java class and C# type these members are bound to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Transaction); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether to take over a
		/// local or global reference or leave it with the caller.
		/// </summary>
		internal Transaction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Static, because it is looked up on the fixed Transaction class rather than on an
		/// instance's runtime class.
		/// </summary>
		static IntPtr id_getAffiliation;
		public string Affiliation {
			[Register ("getAffiliation", "()Ljava/lang/String;", "GetGetAffiliationHandler")]
			get {
				if (id_getAffiliation == IntPtr.Zero)
					id_getAffiliation = JNIEnv.GetMethodID (class_ref, "getAffiliation", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString free the returned string's local reference after
				// reading it.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAffiliation), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getCurrencyCode;
		public string CurrencyCode {
			[Register ("getCurrencyCode", "()Ljava/lang/String;", "GetGetCurrencyCodeHandler")]
			get {
				if (id_getCurrencyCode == IntPtr.Zero)
					id_getCurrencyCode = JNIEnv.GetMethodID (class_ref, "getCurrencyCode", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCurrencyCode), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getItems;
		/// <summary>
		/// Not cached: each read calls getItems again and wraps the new result.
		/// </summary>
		public IList<global::Com.Google.Analytics.Tracking.Android.Transaction.Item> Items {
			[Register ("getItems", "()Ljava/util/List;", "GetGetItemsHandler")]
			get {
				if (id_getItems == IntPtr.Zero)
					id_getItems = JNIEnv.GetMethodID (class_ref, "getItems", "()Ljava/util/List;");
				// FromJniHandle takes ownership of the list's local reference, so nothing is freed
				// here.
				return JavaList<global::Com.Google.Analytics.Tracking.Android.Transaction.Item>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getItems), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getShippingCostInMicros;
		public long ShippingCostInMicros {
			[Register ("getShippingCostInMicros", "()J", "GetGetShippingCostInMicrosHandler")]
			get {
				if (id_getShippingCostInMicros == IntPtr.Zero)
					id_getShippingCostInMicros = JNIEnv.GetMethodID (class_ref, "getShippingCostInMicros", "()J");
				// A Java long maps straight to a C# long, with no reference to release.
				return JNIEnv.CallLongMethod (Handle, id_getShippingCostInMicros);
			}
		}

		static IntPtr id_getTotalCostInMicros;
		public long TotalCostInMicros {
			[Register ("getTotalCostInMicros", "()J", "GetGetTotalCostInMicrosHandler")]
			get {
				if (id_getTotalCostInMicros == IntPtr.Zero)
					id_getTotalCostInMicros = JNIEnv.GetMethodID (class_ref, "getTotalCostInMicros", "()J");
				// Same pattern as ShippingCostInMicros: a direct long result with no conversion.
				return JNIEnv.CallLongMethod (Handle, id_getTotalCostInMicros);
			}
		}

		static IntPtr id_getTotalTaxInMicros;
		public long TotalTaxInMicros {
			[Register ("getTotalTaxInMicros", "()J", "GetGetTotalTaxInMicrosHandler")]
			get {
				if (id_getTotalTaxInMicros == IntPtr.Zero)
					id_getTotalTaxInMicros = JNIEnv.GetMethodID (class_ref, "getTotalTaxInMicros", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getTotalTaxInMicros);
			}
		}

		static IntPtr id_getTransactionId;
		public string TransactionId {
			[Register ("getTransactionId", "()Ljava/lang/String;", "GetGetTransactionIdHandler")]
			get {
				if (id_getTransactionId == IntPtr.Zero)
					id_getTransactionId = JNIEnv.GetMethodID (class_ref, "getTransactionId", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTransactionId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Looked up on Transaction's class_ref, since AddItem belongs to the outer class.
		/// </summary>
		static IntPtr id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_;
		[Register ("addItem", "(Lcom/google/analytics/tracking/android/Transaction$Item;)V", "")]
		public void AddItem (global::Com.Google.Analytics.Tracking.Android.Transaction.Item p0)
		{
			if (id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_ == IntPtr.Zero)
				id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_ = JNIEnv.GetMethodID (class_ref, "addItem", "(Lcom/google/analytics/tracking/android/Transaction$Item;)V");
			// The Item's handle is passed as is; no reference is created or released.
			JNIEnv.CallVoidMethod  (Handle, id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_, new JValue (p0));
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Transaction']/class[@name='Item']"
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction$Item", DoNotGenerateAcw=true)]
		public sealed partial class Item : Java.Lang.Object {
			/// <summary>
			/// Inside Item these fields hide Transaction's, so Item's method IDs are looked up on
			/// Transaction$Item and it keeps its own cached class handle.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// The $ marks Item as nested in Transaction in the JNI class name.
					return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction$Item", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Item); }
			}

			/// <summary>
			/// Like Transaction, Item can only be built around an existing Java reference.
			/// </summary>
			internal Item (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_getCategory;
			public string Category {
				[Register ("getCategory", "()Ljava/lang/String;", "GetGetCategoryHandler")]
				get {
					if (id_getCategory == IntPtr.Zero)
						id_getCategory = JNIEnv.GetMethodID (class_ref, "getCategory", "()Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCategory), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr id_getName;
			public string Name {
				[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
				get {
					if (id_getName == IntPtr.Zero)
						id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr id_getPriceInMicros;
			public long PriceInMicros {
				[Register ("getPriceInMicros", "()J", "GetGetPriceInMicrosHandler")]
				get {
					if (id_getPriceInMicros == IntPtr.Zero)
						id_getPriceInMicros = JNIEnv.GetMethodID (class_ref, "getPriceInMicros", "()J");
					// Returned as a Java long with no conversion.
					return JNIEnv.CallLongMethod (Handle, id_getPriceInMicros);
				}
			}

			static IntPtr id_getQuantity;
			public long Quantity {
				[Register ("getQuantity", "()J", "GetGetQuantityHandler")]
				get {
					if (id_getQuantity == IntPtr.Zero)
						id_getQuantity = JNIEnv.GetMethodID (class_ref, "getQuantity", "()J");
					// Quantity is a Java long, read the same way as the price.
					return JNIEnv.CallLongMethod (Handle, id_getQuantity);
				}
			}

			static IntPtr id_getSKU;
			public string SKU {
				[Register ("getSKU", "()Ljava/lang/String;", "GetGetSKUHandler")]
				get {
					if (id_getSKU == IntPtr.Zero)
						id_getSKU = JNIEnv.GetMethodID (class_ref, "getSKU", "()Ljava/lang/String;");
					// The SKU string's local reference is freed by GetString, as in the other
					// string getters.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSKU), JniHandleOwnership.TransferLocalRef);
				}
			}

		}
	}
}
