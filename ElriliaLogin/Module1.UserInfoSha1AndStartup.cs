/*
 * Provides the low-level helpers for two unmanaged vectors of 148-byte YYUserInfo and 112-byte
 * NextVerify records, a SHA-1 context, GC-handle links from native objects to managed LoginWrapper
 * and string objects, and the module load and unload path. The vector helpers size, allocate, move
 * and destroy elements by fixed byte strides. Backout guards track a half-built range so that it
 * can be destroyed if construction stops partway. The SHA-1 helpers reset the state, count input
 * bits and pad the final block before handing it to cuq. InitializeLanguageSupport stores a
 * failure message in a GC handle, raises the ani count and runs cwa, while DomainUnload and
 * CleanupAfterFailedLoad lower that same count; the lock helpers count references to a shared
 * monitor object.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Stores _Parg as a 32-bit pointer in the first field of c and returns c; SendSmsEventPtrArrow, KickOffEventPtrArrow and RefreshPicEventPtrArrow
    /// read such a field back.
    /// </summary>
    internal static unsafe std.qf* InitNextVerifyConstIterator(std.qf* c, udbauth.NextVerify* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)c = (int)_Parg;

        return c;
    }

    /// <summary>
    /// Reads the first 32-bit field back as the element address. The cast through int keeps
    /// addresses as 32-bit values, so this layout only holds where pointers are 32 bits wide.
    /// </summary>
    internal static unsafe udbauth.SendSmsEvent* SendSmsEventPtrArrow(std.qg* c)
    {
        return (udbauth.SendSmsEvent*)(*(int*)c);
    }

    internal static unsafe udbauth.KickOffEvent* KickOffEventPtrArrow(std.qi* c)
    {
        return (udbauth.KickOffEvent*)(*(int*)c);
    }

    internal static unsafe udbauth.RefreshPicEvent* RefreshPicEventPtrArrow(std.qj* c)
    {
        return (udbauth.RefreshPicEvent*)(*(int*)c);
    }

    /// <summary>
    /// Returns the vector's own address typed as its allocator, so the allocator is viewed at
    /// offset 0 of the vector. UserInfoPairAllocatorOf and the Const forms below do the same.
    /// </summary>
    internal static unsafe std.qt* UserInfoAllocatorOf(std.qp* c)
    {
        return (std.qt*)c;
    }

    internal static unsafe void OrphanUserInfoRange(std.qp* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last)
    {
        return;
    }

    /// <summary>
    /// Runs cnt on each element from _First up to, but not including, _Last. An empty range (_First
    /// equal to _Last) does nothing.
    /// </summary>
    internal static unsafe void DestroyUserInfoRange(std.qp* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last)
    {
        var d = _First;
        if (d != _Last)
        {
            do
            {
                cnt(d);
                // Advances by the 148-byte element size. _Last must lie a whole number of elements
                // after _First, or the loop walks past it and never stops.
                d = (udbauth.YYUserInfo*)((nint)d + 148);
            }
            while (d != _Last);
        }

        return;
    }

    internal static unsafe std.qu* NextVerifyAllocatorOf(std.qq* c)
    {
        return (std.qu*)c;
    }

    internal static unsafe void OrphanNextVerifyRange(std.qq* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last)
    {
        return;
    }

    /// <summary>
    /// Same as DestroyUserInfoRange, for 112-byte elements.
    /// </summary>
    internal static unsafe void DestroyNextVerifyRange(std.qq* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last)
    {
        var d = _First;
        if (d != _Last)
        {
            do
            {
                cmr(d);
                d = (udbauth.NextVerify*)((nint)d + 112);
            }
            while (d != _Last);
        }

        return;
    }

    internal static unsafe std.qt* UserInfoPairAllocatorOf(std.qy* c)
    {
        return (std.qt*)c;
    }

    internal static unsafe std.qu* NextVerifyPairAllocatorOf(std.qz* c)
    {
        return (std.qu*)c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringNotEqualsCString([NotNull] std.cn* _Left, [NotNull] sbyte* _Right)
    {
        // True when the strings differ; StringsEqual is the equality form.
        return (byte)((!TraitsEqual(_Left, _Right)) ? (1) : (0)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsEqual([NotNull] std.cn* _Left, [NotNull] std.cn* _Right)
    {
        return TraitsEqual(_Left, _Right);
    }

    internal static unsafe udbauth.YYUserInfo* ForwardUserInfo(udbauth.YYUserInfo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe udbauth.YYUserInfo* UnfancyUserInfo(udbauth.YYUserInfo* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Builds the element at _Ptr from c through cnq, while ConstructUserInfoFrom uses dco for the
    /// same arguments.
    /// </summary>
    internal static unsafe void ConstructUserInfo([NotNull] std.qt* __unnamed000, udbauth.YYUserInfo* _Ptr, [NotNull] udbauth.YYUserInfo* c)
    {
        cnq(_Ptr, c);
        return;
    }

    /// <summary>
    /// Zeroes all three 32-bit fields. With both the start at offset 0 and the storage end at
    /// offset 8 at zero, UserInfoVectorCapacity reports 0 for the new pair.
    /// </summary>
    internal static unsafe std.qy* InitUserInfoPair(std.qy* c, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    internal static unsafe std.rd* csg(std.rd* _Val)
    {
        return _Val;
    }

    internal static unsafe udbauth.NextVerify* ForwardNextVerify(udbauth.NextVerify* _Arg)
    {
        return _Arg;
    }

    internal static unsafe udbauth.NextVerify* NextVerifyToAddress(udbauth.NextVerify* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void ConstructNextVerify([NotNull] std.qu* __unnamed000, udbauth.NextVerify* _Ptr, [NotNull] udbauth.NextVerify* c)
    {
        cmg(_Ptr, c);
        return;
    }

    internal static unsafe std.qz* InitNextVerifyPair(std.qz* c, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    /// <summary>
    /// Walks the range with the same 148-byte stride and cnt call as DestroyUserInfoRange, and has
    /// the same rule that _Last must be a whole number of elements past _First.
    /// </summary>
    internal static unsafe void DestroyUserInfoElements(udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last, [NotNull] std.qt* _Al)
    {
        var d = _First;
        if (d != _Last)
        {
            do
            {
                cnt(d);
                d = (udbauth.YYUserInfo*)((nint)d + 148);
            }
            while (d != _Last);
        }

        return;
    }

    internal static unsafe void DestroyNextVerifyElements(udbauth.NextVerify* _First, udbauth.NextVerify* _Last, [NotNull] std.qu* _Al)
    {
        var d = _First;
        if (d != _Last)
        {
            do
            {
                cmr(d);
                d = (udbauth.NextVerify*)((nint)d + 112);
            }
            while (d != _Last);
        }

        return;
    }

    /// <summary>
    /// Zeroes the three 32-bit fields of the object, in the same way as InitUserInfoPair and csx.
    /// </summary>
    internal static unsafe std.rj* cso(std.rj* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    internal static unsafe uint CalculateUserInfoGrowth(std.qp* c, uint _Newsize)
    {
        // Current capacity is the byte span from the start field (offset 0) to the storage-end
        // field (offset 8), divided by the 148-byte element size.
        var d = ((uint)((*(int*)((nint)c + 8) - *(int*)c) / 148));
        const uint i = 29020049;
        var n = d >> 1;
        // Grows by half again only when that cannot pass the maximum count. For example, capacity
        // 10 gives 15, so a request for 12 returns 15 and a request for 20 returns 20. Near the
        // limit, the requested size is returned unchanged.
        if (d <= (i - n))
        {
            var grown = (n + d);
            if (grown >= _Newsize)
            {
                _Newsize = grown;
            }
        }

        return _Newsize;
    }

    internal static unsafe void UmoveIfNoexceptUserInfos(std.qp* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last, udbauth.YYUserInfo* _Dest)
    {
        var d = (std.qt*)c;
        cto(_First, _Last, _Dest, d);
        return;
    }

    internal static unsafe udbauth.YYUserInfo* UmoveUserInfos(std.qp* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last, udbauth.YYUserInfo* _Dest)
    {
        var d = (std.qt*)c;
        return cto(_First, _Last, _Dest, d);
    }

    internal static unsafe uint UserInfoVectorMaxSize(std.qp* c)
    {
        // 29020049 is the largest element count whose byte size fits in 32 bits: 29020049 × 148 =
        // 4,294,967,252, and one more element would pass 2^32 − 1.
        const uint d = 29020049;
        return d;
    }

    internal static unsafe udbauth.YYUserInfo* AllocateUserInfos([NotNull] std.qt* c, uint _Count)
    {
        const uint i = 29020049;
        // Counts above the 32-bit limit go to aor before any byte size is computed.
        if (_Count > i)
        {
            aor();
        }

        var n = _Count * 148;
        void* cp;
        // Requests of 4096 bytes or more go to AllocateAligned. For example, 27 elements (3996
        // bytes) use @new, and 28 elements (4144 bytes) use AllocateAligned. A count of zero
        // allocates nothing and returns null.
        if (n >= 4096)
        {
            cp = AllocateAligned(n);
        }
        else
        {
            if (n == 0)
            {
                cp = null;
            }
            else
            {
                cp = @new(n);
            }
        }

        return ((udbauth.YYUserInfo*)(cp));
    }

    internal static unsafe std.qt* GetUserInfoAllocator(std.qt* c)
    {
        return c;
    }

    internal static unsafe std.rd* csx(std.rd* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    internal static unsafe uint CalculateNextVerifyGrowth(std.qq* c, uint _Newsize)
    {
        // Same growth rule as CalculateUserInfoGrowth, with 112-byte elements. For example,
        // capacity 8 grows to 12, which replaces a request for 9 but not a request for 13.
        var d = ((uint)((*(int*)((nint)c + 8) - *(int*)c) / 112));
        const uint i = 38347922;
        var n = d >> 1;
        if (d <= (i - n))
        {
            var grown = (n + d);
            if (grown >= _Newsize)
            {
                _Newsize = grown;
            }
        }

        return _Newsize;
    }

    internal static unsafe void UmoveIfNoexceptNextVerifies(std.qq* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last, udbauth.NextVerify* _Dest)
    {
        var d = (std.qu*)c;
        ctq(_First, _Last, _Dest, d);
        return;
    }

    internal static unsafe udbauth.NextVerify* UmoveNextVerifies(std.qq* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last, udbauth.NextVerify* _Dest)
    {
        var d = (std.qu*)c;
        return ctq(_First, _Last, _Dest, d);
    }

    internal static unsafe uint NextVerifyVectorMaxSize(std.qq* c)
    {
        // 38347922 × 112 = 4,294,967,264 is the largest multiple of 112 that fits in 32 bits, so
        // this is the top NextVerify count.
        const uint d = 38347922;
        return d;
    }

    internal static unsafe udbauth.NextVerify* AllocateNextVerifies([NotNull] std.qu* c, uint _Count)
    {
        const uint i = 38347922;
        if (_Count > i)
        {
            aor();
        }

        var n = _Count * 112;
        void* cp;
        // The threshold is the same 4096 bytes: 36 elements (4032 bytes) use @new, and 37 elements
        // (4144 bytes) use AllocateAligned.
        if (n >= 4096)
        {
            cp = AllocateAligned(n);
        }
        else
        {
            if (n == 0)
            {
                cp = null;
            }
            else
            {
                cp = @new(n);
            }
        }

        return ((udbauth.NextVerify*)(cp));
    }

    internal static unsafe std.qu* GetNextVerifyAllocator([NotNull] std.qu* c)
    {
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TraitsEqual([NotNull] std.cn* c, [NotNull] std.cn* _Right)
    {
        sbyte* right;
        // When the 32-bit field at offset 20 is below 16, the characters sit inside the object
        // itself. Otherwise the first field holds their address. Both operands are resolved this
        // way.
        if (16u > (uint)(*(int*)((nint)_Right + 20)))
        {
            right = (sbyte*)_Right;
        }
        else
        {
            right = (sbyte*)(*(int*)_Right);
        }

        sbyte* left;
        if (16u > (uint)(*(int*)((nint)c + 20)))
        {
            left = (sbyte*)c;
        }
        else
        {
            left = (sbyte*)(*(int*)c);
        }

        // Lengths come from offset 16 and are compared first, so strings of different length
        // return false without reading any bytes. Two empty strings skip the loop and compare
        // equal.
        var length = (uint)(*(int*)((nint)c + 16));
        if ((int)length != *(int*)((nint)_Right + 16))
        {
            return false;
        }

        // Compares byte by byte and stops at the first difference. For example, "abc" against
        // "abd" has equal lengths of 3 and fails at index 2.
        for (uint k = 0; k < length; k++)
        {
            if (*(byte*)(left + k) != *(byte*)(right + k))
            {
                return false;
            }
        }

        return true;
    }

    internal static unsafe std.qt* ConstUserInfoAllocatorOf([NotNull] std.qp* c)
    {
        return (std.qt*)c;
    }

    internal static unsafe void UmoveIfNoexceptUserInfosTagged(std.qp* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last, udbauth.YYUserInfo* _Dest, std.y __unnamed003)
    {
        var d = (std.qt*)c;
        cto(_First, _Last, _Dest, d);
        return;
    }

    internal static unsafe uint UserInfoVectorCapacity(std.qp* c)
    {
        // For example, a start address of 0x1000 and a storage end of 0x1000 + 1480 give a
        // capacity of 10.
        return ((uint)((*(int*)((nint)c + 8) - *(int*)c) / 148));
    }

    internal static unsafe uint UserInfoAllocatorMaxSize([NotNull] std.qt* A_0)
    {
        const uint t = 29020049;
        return t;
    }

    internal static unsafe std.qu* ConstNextVerifyAllocatorOf([NotNull] std.qq* c)
    {
        return (std.qu*)c;
    }

    internal static unsafe void UmoveIfNoexceptNextVerifiesTagged(std.qq* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last, udbauth.NextVerify* _Dest, std.y __unnamed003)
    {
        var d = (std.qu*)c;
        ctq(_First, _Last, _Dest, d);
        return;
    }

    internal static unsafe uint NextVerifyVectorCapacity(std.qq* c)
    {
        return ((uint)((*(int*)((nint)c + 8) - *(int*)c) / 112));
    }

    internal static unsafe uint NextVerifyAllocatorMaxSize([NotNull] std.qu* A_0)
    {
        const uint t = 38347922;
        return t;
    }

    internal static unsafe std.qt* ConstUserInfoPairAllocatorOf([NotNull] std.qy* c)
    {
        return (std.qt*)c;
    }

    internal static unsafe std.qu* ConstNextVerifyPairAllocatorOf([NotNull] std.qz* c)
    {
        return (std.qu*)c;
    }

    internal static unsafe void DestroyUserInfo([NotNull] std.qt* __unnamed000, udbauth.YYUserInfo* _Ptr)
    {
        cnt(_Ptr);
        return;
    }

    internal static unsafe void DestroyNextVerify([NotNull] std.qu* __unnamed000, udbauth.NextVerify* _Ptr)
    {
        cmr(_Ptr);
        return;
    }

    internal static uint GetBytesForUserInfos(uint _Count)
    {
        // With the count capped at the 32-bit limit, count × 148 stays within a uint (at most
        // 4,294,967,252).
        if (_Count > 29020049)
        {
            aor();
        }

        return _Count * 148;
    }

    internal static uint GetBytesForNextVerifies(uint _Count)
    {
        if (_Count > 38347922)
        {
            aor();
        }

        return _Count * 112;
    }

    /// <summary>
    /// Always runs cnt on the element. The storage itself is released, as 148 bytes, only when bit
    /// 0 of A_0 is set. For example, A_0 = 1 destroys and frees, while A_0 = 0 only destroys. The
    /// same pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteUserInfo(udbauth.YYUserInfo* c, uint A_0)
    {
        cnt(c);
        var t = A_0 & 1;
        if (((int)t) != 0)
        {
            delete((void*)c, 148);
        }

        return ((void*)(c));
    }

    internal static unsafe void* DeleteNextVerify(udbauth.NextVerify* c, uint A_0)
    {
        cmr(c);
        var t = A_0 & 1;
        if (((int)t) != 0)
        {
            delete((void*)c, 112);
        }

        return ((void*)(c));
    }

    /// <summary>
    /// Copies the end field (offset 4) over the start field, so a later DestroyNextVerifyBackout
    /// sees an empty range. The end address is returned.
    /// </summary>
    internal static unsafe udbauth.NextVerify* ReleaseNextVerifyBackout([NotNull] std.rm* c)
    {
        var d = *(int*)((nint)c + 4);
        *(int*)c = d;
        return (udbauth.NextVerify*)d;
    }

    /// <summary>
    /// Destroys each NextVerify from the guard's start (offset 0) to its current end (offset 4).
    /// This removes the elements built so far, unless a release has already made the range empty.
    /// </summary>
    internal static unsafe void DestroyNextVerifyBackout([NotNull] std.rm* c)
    {
        var d = (udbauth.NextVerify*)(*(int*)((nint)c + 4));
        udbauth.NextVerify* i;
        i = (udbauth.NextVerify*)(*(int*)c);
        if (i != d)
        {
            do
            {
                cmr(i);
                i = (udbauth.NextVerify*)((nint)i + 112);
            }
            while (i != d);
        }

        return;
    }

    /// <summary>
    /// Start and end both begin at _Dest, so the guarded range is empty until
    /// EmplaceNextVerifyBackout adds elements. The allocator address is kept at offset 8.
    /// </summary>
    internal static unsafe std.rm* InitNextVerifyBackout(std.rm* c, udbauth.NextVerify* _Dest, std.qu* _Al_)
    {
        *(int*)c = (int)_Dest;
        *(int*)((nint)c + 4) = (int)_Dest;
        *(int*)((nint)c + 8) = (int)_Al_;
        return c;
    }

    /// <summary>
    /// Hands off the built range. Copying the end mark over the start empties the guard's range, so
    /// DestroyUserInfoBackout then destroys nothing, and the end is returned.
    /// </summary>
    internal static unsafe udbauth.YYUserInfo* ReleaseUserInfoBackout([NotNull] std.rn* c)
    {
        var d = *(int*)((nint)c + 4);
        *(int*)c = d;
        return (udbauth.YYUserInfo*)d;
    }

    internal static unsafe void DestroyUserInfoBackout([NotNull] std.rn* c)
    {
        var d = (udbauth.YYUserInfo*)(*(int*)((nint)c + 4));
        udbauth.YYUserInfo* i;
        i = (udbauth.YYUserInfo*)(*(int*)c);
        if (i != d)
        {
            do
            {
                cnt(i);
                i = (udbauth.YYUserInfo*)((nint)i + 148);
            }
            while (i != d);
        }

        return;
    }

    /// <summary>
    /// Sets up a guard with start and end at _Dest and the allocator at offset 8. Elements are then
    /// appended with EmplaceUserInfoBackout and kept or destroyed through the Release and Destroy
    /// forms.
    /// </summary>
    internal static unsafe std.rn* InitUserInfoBackout(std.rn* c, udbauth.YYUserInfo* _Dest, std.qt* _Al_)
    {
        *(int*)c = (int)_Dest;
        *(int*)((nint)c + 4) = (int)_Dest;
        *(int*)((nint)c + 8) = (int)_Al_;
        return c;
    }

    internal static unsafe udbauth.YYUserInfo* UserInfoToAddress(udbauth.YYUserInfo* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe udbauth.YYUserInfo* MoveUserInfo(udbauth.YYUserInfo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void EmplaceUserInfoBackout([NotNull] std.rn* c, udbauth.YYUserInfo* d)
    {
        // Builds the new element at the current end through dco, then moves the end forward by 148
        // bytes. If dco does not return, the end still covers only the elements already built.
        dco((udbauth.YYUserInfo*)(*(int*)((nint)c + 4)), d);
        *(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 148;
    }

    internal static unsafe udbauth.NextVerify* UnfancyNextVerifyPointer(udbauth.NextVerify* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe udbauth.NextVerify* MoveNextVerify(udbauth.NextVerify* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds at the guard's end through dcp and then advances the end by 112 bytes, so the destroy
    /// form covers exactly the elements that were completed.
    /// </summary>
    internal static unsafe void EmplaceNextVerifyBackout([NotNull] std.rm* c, udbauth.NextVerify* d)
    {
        dcp((udbauth.NextVerify*)(*(int*)((nint)c + 4)), d);
        *(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 112;
    }

    internal static unsafe udbauth.YYUserInfo* ForwardUserInfoArg(udbauth.YYUserInfo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructUserInfoFrom([NotNull] std.qt* __unnamed000, udbauth.YYUserInfo* _Ptr, [NotNull] udbauth.YYUserInfo* c)
    {
        dco(_Ptr, c);
        return;
    }

    internal static unsafe udbauth.NextVerify* ForwardNextVerifyArg(udbauth.NextVerify* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructNextVerifyFrom([NotNull] std.qu* __unnamed000, udbauth.NextVerify* _Ptr, [NotNull] udbauth.NextVerify* c)
    {
        dcp(_Ptr, c);
        return;
    }

    /// <summary>
    /// Clears the 64-bit bit count at offsets 24 and 28 and the buffered-byte index at offset 96.
    /// It then loads the five standard SHA-1 initial hash words into offsets 4 to 20.
    /// </summary>
    internal static unsafe void Sha1Reset(SHA1* c)
    {
        *(int*)((nint)c + 24) = 0;
        *(int*)((nint)c + 28) = 0;
        *(int*)((nint)c + 96) = 0;
        *(int*)((nint)c + 4) = 1732584193;
        *(int*)((nint)c + 8) = -271733879;
        *(int*)((nint)c + 12) = -1732584194;
        *(int*)((nint)c + 16) = 271733878;
        *(int*)((nint)c + 20) = -1009589776;
        return;
    }

    /// <summary>
    /// Keeps the message length in bits as a 64-bit value split over two words: the low word at
    /// offset 24 and the high word at offset 28. It also stores nDealDataLen at offset 96, which
    /// Sha1Final uses as the pad position.
    /// </summary>
    internal static unsafe void Sha1CountBytes(SHA1* c, int nDealDataLen)
    {
        *(int*)((nint)c + 96) = nDealDataLen;
        *(int*)((nint)c + 24) = *(int*)((nint)c + 24) + (nDealDataLen << 3);
        // An unsigned wrap in the low word shows up as the new value being smaller than the bits
        // added; that carry goes into the high word. For example, a low word of 0xFFFFFFF8 plus 16
        // bits becomes 8, which is below 16, so the high word gains 1. The following step adds
        // nDealDataLen >> 29, the top three bits lost in the shift by 3.
        if (unchecked((uint)(*(int*)((nint)c + 24))) < unchecked((uint)(nDealDataLen << 3)))
        {
            *(int*)((nint)c + 28) = *(int*)((nint)c + 28) + 1;
        }

        *(int*)((nint)c + 28) = *(int*)((nint)c + 28) + (int)(((uint)(nDealDataLen))
             >> 29);
        return;
    }

    internal static unsafe void Sha1Final(SHA1* c)
    {
        // The 64-byte block buffer starts at offset 32. A byte 0x80 goes at the current position,
        // and zeros follow up to index 56, which leaves 8 bytes for the length.
        var d = *(int*)((nint)c + 96);
        // From index 56 on there is no room for both the 0x80 byte and the 8-byte length. The
        // block is zero-filled to 64 and passed to cuq before the final block is prepared.
        if (d > 55)
        {
            *(sbyte*)((nint)c + (d + 32)) = unchecked((sbyte)(128));
            *(int*)((nint)c + 96) = *(int*)((nint)c + 96) + 1;
            var i = *(int*)((nint)c + 96);
            if (i < 64)
            {
                do
                {
                    *(sbyte*)((nint)c + (i + 32)) = 0;
                    *(int*)((nint)c + 96) = *(int*)((nint)c + 96) + 1;
                    i = *(int*)((nint)c + 96);
                }
                while (i < 64);
            }

            cuq(c);
            // The second fill to index 56 runs only if the position read after cuq is below 56.
            if (*(int*)((nint)c + 96) < 56)
            {
                do
                {
                    *(sbyte*)(*(int*)((nint)c + 96) + (nint)c + 32) = 0;
                    *(int*)((nint)c + 96) = *(int*)((nint)c + 96) + 1;
                    i = *(int*)((nint)c + 96);
                }
                while (i < 56);
            }
        }
        else
        {
            *(sbyte*)((nint)c + (d + 32)) = unchecked((sbyte)(128));
            *(int*)((nint)c + 96) = *(int*)((nint)c + 96) + 1;
            var i = *(int*)((nint)c + 96);
            if (i < 56)
            {
                do
                {
                    *(sbyte*)((nint)c + (i + 32)) = 0;
                    *(int*)((nint)c + 96) = *(int*)((nint)c + 96) + 1;
                    i = *(int*)((nint)c + 96);
                }
                while (i < 56);
            }
        }

        *(byte*)((nint)c + 88) = *(byte*)((nint)c + 31);
        *(byte*)((nint)c + 89) = *(byte*)((nint)c + 30);
        *(byte*)((nint)c + 90) = *(byte*)((nint)c + 29);
        *(sbyte*)((nint)c + 91) = unchecked((sbyte)(*(int*)((nint)c + 28)));
        *(byte*)((nint)c + 92) = *(byte*)((nint)c + 27);
        *(byte*)((nint)c + 93) = *(byte*)((nint)c + 26);
        *(byte*)((nint)c + 94) = *(byte*)((nint)c + 25);
        *(sbyte*)((nint)c + 95) = unchecked((sbyte)(*(int*)((nint)c + 24)));
        // The writes above place the 64-bit bit count at offsets 88 to 95, high word first and
        // each word big-endian. Byte 88 is the top byte of the high word (offset 31), and byte 95
        // is the low byte of the low word. For a 3-byte message the count is 24, so byte 95
        // becomes 0x18.
        cuq(c);
        return;
    }

    internal static unsafe uint Sha1RotateLeft(SHA1* c, int bits, uint word)
    {
        // For example, bits = 5 with word 0x80000001 gives 0x20 | 0x10 = 0x30. With bits = 0, C#
        // masks the shift by 32 to 0, so the word comes back unchanged.
        var d = ((word >> (32 - bits))
             | (word << bits));
        return d;
    }

    internal static unsafe void WatcherSendToApp(ElriliaLogin.ELRILIAWatcher* c, sbyte* data, uint length)
    {
        // The GC handle to the LoginWrapper sits at offset 4 of the watcher. The wrapper therefore
        // has to be rooted through InitGcRoot there before either Watcher send method is called.
        var d = GcRootTarget((sj*)((nint)c + 4));
        d.LoginSdkSendToApp(data, length);
        return;
    }

    internal static unsafe void WatcherSendToServer(ElriliaLogin.ELRILIAWatcher* c, ulong requestId, sbyte* data)
    {
        var d = GcRootTarget((sj*)((nint)c + 4));
        d.LoginSdkSendToServer(requestId, data);
        return;
    }

    internal static unsafe void WatcherSetDeveloper(ElriliaLogin.ELRILIAWatcher* c, [MarshalAs(UnmanagedType.U1)] bool developer)
    {
        return;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the 32-bit value kept in the first field and casts its target to
    /// LoginWrapper.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ElriliaLogin.LoginWrapper GcRootTarget(sj* c)
    {
        var d = new System.IntPtr(*(int*)c);
        return (ElriliaLogin.LoginWrapper)((System.Runtime.InteropServices.GCHandle)(d)).Target;
    }

    /// <summary>
    /// Frees the handle and zeroes the field, so the wrapper may be collected. After this the field
    /// no longer names a handle and must not be passed to GcRootTarget.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGcRoot(sj* c)
    {
        var d = new System.IntPtr(*(int*)c);
        ((System.Runtime.InteropServices.GCHandle)(d)).Free();
        *(int*)c = 0;
        return;
    }

    /// <summary>
    /// Allocates a normal GCHandle to the wrapper and keeps its 32-bit value in the first field.
    /// This keeps the wrapper alive until FreeGcRoot frees the handle.
    /// </summary>
    internal static unsafe sj* InitGcRoot(sj* c, ElriliaLogin.LoginWrapper t)
    {
        var d = System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(int*)c = (int)((System.IntPtr)d).ToPointer();
        return c;
    }

    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that " + "caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
        return;
    }

    /// <summary>
    /// Copies the native GUID layout field by field: a 32-bit value at 0, two 16-bit values at 4
    /// and 6, then the eight bytes at 8 to 15.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe System.Guid FromGuid(_GUID* guid)
    {
        return new System.Guid(unchecked((uint)(*(int*)guid)), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
    }

    /// <summary>
    /// Returns true only when __scrt_native_dllmain_reason is greater than 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        int d;
        if (__scrt_native_dllmain_reason > 1)
        {
            d = 1;
        }
        else
        {
            d = 0;
        }

        return d != 0;
    }

    [SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        int d;
        if ((cvi() && !anh)
             || (cvj() && !ano && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_not_attempted))
        {
            d = 1;
        }
        else
        {
            d = 0;
        }

        return (byte)(d) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool cvl()
    {
        return anf;
    }

    internal static void cvn()
    {
        anj = 0;
        return;
    }

    internal static void cvo()
    {
        anc = 0;
        return;
    }

    internal static void cvp()
    {
        anm = false;
        return;
    }

    internal static void cvq()
    {
        ann = b.Progress.Dormant;
        return;
    }

    internal static void cvr()
    {
        ank = b.Progress.Dormant;
        return;
    }

    internal static void cvs()
    {
        ana = b.Progress.Dormant;
        return;
    }

    internal static void cvt()
    {
        ane = b.Progress.Dormant;
        return;
    }

    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* c)
    {
        // The message is stored before cvm runs, so a failure inside cvm is reported by
        // InitializeLanguageSupport with this text.
        SetGcRootString((sl*)(c), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cvm();
        return;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void InitializeUninitializer(b.LanguageSupport* c)
    {
        // Sets its own failure message and then hooks DomainUnload to the uninitializer, so a
        // failed registration is reported with this text.
        SetGcRootString((sl*)(c), "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(DomainUnload);
        return;
    }

    [SecurityCritical]
    internal static void CallAppExitCallback()
    {
        _app_exit_callback();
        return;
    }

    /// <summary>
    /// Runs _exit_callback and clears anh and ano. When anl is set, it also calls _cexit and puts
    /// native startup back to not attempted. Returns 0 in every case.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        _exit_callback();
        anh = false;
        if (anl)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_not_attempted;
            anl = false;
        }

        ano = false;
        return 0;
    }

    [PrePrepareMethod]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object A_0, System.EventArgs A_1)
    {
        // Runs only while anj is nonzero, and only for the caller that flips anc from 0 to 1.
        // Repeated unload events therefore do the work once, until cvo sets anc back to 0.
        if (anj != 0 && Interlocked.Exchange(ref anc, 1) == 0)
        {
            // Takes the decrement result before calling the app exit callback, so cwd runs after
            // that callback, and only for the caller whose decrement brings ani to zero.
            var d = Interlocked.Decrement(ref ani) == 0;
            CallAppExitCallback();
            if (((byte)((d) ? (1) : (0))) != 0)
            {
                cwd();
            }
        }

        return;
    }

    /// <summary>
    /// Undoes a counted load after a failure; the decrement that reaches zero also runs cwd. Any
    /// exception during this cleanup is rethrown by ThrowNestedModuleLoadException together with the original failure.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void CleanupAfterFailedLoad([NotNull] b.LanguageSupport* c, System.Exception innerException)
    {
        try
        {
            var d = Interlocked.Decrement(ref ani) == 0;
            CallAppExitCallback();
            if (((byte)((d) ? (1) : (0))) != 0)
            {
                cwd();
            }
        }
        catch (System.Exception nested)
        {
            ThrowNestedModuleLoadException(innerException, nested);
        }
        catch
        {
            // Throws that are not System.Exception still produce a nested load exception, with no
            // nested exception attached.
            ThrowNestedModuleLoadException(innerException, null);
        }

        return;
    }

    /// <summary>
    /// Allocates the handle that holds the failure message, with no target. It must run before
    /// SetGcRootString or GcRootString are used on this object, and DestroyLanguageSupport frees
    /// it.
    /// </summary>
    [SecurityCritical]
    internal static unsafe b.LanguageSupport* InitLanguageSupport(b.LanguageSupport* c)
    {
        InitGcRootString((sl*)(c));
        return c;
    }

    [SecurityCritical]
    internal static unsafe void DestroyLanguageSupport([NotNull] b.LanguageSupport* c)
    {
        FreeGcRootString((sl*)(c));
        return;
    }

    /// <summary>
    /// Loads the module. The failure message is set before any work, so the catch blocks report it
    /// through GcRootString.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InitializeLanguageSupport(b.LanguageSupport* c)
    {
        var d = false;

        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetGcRootString((sl*)(c), "The C++ module failed to load.\n");

            // The increment and the flag are set inside a finally under a constrained region, so
            // no asynchronous abort lands between them. The flag then tells the catch blocks
            // whether CleanupAfterFailedLoad must undo the count.
            RuntimeHelpers.PrepareConstrainedRegions();
            try { }
            finally
            {
                Interlocked.Increment(ref ani);
                d = true;
            }

            // Everything cwa throws reaches the catch blocks, after the ani count has been raised.
            cwa(c);
        }
        catch (System.Exception ex)
        {
            if (d)
            {
                CleanupAfterFailedLoad(c, ex);
            }

            // The message is whatever SetGcRootString stored most recently. A step that stores its
            // own text before running, such as InitializeDefaultAppDomain, is therefore named in
            // the exception instead of the generic text.
            ThrowModuleLoadException(GcRootString((sl*)(c)), ex);
        }
        catch
        {
            if (d)
            {
                CleanupAfterFailedLoad(c, null);
            }

            ThrowModuleLoadException(GcRootString((sl*)(c)), null);
        }

        return;
    }

    [SecuritySafeCritical]
    internal static unsafe string GcRootString(sl* c)
    {
        // The first field holds the GCHandle value as a 32-bit int, placed there by
        // InitGcRootString.
        var d = new System.IntPtr(*(int*)c);
        return (string)((System.Runtime.InteropServices.GCHandle)(d)).Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle instead of allocating a new one. InitGcRootString
    /// must already have run on c.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe sl* SetGcRootString(sl* c, string t)
    {
        var d = new System.IntPtr(*(int*)c);
        var handle = (System.Runtime.InteropServices.GCHandle)(d);
        handle.Target = t;
        return c;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGcRootString(sl* c)
    {
        // Freeing the handle and zeroing the field ends the link to the string; the field must be
        // set again by InitGcRootString before further use.
        var d = new System.IntPtr(*(int*)c);
        ((System.Runtime.InteropServices.GCHandle)(d)).Free();
        *(int*)c = 0;
        return;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe sl* InitGcRootString(sl* c)
    {
        var d = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)c = (int)((System.IntPtr)d).ToPointer();
        return c;
    }

    [SecurityPermission(System.Security.Permissions.SecurityAction.Assert, UnmanagedCode = true)]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe int TerminateOnCxxException([NotNull] _EXCEPTION_POINTERS* pExPtrs)
    {
        // The first field of the exception pointers is the exception record, and the record's
        // first 32-bit field is its code. Codes other than 0xe06d7363 return 0 without any other
        // effect.
        var t = (EHExceptionRecord*)(*(int*)pExPtrs);
        if ((*(int*)t) != unchecked((int)0xe06d7363))
        {
            return 0;
        }

        *(int*)(__current_exception()) = (int)t;
        *(int*)(__current_exception_context()) = *(int*)((nint)pExPtrs + 4);
        terminate();
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
    {
        // Forwards to the overload that takes the count as uint.
        __ehvec_dtor(ptr, size, (uint)(count), destructor);
        return;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe System.ValueType GetLockHandle()
    {
        System.ValueType d;
        // A non-null aoa is turned back into a GCHandle and returned boxed as a ValueType;
        // otherwise the result is null.
        if (aoa != null)
        {
            var t = new System.IntPtr(aoa);
            var i = (System.ValueType)(System.Runtime.InteropServices.GCHandle.FromIntPtr(t));
            d = i;
        }
        else
        {
            d = null;
        }

        return d;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value)
    {
        // Clears aoa before cwq stores the new lock object.
        aoa = null;
        cwq(value);
        return;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LockExists()
    {
        int d;
        if (cwr() == null)
        {
            d = 0;
        }
        else
        {
            d = 1;
        }

        return (byte)(d) != 0;
    }

    /// <summary>
    /// Counts users of the lock object in aob. A call that finds no object makes one and resets the
    /// count first. Each call must be paired with ReleaseLockReference, which calls cws when the count falls back to
    /// zero.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AcquireLockReference()
    {
        if (!LockExists())
        {
            SetLockObject(new object());
            aob = 0;
        }

        aob = aob + 1;
        return;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseLockReference()
    {
        // Lowers the count set up by AcquireLockReference. For example, two acquires bring aob to
        // 2, and the second release brings it to 0 and calls cws.
        aob = aob - 1;
        if (aob == 0)
        {
            cws();
        }

        return;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        // Locks on whatever cwr() returns, so a lock object must exist. ExitLock has to follow on
        // the same thread, because Monitor.Exit throws for a thread that does not hold the lock.
        Monitor.Enter(cwr());
        return;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(cwr());
        return;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnterLockIfExists()
    {
        // Returns whether the lock was taken, so a caller can use that result to decide whether to
        // call ExitLock.
        var d = false;
        if (LockExists())
        {
            EnterLock();
            d = true;
        }

        return d;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ExitLockIfExists()
    {
        // Releases only when a lock object exists and reports whether it did; the calling thread
        // must hold the monitor for Monitor.Exit to succeed.
        var d = false;
        if (LockExists())
        {
            ExitLock();
            d = true;
        }

        return d;
    }
}
