/*
 * Holds application-wide state in static fields behind properties, plus static helpers for a WPF
 * client. InitData clears the per-session values: the verify-code flag, the parameter dictionary,
 * the phone, the discount and HttpComboGA. The helpers turn color text into WPF colors and brushes
 * with a fallback, swap entries in the application resources and read JSON files from the program
 * folder. They also build query strings and URLs from PurchaseApi base addresses, pull one value
 * out of a JSON array through dynamic binding, and read OS details from WMI and the environment.
 * Most helpers catch their own exceptions and log through LogProt, which stays silent while that
 * port is null.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using TS.Base;
using IxdeNia.ApplicationLayer.Purchase;
using IxdeNia.Services;

namespace IxdeNia.Helpers.Context
{
	internal class AidedBase
	{
		/// <summary>
		/// Starts at 0 and is only changed through ProductMinPid; InitData does not reset it.
		/// </summary>
		private static int productMinPid = 0;

		private static bool comboIsCheckedType = false;

		/// <summary>
		/// Defaults to true, unlike the other flags, and InitData leaves it as it is.
		/// </summary>
		private static bool acceptTerms = true;

		private static bool apiIsTest = false;

		private static bool isClickVerifyCode;

		private static string httpComboGA;

		private static string oldPhone;

		private static string oldDiscount;

		/// <summary>
		/// Logging port used by every catch block here through a null-conditional call, so nothing
		/// is logged until a caller assigns LogProt.
		/// </summary>
		private static ILogBase logProt;

		private static IGABase gaBasePort;

		private static IRegisters registersPort;

		/// <summary>
		/// Null until InitData or a caller assigns it; code that reads OldParamenter before that
		/// gets null.
		/// </summary>
		private static Dictionary<string, string> oldParamenter;

		public static int ProductMinPid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return productMinPid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				productMinPid = value;
			}
		}

		public static bool ComboIsCheckedType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return comboIsCheckedType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				comboIsCheckedType = value;
			}
		}

		public static bool AcceptTerms
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return acceptTerms;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				acceptTerms = value;
			}
		}

		public static bool ApiIsTest
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return apiIsTest;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				apiIsTest = value;
			}
		}

		public static bool IsClickVerifyCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isClickVerifyCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isClickVerifyCode = value;
			}
		}

		public static string HttpComboGA
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return httpComboGA;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				httpComboGA = value;
			}
		}

		public static string OldPhone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldPhone;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oldPhone = value;
			}
		}

		public static string OldDiscount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldDiscount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oldDiscount = value;
			}
		}

		internal static ILogBase LogProt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return logProt;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				logProt = value;
			}
		}

		internal static IGABase GABasePort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return gaBasePort;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				gaBasePort = value;
			}
		}

		internal static IRegisters RegistersPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return registersPort;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				registersPort = value;
			}
		}

		internal static Dictionary<string, string> OldParamenter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldParamenter;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oldParamenter = value;
			}
		}

		/// <summary>
		/// Resets only the per-session values; ProductMinPid, ComboIsCheckedType, AcceptTerms,
		/// ApiIsTest and the three ports keep their values. Call it before reading OldParamenter so
		/// the dictionary is not null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitData()
		{
			try
			{
				IsClickVerifyCode = false;
				OldParamenter = new Dictionary<string, string>();
				OldDiscount = string.Empty;
				OldPhone = string.Empty;
				HttpComboGA = string.Empty;
			}
			catch (Exception ex)
			{
				LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(18388), ex);
			}
		}

		/// <summary>
		/// Replaces one entry in Application.Current.Resources so that dynamic resource references
		/// pick up the new value. The key is removed first when present, so adding a new key and
		/// replacing an old one follow the same path. Any failure, such as having no current
		/// Application, is caught and logged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetResource(string resourceKey, object resourceValue)
		{
			try
			{
				ResourceDictionary resources = Application.Current.Resources;
				resources.BeginInit();
				if (resources.Contains(resourceKey))
				{
					resources.Remove(resourceKey);
				}
				resources[resourceKey] = resourceValue;
				resources.EndInit();
			}
			catch (Exception ex)
			{
				LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(18428), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SolidColorBrush GetColorBrush(string color)
		{
			// The fallback brush is converted outside the try block, so a failure there would
			// reach the caller; only a bad color argument is caught.
			BrushConverter brushConverter = new BrushConverter();
			SolidColorBrush solidColorBrush = (SolidColorBrush)brushConverter.ConvertFromString(Obfuscator.ObfuscatedStrings.Get(18458));
			try
			{
				// When the argument cannot be parsed, the catch logs the error and the method
				// returns the fallback brush.
				solidColorBrush = (SolidColorBrush)brushConverter.ConvertFromString(color);
			}
			catch (Exception ex)
			{
				LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(18476), ex);
			}
			return solidColorBrush;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetStrColor(string color)
		{
			// Same fallback pattern as GetColorBrush: the default color is parsed first, and a bad
			// argument leaves it in place after logging.
			Color result = (Color)ColorConverter.ConvertFromString(Obfuscator.ObfuscatedStrings.Get(18506));
			try
			{
				result = (Color)ColorConverter.ConvertFromString(color);
			}
			catch (Exception ex)
			{
				LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(18524), ex);
			}
			return result;
		}

		/// <summary>
		/// The file name is resolved against the program's base directory, not the current working
		/// directory. Null JSON values are skipped, so the matching members of T keep their default
		/// values. A missing file or bad JSON is not caught here and reaches the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T ReadJson<T>(string jsonName)
		{
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, jsonName)), new JsonSerializerSettings
			{
				NullValueHandling = NullValueHandling.Ignore
			});
		}

		/// <summary>
		/// Joins the pairs in dictionary enumeration order. The first pair gets one leading
		/// separator and each later pair another, with a third string between key and value. For
		/// {a:1, b:2} the result is first + "a" + mid + "1" + next + "b" + mid + "2". An empty
		/// dictionary gives "", and a null dictionary throws at pairs.Count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetHttpPatamenter(Dictionary<string, string> pairs)
		{
			string query = "";
			if (pairs.Count > 0)
			{
				bool isFirst = true;
				foreach (KeyValuePair<string, string> pair in pairs)
				{
					query = (isFirst ? (Obfuscator.ObfuscatedStrings.Get(18550) + pair.Key + Obfuscator.ObfuscatedStrings.Get(18556) + pair.Value) : (query + Obfuscator.ObfuscatedStrings.Get(18562) + pair.Key + Obfuscator.ObfuscatedStrings.Get(18556) + pair.Value));
					isFirst = false;
				}
			}
			return query;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetHttpUrlStitch(string url)
		{
			// Plain concatenation, so any slash between the base address and url must already be
			// in one of them.
			return PurchaseApi.HttpUrl + url;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetHttpUrlStitchCommon(string url)
		{
			return PurchaseApi.HttpUrlCommon + url;
		}

		/// <summary>
		/// Returns "" for null or empty input. Otherwise it returns the text of the first array
		/// item whose key member equals key, or "" when no item matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReadJsonObjectKey(string json, string key)
		{
			if (string.IsNullOrEmpty(json))
			{
				return "";
			}
			string text = string.Empty;
			try
			{
				// The result is handled dynamically, so a top-level value that cannot be
				// enumerated fails at the conversion below and goes to the catch.
				object jsonObject = JsonConvert.DeserializeObject(json);
				// Each call site is built once, on first use, and kept in JsonCallSites so later
				// calls reuse the binding.
				if (JsonCallSites.ToEnumerable == null)
				{
					JsonCallSites.ToEnumerable = CallSite<Func<CallSite, object, IEnumerable>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(CSharpBinderFlags.None, ResolveType(16777339), ResolveType(33554485)));
				}
				foreach (object item in JsonCallSites.ToEnumerable.Target(JsonCallSites.ToEnumerable, jsonObject))
				{
					if (JsonCallSites.IsTrue == null)
					{
						JsonCallSites.IsTrue = CallSite<Func<CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, ResolveType(33554485), new CSharpArgumentInfo[1]
						{
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
						}));
					}
					if (JsonCallSites.KeyEquals == null)
					{
						JsonCallSites.KeyEquals = CallSite<Func<CallSite, object, string, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.Equal, ResolveType(33554485), new CSharpArgumentInfo[2]
						{
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
						}));
					}
					if (JsonCallSites.KeyMember == null)
					{
						JsonCallSites.KeyMember = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, Obfuscator.ObfuscatedStrings.Get(18568), ResolveType(33554485), new CSharpArgumentInfo[1]
						{
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
						}));
					}
					// Reads the item's key member, compares it with key and tests the result for
					// truth; items that do not match are skipped.
					if (!JsonCallSites.IsTrue.Target(JsonCallSites.IsTrue, JsonCallSites.KeyEquals.Target(JsonCallSites.KeyEquals, JsonCallSites.KeyMember.Target(JsonCallSites.KeyMember, item), key)))
					{
						continue;
					}
					if (JsonCallSites.ToText == null)
					{
						JsonCallSites.ToText = CallSite<Func<CallSite, object, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(CSharpBinderFlags.None, ResolveType(16777225), ResolveType(33554485)));
					}
					if (JsonCallSites.InvokeStatic == null)
					{
						JsonCallSites.InvokeStatic = CallSite<Func<CallSite, Type, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, Obfuscator.ObfuscatedStrings.Get(18580), null, ResolveType(33554485), new CSharpArgumentInfo[2]
						{
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
						}));
					}
					Type staticType = ResolveType(16777311);
					if (JsonCallSites.ValueMember == null)
					{
						JsonCallSites.ValueMember = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, Obfuscator.ObfuscatedStrings.Get(18614), ResolveType(33554485), new CSharpArgumentInfo[1]
						{
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
						}));
					}
					// For the matching item, the value member is passed to a static method on the
					// resolved type, and the result is converted to string; the loop stops at the
					// first match.
					text = JsonCallSites.ToText.Target(JsonCallSites.ToText, JsonCallSites.InvokeStatic.Target(JsonCallSites.InvokeStatic, staticType, JsonCallSites.ValueMember.Target(JsonCallSites.ValueMember, item)));
					break;
				}
			}
			catch (Exception ex)
			{
				// Parse or binding failures are logged at Info level with only the exception
				// message. The method then returns whatever text held, which is "" unless a match
				// was already converted.
				LogProt?.Info(Obfuscator.ObfuscatedStrings.Get(18628) + ex.Message, new object[0]);
			}
			return text;
		}

		/// <summary>
		/// Reads a property from every instance of a WMI class; the last instance read decides the
		/// result. Only the text before the first '|' is kept, with a looked-up substring removed.
		/// Any failure, including a null property, returns "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ComputerOS_Version()
		{
			string osName = string.Empty;
			try
			{
				using ManagementClass managementClass = new ManagementClass(Obfuscator.ObfuscatedStrings.Get(18690));
				using ManagementObjectCollection instances = managementClass.GetInstances();
				foreach (ManagementObject instance in instances)
				{
					osName = instance[Obfuscator.ObfuscatedStrings.Get(18568)].ToString().Split(new char[1]
					{
						'|'
					})[0].Replace(Obfuscator.ObfuscatedStrings.Get(18736), "");
				}
				return osName;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The returned text depends only on Environment.Is64BitOperatingSystem, picking one of two
		/// looked-up strings. A third looked-up string is returned if anything in the try block
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ComputerNumber()
		{
			string result = string.Empty;
			try
			{
				using ManagementObjectSearcher searcher = new ManagementObjectSearcher(Obfuscator.ObfuscatedStrings.Get(18758));
				using ManagementObjectCollection collection = searcher.Get();
				collection.Cast<ManagementObject>().Select((ManagementObject x) => x.GetPropertyValue(Obfuscator.ObfuscatedStrings.Get(25554))).FirstOrDefault();
				string bitness;
				if (Environment.Is64BitOperatingSystem)
				{
					bitness = Obfuscator.ObfuscatedStrings.Get(18852);
				}
				else
				{
					bitness = Obfuscator.ObfuscatedStrings.Get(18844);
				}
				result = bitness;
			}
			catch
			{
				result = Obfuscator.ObfuscatedStrings.Get(18860);
			}
			return result;
		}

		/// <summary>
		/// Joins the OS text and the bitness text with a looked-up separator and trims whitespace
		/// at both ends. Both callees catch their own errors, and the preset default is returned
		/// only if the join itself throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ComputerInformation()
		{
			string information = Obfuscator.ObfuscatedStrings.Get(18872);
			try
			{
				information = (ComputerOS_Version() + Obfuscator.ObfuscatedStrings.Get(4962) + ComputerNumber()).Trim();
				return information;
			}
			catch
			{
				return information;
			}
		}

		/// <summary>
		/// Swaps the alpha part of a color for value. WPF formats a Color as "#AARRGGBB" (nine
		/// characters), so for "#FF112233" Substring(3, 6) gives "112233". That is prefixed with
		/// the looked-up string and value, and then parsed again. For a seven-character "#RRGGBB"
		/// form, Substring(1, 6) takes the RGB part instead. Any other length, or a value that does
		/// not parse, returns the input color unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color ColorAddTransparency(Color color, string value)
		{
			Color result = color;
			try
			{
				string colorText = "";
				if (color.ToString().Length == 7)
				{
					colorText = Obfuscator.ObfuscatedStrings.Get(18884) + value + color.ToString().Substring(1, 6);
				}
				else if (color.ToString().Length == 9)
				{
					colorText = Obfuscator.ObfuscatedStrings.Get(18884) + value + color.ToString().Substring(3, 6);
				}
				if (!string.IsNullOrEmpty(colorText))
				{
					result = (Color)ColorConverter.ConvertFromString(colorText);
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Turns an integer token into a runtime Type through TypeTokens.Resolve; ReadJsonObjectKey
		/// uses it for the types in its dynamic bindings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Type ResolveType(int token)
		{
			return Type.GetTypeFromHandle(Obfuscator.TypeTokens.Resolve(token));
		}

		/// <summary>
		/// Cache of the dynamic call sites used by ReadJsonObjectKey. The fields are null until
		/// first use, and once set they live for the whole process.
		/// </summary>
		private static class JsonCallSites
		{
			public static CallSite<Func<CallSite, object, object>> KeyMember;

			public static CallSite<Func<CallSite, object, string, object>> KeyEquals;

			public static CallSite<Func<CallSite, object, bool>> IsTrue;

			public static CallSite<Func<CallSite, object, object>> ValueMember;

			public static CallSite<Func<CallSite, Type, object, object>> InvokeStatic;

			public static CallSite<Func<CallSite, object, string>> ToText;

			public static CallSite<Func<CallSite, object, IEnumerable>> ToEnumerable;
		}
	}
}
