/*
 * Static helpers: edit distance, a bit-mixing value function, colour packing, id generation,
 * embedded-resource loading, reflection and late-bound member access, and WinForms layout
 * suspension. The layout helpers share WalkControlTree and return IDisposable objects. A caller
 * suspends layout, does its work and resumes layout by disposing the object. The class keeps
 * shared static state: PrimeInteger, which CalculatePropertyValue reads; the Random that
 * GenerateId uses; and the stack trace that AssertCOMCallOnUiThread keeps.
 */
namespace TelleNia.Plugin.Shared
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using TelleNia.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class Utilities
    {
        /// <summary>
        /// Public and writable. CalculatePropertyValue reads it on every call, so changing it
        /// changes every later result.
        /// </summary>
        public static int PrimeInteger = 0x18d;
        private static Random random = new Random();
        private static StackTrace LastAssertedStackTrace;

        /// <summary>
        /// Dynamic-programming table where d[i,j] is the cost of turning the first i characters of
        /// s into the first j characters of t by deleting, inserting or substituting a character (a
        /// match costs 0). Example: "kitten" to "sitting" gives 3. An empty string gives the other
        /// string's length, and a null string throws.
        /// </summary>
        public static int LevenshteinDistance(string s, string t)
        {
            int[,] d = new int[s.Length + 1, t.Length + 1];
            for (int i = 0; i <= s.Length; i++)
            {
                d[i, 0] = i;
            }
            for (int j = 0; j <= t.Length; j++)
            {
                d[0, j] = j;
            }
            for (int i = 1; i <= s.Length; i++)
            {
                for (int j = 1; j <= t.Length; j++)
                {
                    int k = (t[j - 1] == s[i - 1]) ? 0 : 1;
                    int min = System.Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1);
                    d[i, j] = System.Math.Min(min, d[i - 1, j - 1] + k);
                }
            }
            return d[s.Length, t.Length];
        }

        /// <summary>
        /// The result is in 0..31. Bit 0 is 1 when value has fewer than four set bits. Bits 1-4 are
        /// the upper nibble of ((value&lt;&lt;4)+(value&gt;&gt;4)) XOR a byte derived from code. A
        /// code of 0 returns value unchanged.
        /// </summary>
        public static int CalculatePropertyValue(int value, int code)
        {
            if (code == 0)
            {
                return value;
            }
            int num = code % 4;
            // Codes below 8 are negated, and total counts the set bits of num2. The shift is
            // unsigned, so a negative num2 also reaches 0 (its sign bit is counted as a bit).
            int num2 = code < 8 ? -code : code;
            int total = 0;
            while (num2 != 0)
            {
                total += num2 & 1;
                num2 = (int)((uint)num2 >> 1);
            }
            // The shift count is code % 4. A result above 0x100 is passed through Modulo with
            // 0x101.
            int num3 = code << num;
            if (num3 > 0x100)
            {
                num3 = (int)Modulo((long)num3, (long)0x101);
            }
            // Worked example with code 5 and value 3: num=1, and num2=-5 has 31 set bits. num3=10,
            // so num4=(10*428-(1985>>4))&0xff = (4280-124)&0xff = 60. Value 3 has two set bits, so
            // num7=1. (48^60)&0xf0 is 0, so num8=0 and the result is 1.
            int num4 = ((num3 * (PrimeInteger + total)) - ((code * PrimeInteger) >> 4)) & 0xff;
            int num5 = value;
            int num6 = 0;
            while (num5 != 0)
            {
                num6 += num5 % 2;
                num5 = num5 >> 1;
            }
            int num7 = (num6 >= 4) ? 0 : 1;
            int num8 = ((((value << 4) + (value >> 4)) ^ num4) & 0xf0) >> 4;
            return num7 | (num8 << 1);
        }

        /// <summary>
        /// Packs red into bits 16-23, green into bits 8-15 and blue into bits 0-7, and drops alpha.
        /// For example, R=1, G=2, B=3 gives 0x010203.
        /// </summary>
        internal static int ConvertToRgb(Color c)
        {
            return (((c.R << 0x10) | (c.G << 8)) | c.B);
        }

        public static string GenerateId()
        {
            // The random part is 0 to 9999. The two time parts come from separate DateTime.Now
            // reads, and the number comes from the shared Random.
            return string.Format(Bootstrap2.AssemblyBootstrap.GetString(27136), DateTime.Now.ToString(Bootstrap2.AssemblyBootstrap.GetString(27150), CultureInfo.CurrentCulture), DateTime.Now.ToString(Bootstrap2.AssemblyBootstrap.GetString(27156), CultureInfo.CurrentCulture), random.Next(0x2710));
        }

        /// <summary>
        /// The name is looked up relative to the Utilities type's namespace.
        /// GetManifestResourceStream returns null when nothing matches, and the Icon and Image
        /// loaders below then throw.
        /// </summary>
        public static Stream GetResourceStream(string resourceName)
        {
            Assembly assembly = Assembly.GetAssembly(typeof(Utilities));
            return assembly.GetManifestResourceStream(typeof(Utilities), resourceName);
        }

        public static Icon GetResourceIcon(string resourceName)
        {
            return new Icon(GetResourceStream(resourceName));
        }

        public static Image GetResourceImage(string resourceName)
        {
            return Image.FromStream(GetResourceStream(resourceName));
        }

        /// <summary>
        /// The double is truncated toward zero to a long before formatting, so fractions of a byte
        /// are dropped.
        /// </summary>
        public static string GetByteString(double byteCount)
        {
            return VBStrings.FormatBytes((long)byteCount);
        }

        /// <summary>
        /// Maps 0-25 to 'A'-'Z' and 26 upward to '0' onward; for example, 26 gives '0' and 35 gives
        /// '9'.
        /// </summary>
        private static char GetCharacter(int x)
        {
            if (x < 26)
            {
                return Convert.ToChar((int)(0x41 + x));
            }
            return Convert.ToChar((int)((0x30 + x) - 0x1a));
        }

        /// <summary>
        /// Reads a non-public instance field or property by name through reflection. A missing
        /// member throws instead of returning a default value.
        /// </summary>
        public static T GetField<T>(object obj, string name)
        {
            return (T)obj.GetType().InvokeMember(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.GetProperty, null, obj, null);
        }

        /// <summary>
        /// Unlike GetField, any failure, including a missing method or a result that cannot be cast
        /// to T, yields default(T).
        /// </summary>
        public static T RunMethod<T>(object obj, string name, params object[] args)
        {
            try
            {
                return (T)obj.GetType().InvokeMember(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, obj, args);
            }
            catch { return default(T); }
        }

        /// <summary>
        /// Returns after the first element, so at most one item is pulled from the sequence. An
        /// empty sequence gives default(T) and false.
        /// </summary>
        public static bool TryGetFirst<T>(IEnumerable<T> list, out T retval)
        {
            foreach (T click in list)
            {
                retval = click;
                return true;
            }
            retval = default(T);
            return false;
        }

        public static bool IsSet(object e, object test)
        {
            // All three members are reached by late binding, so a missing member or a wrong type
            // fails only at run time. The value read from test maps to 1 only when it equals 1 and
            // to 0 otherwise. The late-bound result is compared with the first element of the
            // decoded data read from e.
            DecodedValue value2 = (DecodedValue)NewLateBinding.LateGet(e, null, Bootstrap2.AssemblyBootstrap.GetString(27172), new object[0], null, null, null);
            int num = (int)NewLateBinding.LateGet(test, null, Bootstrap2.AssemblyBootstrap.GetString(27248), new object[0], null, null, null);
            return ((bool)NewLateBinding.LateGet(null, typeof(Microsoft.Office.Core.MsoFalseTrue), Bootstrap2.AssemblyBootstrap.GetString(27270), new object[] { (int)((num == 1) ? 1 : 0) }, null, null, null) == value2.DecodedData_001_009[0]);
        }

        /// <summary>
        /// Only absolute URIs pass; a relative path or null gives false.
        /// </summary>
        public static bool IsValidUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri);
        }

        public static void OpenUrl(string sUrl)
        {
            // Shell execute lets the system's registered handler open the URL.
            Process.Start(new ProcessStartInfo(sUrl) { UseShellExecute = true });
        }

        /// <summary>
        /// Returns the value of the first entry in the .resources stream, or null when it has no
        /// entries. Disposing the reader also closes the stream.
        /// </summary>
        public static string GetResourceText(string resourceName)
        {
            using (ResourceReader rr = new ResourceReader(GetResourceStream(resourceName)))
            {
                IDictionaryEnumerator en = rr.GetEnumerator();
                if (en.MoveNext())
                {
                    return en.Value.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// GetIUnknownForObject adds a reference to the pointer it returns. The pointer is assigned
        /// in finally, so the caller receives it even when the cast throws, and must release it
        /// with Marshal.Release.
        /// </summary>
        public static T GetComInterface<T>(object obj, out IntPtr ptr)
        {
            IntPtr pUnk = Marshal.GetIUnknownForObject(obj);
            try
            {
                return (T)Marshal.GetObjectForIUnknown(pUnk);
            }
            finally
            {
                ptr = pUnk;
            }
        }

        internal static bool Equals<T>(T[] a, T[] b)
        {
            // Two null arrays are equal and a single null array is not; the reference comparison
            // covers both cases.
            if ((a == null) || (b == null))
            {
                return (a == b);
            }
            // Two non-null arrays are equal when they hold equal elements in the same order.
            return System.Linq.Enumerable.SequenceEqual(a, b);
        }

        /// <summary>
        /// Suspends layout on a control read through a late-bound member of c. On dispose, it
        /// resumes layout on the control read through another late-bound member, without forcing a
        /// layout pass. Failures on either side are swallowed, so a missing member just skips that
        /// step.
        /// </summary>
        internal static IDisposable DisableLayoutRecursive(Control c)
        {
            try
            {
                SuspendLayoutRecursive((Control)NewLateBinding.LateGet(c, null, Bootstrap2.AssemblyBootstrap.GetString(27332), new object[0], null, null, null));
            }
            catch
            {
            }
            return Dispose(delegate
            {
                try
                {
                    ResumeLayoutRecursive((Control)NewLateBinding.LateGet(c, null, Bootstrap2.AssemblyBootstrap.GetString(27352), new object[0], null, null, null), false);
                }
                catch
                {
                }
            });
        }
        /// <summary>
        /// Meant for a using block: each tree is suspended now, and disposing resumes every tree
        /// with performLayout true, so layout runs once at the end.
        /// </summary>
        internal static IDisposable DisableLayout(params Control[] controls)
        {
            foreach (Control control in controls)
            {
                SuspendLayoutRecursive(control);
            }
            return Dispose(delegate
            {
                foreach (Control control in controls)
                {
                    ResumeLayoutRecursive(control, true);
                }
            });
        }

        internal static void SuspendLayoutRecursive(Control c)
        {
            WalkControlTree(c, delegate (Control control)
            {
                control.SuspendLayout();
            }, null);
        }

        /// <summary>
        /// Suspension runs parent-first and resumption runs children-first, so each parent is
        /// resumed only after all its children are.
        /// </summary>
        internal static void ResumeLayoutRecursive(Control c, bool performLayout)
        {
            WalkControlTree(c, null, delegate (Control control)
            {
                control.ResumeLayout(performLayout);
            });
        }

        /// <summary>
        /// Walks up through the parents. Any hidden control on the way gives false; a null control
        /// gives true.
        /// </summary>
        internal static bool IsControlHierarchyVisible(Control control)
        {
            while (control != null)
            {
                if (!control.Visible)
                {
                    return false;
                }
                control = control.Parent;
            }
            return true;
        }

        /// <summary>
        /// The pre delegate runs before the children are visited and the post delegate after;
        /// either one may be null. The method recurses once per level of nesting.
        /// </summary>
        internal static void WalkControlTree(Control c, Action<Control> preRecursionDelegate, Action<Control> postRecursionDelegate)
        {
            if (preRecursionDelegate != null)
            {
                preRecursionDelegate(c);
            }
            foreach (Control control in c.Controls)
            {
                WalkControlTree(control, preRecursionDelegate, postRecursionDelegate);
            }
            if (postRecursionDelegate != null)
            {
                postRecursionDelegate(c);
            }
        }

        internal static IDisposable Dispose(CommonTypes.Action dispose)
        {
            return new DisposableAction(dispose);
        }

        /// <summary>
        /// Each read creates a new instance.
        /// </summary>
        internal static IDisposable EmptyDisposable
        {
            get
            {
                return new EmptyDisposableType();
            }
        }

        /// <summary>
        /// Traces of different depth never match. Frame 0 is the innermost call, so skipFrames
        /// removes the outermost frames from the comparison. Only line and column numbers are
        /// compared.
        /// </summary>
        private static bool Equals(StackTrace stackTrace1, StackTrace stackTrace2, int skipFrames)
        {
            if (stackTrace1.FrameCount != stackTrace2.FrameCount)
            {
                return false;
            }
            for (int i = 0; i < (stackTrace1.FrameCount - skipFrames); i++)
            {
                StackFrame frame = stackTrace1.GetFrame(i);
                StackFrame frame2 = stackTrace2.GetFrame(i);
                if ((frame.GetFileLineNumber() != frame2.GetFileLineNumber()) || (frame.GetFileColumnNumber() != frame2.GetFileColumnNumber()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs only when Debugger.IsGetCompareInfo is set. It captures a stack trace with file
        /// information and keeps it when it differs from the trace kept before.
        /// </summary>
        public static void AssertCOMCallOnUiThread()
        {
            if (TelleNia.VbaLibrary.Debugger.IsGetCompareInfo)
            {
                StackTrace trace = new StackTrace(true);
                if ((LastAssertedStackTrace == null) || !Equals(LastAssertedStackTrace, trace, 1))
                {
                    LastAssertedStackTrace = trace;
                }
            }
        }

    }
}
