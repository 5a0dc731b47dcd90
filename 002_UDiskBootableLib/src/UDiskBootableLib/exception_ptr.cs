/*
 * exception_ptr is an opaque 16-byte value whose copying and destruction both go through Module1
 * on raw pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
	internal struct exception_ptr
	{
		private long data;

		[SpecialName]
		public static unsafe void CopyFrom(exception_ptr* destination, exception_ptr* source)
		{
			Module1.__ExceptionPtrCopy(destination, source);
		}

		[SpecialName]
		public static unsafe void Destroy(exception_ptr* pointer)
		{
			Module1.__ExceptionPtrDestroy(pointer);
		}
	}
}
