using System;
using System.Runtime.InteropServices;

namespace Zenterix
{
    /// <summary>
    /// Native Direct3D 9Ex interface; only ever held by pointer and released through COM.
    /// </summary>
    public unsafe struct IDirect3D9Ex
    {
        public void** lpVtbl;
    }

    /// <summary>
    /// Native Direct3D 9Ex device; only ever held by pointer and released through COM.
    /// </summary>
    public unsafe struct IDirect3DDevice9Ex
    {
        public void** lpVtbl;
    }

    /// <summary>
    /// The shared surface handed over by the renderer (12 bytes on the 32-bit layout).
    /// </summary>
    public unsafe struct DxImageSurface
    {
        public void* pSurface;
        public uint width;
        public uint height;
    }

    internal static unsafe class Kernel32
    {
        [DllImport("kernel32.dll")]
        public static extern ulong GetTickCount64();

        /// <summary>
        /// Frees native memory the renderer allocated for the object.
        /// </summary>
        public static void delete(void* p, uint size)
        {
            NativeMemory.Free(p);
        }
    }

    public partial class DxImageHelper
    {
        /// <summary>
        /// Releases the device, then the Direct3D object.
        /// </summary>
        unsafe void clearD3D9()
        {
            if (d3d9_device_ != null)
            {
                Marshal.Release(new IntPtr(d3d9_device_));
                d3d9_device_ = null;
            }

            if (d3d9_ != null)
            {
                Marshal.Release(new IntPtr(d3d9_));
                d3d9_ = null;
            }

            d3d9_device_init_ = false;
        }
    }
}
