/*
 * Shows a Direct3D 9 surface in WPF through a D3DImage. Each call to onCopySurfaceEvent first
 * creates the DirectX objects if the surface is not set up. It then attaches the surface as the
 * image's back buffer and marks the whole image dirty, all inside a Lock/Unlock pair. Assigning a
 * new image first detaches the old image's back buffer. Both Dispose paths go through ClearDX,
 * which releases the surface and then the D3D9 objects. Pixel size and window owner are plain
 * stored values.
 */
using System;
using System.Windows.Interop;

#pragma warning  disable 0108
#pragma warning  disable 0114
#pragma warning  disable 0169
#pragma warning  disable 0649
#pragma warning  disable 8071
namespace Zenterix
{
    public partial class DxImageHelper : IDisposable
    {
        /// <summary>
        /// The image being fed; it must be assigned before onCopySurfaceEvent runs, because that
        /// method calls Lock on it with no null check.
        /// </summary>
        D3DImage d3d_image_;

        unsafe IDirect3D9Ex* d3d9_;
        unsafe IDirect3DDevice9Ex* d3d9_device_;
        unsafe DxImageSurface* dximage_surface_;
        bool d3d9_device_init_ = false;
        /// <summary>
        /// Guards clearSurface so repeated clears do nothing; while it is false, onCopySurfaceEvent
        /// calls InitDX before using the surface.
        /// </summary>
        bool surface_init_ = false;

        uint pixel_width;
        uint pixel_height;

        IntPtr window_owner_;

        void ClearDX()
        {
            clearSurface();
            clearD3D9();
        }

        /// <summary>
        /// Frees the surface only when it was set up, and nulls the pointer so a second call cannot
        /// free it again.
        /// </summary>
        unsafe void clearSurface()
        {
            if (!surface_init_)
                return;

            if (dximage_surface_ != null)
            {
                Kernel32.delete(dximage_surface_, 12u);
                dximage_surface_ = null;
            }

            surface_init_ = false;
        }

        public D3DImage d3dimage_property_
        {
            get => d3d_image_;

            set
            {
                // Assigning the same instance again keeps its current back buffer.
                if (value == d3d_image_)
                    return;

                // A zero back buffer unhooks the outgoing image from the surface before the field
                // switches to the new image.
                if (d3d_image_ != null)
                {
                    IntPtr pSurface = IntPtr.Zero;

                    // SetBackBuffer之后pSurface就不要手动释放了，否则会crash
                    d3d_image_.SetBackBuffer(D3DResourceType.IDirect3DSurface9, pSurface);
                }

                d3d_image_ = value;
            }
        }

        public uint pixel_width_property_
        {
            get => pixel_width;

            set
            {
                pixel_width = value;
            }
        }

        public uint pixel_height_property_
        {
            get => pixel_height;

            set
            {
                pixel_height = value;
            }
        }

        public unsafe void onCopySurfaceEvent()
        {
            if (!surface_init_)
                InitDX();

            bool bLocked = false;
            System.Windows.Int32Rect rect = new System.Windows.Int32Rect();

            int height;
            int width;

            IntPtr pSurface;
            ulong t1;
            ulong t2;

            bLocked = false;
            t1 = Kernel32.GetTickCount64();

            // Every change to the D3DImage below happens between Lock and Unlock; Unlock runs
            // even when a step throws, so the image never stays locked.
            d3d_image_.Lock();
            bLocked = true;
            try
            {
                // This needs a set image; the guard at the top has made the surface (again after
                // ClearDX). Passing true as the third argument to SetBackBuffer lets
                // WPF fall back to software rendering.
                pSurface = new IntPtr(dximage_surface_->pSurface);
                //必须手动调用一下这个函数
                d3d_image_.SetBackBuffer(D3DResourceType.IDirect3DSurface9, pSurface, true);

                if (bLocked)
                {
                    height = d3d_image_.PixelHeight;
                    width = d3d_image_.PixelWidth;

                    // Covers the full image, for example 640x480 gives (0,0,640,480), so WPF
                    // redraws everything.
                    rect = new System.Windows.Int32Rect(0, 0, width, height);
                    d3d_image_.AddDirtyRect(rect);
                }
            }
            finally
            {
                d3d_image_.Unlock();
            }
            t2 = Kernel32.GetTickCount64() - t1;
        }

        public IntPtr window_owner_property_
        {
            get => window_owner_;

            set
            {
                window_owner_ = value;
            }
        }

        /// <summary>
        /// Alias that reads and writes the same field as window_owner_property_.
        /// </summary>
        public IntPtr WindowOwner { get => window_owner_property_; set => window_owner_property_ = value; }

        void release_obj()
        {
            ClearDX();
        }

        void finalize()
        {
            ClearDX();
        }

        /// <summary>
        /// Both branches end in ClearDX, so cleanup is the same whichever way it is called.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                finalize();
            }
            else
            {
                release_obj();
            }
        }

        /// <summary>
        /// 释放此对象的所有资源。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The resources are already freed here, so the GC is told to skip finalization for
            // this object.
            GC.SuppressFinalize(this);
        }
    }
}
