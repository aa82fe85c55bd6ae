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

    /// <summary>
    /// The presentation parameters CreateDeviceEx takes, in d3d9types.h order.
    /// </summary>
    public struct D3DPRESENT_PARAMETERS
    {
        public uint BackBufferWidth;
        public uint BackBufferHeight;
        public uint BackBufferFormat;
        public uint BackBufferCount;
        public uint MultiSampleType;
        public uint MultiSampleQuality;
        public uint SwapEffect;
        public IntPtr hDeviceWindow;
        public int Windowed;
        public int EnableAutoDepthStencil;
        public uint AutoDepthStencilFormat;
        public uint Flags;
        public uint FullScreen_RefreshRateInHz;
        public uint PresentationInterval;
    }

    internal static unsafe class D3D9
    {
        [DllImport("d3d9.dll")]
        public static extern int Direct3DCreate9Ex(uint SDKVersion, IDirect3D9Ex** ppD3D);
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
        const uint D3D_SDK_VERSION = 32;
        const uint D3DADAPTER_DEFAULT = 0;
        const uint D3DDEVTYPE_HAL = 1;
        const uint D3DCREATE_FPU_PRESERVE = 0x2;
        const uint D3DCREATE_MULTITHREADED = 0x4;
        const uint D3DCREATE_SOFTWARE_VERTEXPROCESSING = 0x20;
        const uint D3DSWAPEFFECT_DISCARD = 1;
        const uint D3DPRESENT_INTERVAL_IMMEDIATE = 0x80000000;
        const uint D3DFMT_X8R8G8B8 = 22;
        const uint D3DMULTISAMPLE_NONE = 0;

        /// <summary>
        /// Makes the Direct3D objects, then the surface.
        /// </summary>
        void InitDX()
        {
            initD3D9();
            initSurface();
        }

        /// <summary>
        /// Makes the Direct3D object, then a windowed device for the owner window, with the flags
        /// a WPF D3DImage needs (multithreaded, FPU preserved) and a 1x1 back buffer, since only
        /// the surface is shown.
        /// </summary>
        unsafe void initD3D9()
        {
            IDirect3D9Ex* d3d9;
            Marshal.ThrowExceptionForHR(D3D9.Direct3DCreate9Ex(D3D_SDK_VERSION, &d3d9));
            d3d9_ = d3d9;

            var parameters = new D3DPRESENT_PARAMETERS
            {
                BackBufferWidth = 1,
                BackBufferHeight = 1,
                SwapEffect = D3DSWAPEFFECT_DISCARD,
                hDeviceWindow = window_owner_,
                Windowed = 1,
                PresentationInterval = D3DPRESENT_INTERVAL_IMMEDIATE,
            };
            IDirect3DDevice9Ex* device;
            // IDirect3D9Ex::CreateDeviceEx: vtable slot 20 (IUnknown 0-2, IDirect3D9 3-16,
            // GetAdapterModeCountEx, EnumAdapterModesEx, GetAdapterDisplayModeEx).
            var createDeviceEx = (delegate* unmanaged[Stdcall]<IDirect3D9Ex*, uint, uint, IntPtr, uint, D3DPRESENT_PARAMETERS*, void*, IDirect3DDevice9Ex**, int>)d3d9_->lpVtbl[20];
            Marshal.ThrowExceptionForHR(createDeviceEx(d3d9_, D3DADAPTER_DEFAULT, D3DDEVTYPE_HAL, window_owner_,
                D3DCREATE_SOFTWARE_VERTEXPROCESSING | D3DCREATE_MULTITHREADED | D3DCREATE_FPU_PRESERVE, &parameters, null, &device));
            d3d9_device_ = device;
            d3d9_device_init_ = true;
        }

        /// <summary>
        /// Makes a pixel_width x pixel_height render target, held in a natively allocated
        /// DxImageSurface that clearSurface frees. Not lockable, as a 9Ex device shares it with WPF.
        /// </summary>
        unsafe void initSurface()
        {
            void* surface;
            // IDirect3DDevice9::CreateRenderTarget: vtable slot 28.
            var createRenderTarget = (delegate* unmanaged[Stdcall]<IDirect3DDevice9Ex*, uint, uint, uint, uint, uint, int, void**, IntPtr*, int>)d3d9_device_->lpVtbl[28];
            Marshal.ThrowExceptionForHR(createRenderTarget(d3d9_device_, pixel_width, pixel_height, D3DFMT_X8R8G8B8, D3DMULTISAMPLE_NONE, 0, 0, &surface, null));
            dximage_surface_ = (DxImageSurface*)NativeMemory.Alloc((nuint)sizeof(DxImageSurface));
            dximage_surface_->pSurface = surface;
            dximage_surface_->width = pixel_width;
            dximage_surface_->height = pixel_height;
            surface_init_ = true;
        }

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
