/*
 * Registers a lookup with the type manager so Java class names under
 * com/google/android/gms/analytics/internal can be mapped to C# types. RegisterPackages pairs each
 * package name with a converter at the same index. The converter builds its name table on first
 * call, and Lookup turns the matching C# type name into a Type, returning null when no entry
 * matches.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Java.Interop {

	class __TypeRegistrations {
		static string[] package_com_google_android_gms_analytics_internal_mappings;
		public static void RegisterPackages ()
		{
			var p = new List<string[]> ();
			p.Add (new string[]{"com/google/android/gms/analytics/internal"});

			TypeManager.RegisterPackages (p.ToArray (), new Converter<string, Type> [] {
				lookup_com_google_android_gms_analytics_internal_package,
			});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);

			if (type == null)
				return null;

			return Type.GetType (type);
		}

		static Type lookup_com_google_android_gms_analytics_internal_package (string klass)
		{
			// The table is built on the first lookup, not at registration, and reused after that.
			if (package_com_google_android_gms_analytics_internal_mappings == null)
				package_com_google_android_gms_analytics_internal_mappings = new string [] {
					"com/google/android/gms/analytics/internal/IAnalyticsService$Stub:Com.Google.Android.Gms.Analytics.Internal.AnalyticsServiceStub",
					"com/google/android/gms/analytics/internal/IAnalyticsService$Stub$Proxy:Com.Google.Android.Gms.Analytics.Internal.AnalyticsServiceStub/Proxy",
				};
			return Lookup (package_com_google_android_gms_analytics_internal_mappings, klass);
		}
	}
}
