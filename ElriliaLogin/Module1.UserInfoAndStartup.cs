/*
 * Maintains two native arrays of fixed-size records: 112-byte NextVerify and 148-byte YYUserInfo.
 * Each array is kept as three 4-byte slots holding the first element, the end of the used part and
 * the end of the allocation. The helpers size, grow, allocate, fill and destroy these arrays, and
 * backout objects guard partial construction until a Release call commits them. Native strings are
 * compared against C strings byte by byte, and native memory reaches managed objects through
 * GCHandles stored as 32-bit integers, such as the LoginWrapper that receives watcher traffic and
 * the error-message string of a LanguageSupport block. The rest sequences module startup and
 * shutdown: InitializeLanguageSupport counts the load in afd before calling bwz, and the unload
 * and failure paths decrement that shared counter, call the exit callback, and call bxc only when
 * the counter reaches zero.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Destroys every element from the first slot up to the used-end slot, 112 bytes at a time,
	/// then sets the used end back to the first element. The allocation and its capacity are kept.
	/// On an empty vector no element is touched.
	/// </summary>
	internal static unsafe void ClearNextVerifyVector(std.oi* c)
	{
		udbauth.NextVerify* value = (udbauth.NextVerify*)(*(uint*)((byte*)c + 4L));
		udbauth.NextVerify* ptr = *(udbauth.NextVerify**)c;
		if (ptr != value)
		{
			do
			{
				Module1.bof(ptr);
				ptr = (udbauth.NextVerify*)((byte*)ptr + 112L);
			}
			while (ptr != value);
		}
		*(int*)((byte*)c + 4L) = *(int*)c;
	}

	/// <summary>
	/// Delegates straight to EmplaceNextVerify, so it has the same fast path and full-array path.
	/// </summary>
	internal static unsafe void PushNextVerify(std.oi* c, udbauth.NextVerify* _Val)
	{
		Module1.EmplaceNextVerify(c, _Val);
	}

	/// <summary>
	/// Fast path applies when the used end at offset 4 differs from the allocation end at offset 8:
	/// bnv constructs the new element at the used end, which then advances by one 112-byte record.
	/// When the two are equal the array is full, and the vector, the current end and the value go
	/// to btm instead.
	/// </summary>
	internal static unsafe void EmplaceNextVerify(std.oi* c, udbauth.NextVerify* _Val)
	{
		std.oi* ptr = (std.oi*)((byte*)c + 4L);
		uint num = (uint)(*(int*)ptr);
		if (num != (uint)(*(int*)((byte*)c + 8L)))
		{
			udbauth.NextVerify** ptr2 = (udbauth.NextVerify**)ptr;
			Module1.bnv(*ptr2, _Val);
			*(int*)ptr2 = *(int*)ptr2 + 112;
			return;
		}
		Module1.btm(c, num, _Val);
	}

	/// <summary>
	/// Same in-place step as EmplaceNextVerify but without the capacity check. Callers must already
	/// know that offset 4 is below offset 8, or the record is written past the allocation.
	/// </summary>
	internal static unsafe void EmplaceNextVerifyUnchecked(std.oi* c, udbauth.NextVerify* _Val)
	{
		Module1.bnv(*(udbauth.NextVerify**)((byte*)c + 4L), _Val);
		*(int*)((byte*)c + 4L) = *(int*)((byte*)c + 4L) + 112;
	}

	/// <summary>
	/// Whole-vector teardown is left to bsv; this wrapper adds nothing.
	/// </summary>
	internal static unsafe void DestroyNextVerifyVector(std.oi* c)
	{
		Module1.bsv(c);
	}

	/// <summary>
	/// All three slots zero means an empty vector with no allocation: capacity and size both
	/// compute to zero, and ClearNextVerifyVector loops over nothing.
	/// </summary>
	internal static unsafe std.oi* InitNextVerifyVector(std.oi* c)
	{
		*(int*)c = 0;
		*(int*)((byte*)c + 4L) = 0;
		*(int*)((byte*)c + 8L) = 0;
		return c;
	}

	/// <summary>
	/// Runs bsf on the event, then frees its 144 bytes only when bit 0 of A_0 is set, so passing 0
	/// destroys without freeing. The same pointer is returned either way. The five deleters that
	/// follow repeat this pattern with their own destroy routine and size.
	/// </summary>
	internal static unsafe void* DeleteTimeoutEvent(udbauth.TimeoutEvent* c, uint A_0)
	{
		Module1.bsf(c);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete((void*)c, 144U);
		}
		return (void*)c;
	}

	internal static unsafe void* DeleteKickOffEvent(udbauth.KickOffEvent* c, uint A_0)
	{
		Module1.bsg(c);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete((void*)c, 168U);
		}
		return (void*)c;
	}

	internal static unsafe void* DeleteSendSmsEvent(udbauth.SendSmsEvent* c, uint A_0)
	{
		Module1.bsh(c);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete((void*)c, 136U);
		}
		return (void*)c;
	}

	internal static unsafe void* DeleteRegisterEvent(udbauth.RegisterEvent* c, uint A_0)
	{
		Module1.bsi(c);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete((void*)c, 192U);
		}
		return (void*)c;
	}

	internal static unsafe void* DeleteAnonymousEvent(udbauth.AnonymousEvent* c, uint A_0)
	{
		Module1.bsj(c);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete((void*)c, 216U);
		}
		return (void*)c;
	}

	internal static unsafe void* DeleteLoginEvent(udbauth.LoginEvent* c, uint A_0)
	{
		Module1.bsk(c);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete((void*)c, 544U);
		}
		return (void*)c;
	}

	/// <summary>
	/// An iterator is just the element address in one 4-byte slot; the container argument is not
	/// stored.
	/// </summary>
	internal static unsafe std.nz* InitNextVerifyIterator(std.nz* c, udbauth.NextVerify* A_0, std._Container_base0* A_1)
	{
		*(int*)c = (int)A_0;
		return c;
	}

	/// <summary>
	/// Empty: no check is made between the two iterators.
	/// </summary>
	internal static unsafe void CheckNextVerifyIteratorsCompatible(std.oa* c, std.oa* _Right)
	{
	}

	internal static unsafe udbauth.NextVerify* DerefNextVerifyConstIterator(std.oa* c)
	{
		return *(udbauth.NextVerify**)c;
	}

	internal static unsafe std.oa* InitNextVerifyConstIterator(std.oa* c, udbauth.NextVerify* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)c = (int)_Parg;
		return c;
	}

	/// <summary>
	/// Reads the stored KickOffEvent pointer from the holder's first slot, with no null check.
	/// </summary>
	internal static unsafe udbauth.KickOffEvent* KickOffEventPtrArrow(std.oc* c)
	{
		return *(udbauth.KickOffEvent**)c;
	}

	/// <summary>
	/// Returns the container's own address reinterpreted as the allocator; no allocator field is
	/// read. The other AllocatorOf helpers below do the same for their types.
	/// </summary>
	internal static unsafe std.oj* UserInfoAllocatorOf(std.oh* c)
	{
		return (std.oj*)c;
	}

	/// <summary>
	/// No-op: iterators are not tracked, so there is nothing to invalidate.
	/// </summary>
	internal static unsafe void OrphanUserInfoRange(std.oh* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last)
	{
	}

	/// <summary>
	/// Runs bpj on each 148-byte record from _First up to but not including _Last; equal pointers
	/// mean no calls. The loop tests only for equality, so _Last must be reachable from _First in
	/// whole 148-byte steps.
	/// </summary>
	internal static unsafe void DestroyUserInfoRange(std.oh* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last)
	{
		udbauth.YYUserInfo* ptr = _First;
		if (_First != _Last)
		{
			do
			{
				Module1.bpj(ptr);
				ptr = (udbauth.YYUserInfo*)((byte*)ptr + 148L);
			}
			while (ptr != _Last);
		}
	}

	internal static unsafe std.ok* NextVerifyAllocatorOf(std.oi* c)
	{
		return (std.ok*)c;
	}

	internal static unsafe void OrphanNextVerifyRange(std.oi* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last)
	{
	}

	/// <summary>
	/// Same walk as DestroyUserInfoRange, using bof and 112-byte steps.
	/// </summary>
	internal static unsafe void DestroyNextVerifyRange(std.oi* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last)
	{
		udbauth.NextVerify* ptr = _First;
		if (_First != _Last)
		{
			do
			{
				Module1.bof(ptr);
				ptr = (udbauth.NextVerify*)((byte*)ptr + 112L);
			}
			while (ptr != _Last);
		}
	}

	internal static unsafe std.oj* UserInfoPairAllocatorOf(std.ol* c)
	{
		return (std.oj*)c;
	}

	internal static unsafe std.ok* NextVerifyPairAllocatorOf(std.om* c)
	{
		return (std.ok*)c;
	}

	/// <summary>
	/// Negation of TraitsEqualCString, so it is true when the lengths differ or any byte differs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringNotEqualsCString(std.ds* _Left, sbyte* _Right)
	{
		return !Module1.TraitsEqualCString(_Left, _Right);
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
	/// Constructs at _Ptr through bpg; ConstructUserInfoFrom does the same placement through cbz
	/// instead. The allocator argument is ignored.
	/// </summary>
	internal static unsafe void ConstructUserInfo(std.oj* __unnamed000, udbauth.YYUserInfo* _Ptr, udbauth.YYUserInfo* _Args)
	{
		Module1.bpg(_Ptr, _Args);
	}

	/// <summary>
	/// Zeroes the three slots, leaving an empty user-info vector with no allocation.
	/// </summary>
	internal static unsafe std.ol* InitUserInfoPair(std.ol* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((byte*)c + 4L) = 0;
		*(int*)((byte*)c + 8L) = 0;
		return c;
	}

	internal static unsafe std.op* bti(std.op* _Val)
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

	/// <summary>
	/// Places a NextVerify at _Ptr through bnv, the same routine EmplaceNextVerify uses; the
	/// allocator argument is ignored.
	/// </summary>
	internal static unsafe void ConstructNextVerify(std.ok* __unnamed000, udbauth.NextVerify* _Ptr, udbauth.NextVerify* _Args)
	{
		Module1.bnv(_Ptr, _Args);
	}

	internal static unsafe std.om* InitNextVerifyPair(std.om* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((byte*)c + 4L) = 0;
		*(int*)((byte*)c + 8L) = 0;
		return c;
	}

	internal static unsafe std.ds* AddressOfString(std.ds* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Unlike DestroyUserInfoRange, this advances _First itself; the allocator argument is not
	/// used.
	/// </summary>
	internal static unsafe void DestroyUserInfoElements(udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last, std.oj* _Al)
	{
		if (_First != _Last)
		{
			do
			{
				Module1.bpj(_First);
				_First = (udbauth.YYUserInfo*)((byte*)_First + 148L);
			}
			while (_First != _Last);
		}
	}

	internal static unsafe void DestroyNextVerifyElements(udbauth.NextVerify* _First, udbauth.NextVerify* _Last, std.ok* _Al)
	{
		if (_First != _Last)
		{
			do
			{
				Module1.bof(_First);
				_First = (udbauth.NextVerify*)((byte*)_First + 112L);
			}
			while (_First != _Last);
		}
	}

	internal static unsafe void btr(std.fe* _Left, std.fe* _Right)
	{
	}

	internal static unsafe std.os* bts(std.os* c)
	{
		*(int*)c = 0;
		*(int*)((byte*)c + 4L) = 0;
		*(int*)((byte*)c + 8L) = 0;
		return c;
	}

	/// <summary>
	/// New capacity is the current capacity plus half of it, raised to _Newsize when that is
	/// larger. Example: capacity 10 grows to 15, but if 20 were requested, 20 is returned. The
	/// early test num &gt; max - num/2 catches sums that would exceed 29020049 and returns the
	/// maximum instead of wrapping. Capacity comes from the slot at offset 8, not from the used
	/// end.
	/// </summary>
	internal static unsafe uint CalculateUserInfoGrowth(std.oh* c, uint _Newsize)
	{
		uint num = (uint)((*(int*)((byte*)c + 8L) - *(int*)c) / 148);
		uint num2 = num >> 1;
		if (num > 29020049U - num2)
		{
			return 29020049U;
		}
		uint num3 = num2 + num;
		uint result;
		if (num3 >= _Newsize)
		{
			result = num3;
		}
		else
		{
			result = _Newsize;
		}
		return result;
	}

	/// <summary>
	/// buu relocates the elements, with the container address passed as the allocator; this variant
	/// drops the end pointer buu returns.
	/// </summary>
	internal static unsafe void UmoveIfNoexceptUserInfos(std.oh* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last, udbauth.YYUserInfo* _Dest)
	{
		Module1.buu(_First, _Last, _Dest, (std.oj*)c);
	}

	internal static unsafe udbauth.YYUserInfo* UmoveUserInfos(std.oh* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last, udbauth.YYUserInfo* _Dest)
	{
		return Module1.buu(_First, _Last, _Dest, (std.oj*)c);
	}

	/// <summary>
	/// 29020049 is the largest count whose byte size, 29020049 × 148 = 4294967252, still fits in a
	/// 32-bit unsigned value.
	/// </summary>
	internal static unsafe uint UserInfoVectorMaxSize(std.oh* c)
	{
		return 29020049U;
	}

	internal static unsafe udbauth.YYUserInfo* AllocateUserInfos(std.oj* c, uint _Count)
	{
		if (_Count > 29020049U)
		{
			Module1.agm();
		}
		uint num = _Count * 148U;
		void* result;
		if (num >= 4096U)
		{
			result = Module1.arn(num);
		}
		else if (num != 0U)
		{
			result = Module1.@new(num);
		}
		else
		{
			result = ((void*)null);
		}
		return (udbauth.YYUserInfo*)result;
	}

	internal static unsafe std.oj* GetUserInfoAllocator(std.oj* c)
	{
		return c;
	}

	internal static unsafe std.op* bub(std.op* c)
	{
		*(int*)c = 0;
		*(int*)((byte*)c + 4L) = 0;
		*(int*)((byte*)c + 8L) = 0;
		return c;
	}

	/// <summary>
	/// Same 1.5× growth rule as CalculateUserInfoGrowth, with 112-byte records and a ceiling of
	/// 38347922. Example: capacity 4 gives 6, and a request for 7 returns 7.
	/// </summary>
	internal static unsafe uint CalculateNextVerifyGrowth(std.oi* c, uint _Newsize)
	{
		uint num = (uint)((*(int*)((byte*)c + 8L) - *(int*)c) / 112);
		uint num2 = num >> 1;
		if (num > 38347922U - num2)
		{
			return 38347922U;
		}
		uint num3 = num2 + num;
		uint result;
		if (num3 >= _Newsize)
		{
			result = num3;
		}
		else
		{
			result = _Newsize;
		}
		return result;
	}

	internal static unsafe void UmoveIfNoexceptNextVerifies(std.oi* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last, udbauth.NextVerify* _Dest)
	{
		Module1.bux(_First, _Last, _Dest, (std.ok*)c);
	}

	internal static unsafe udbauth.NextVerify* UmoveNextVerifies(std.oi* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last, udbauth.NextVerify* _Dest)
	{
		return Module1.bux(_First, _Last, _Dest, (std.ok*)c);
	}

	/// <summary>
	/// 38347922 × 112 = 4294967264, the largest whole number of records that stays below 2^32
	/// bytes.
	/// </summary>
	internal static unsafe uint NextVerifyVectorMaxSize(std.oi* c)
	{
		return 38347922U;
	}

	internal static unsafe udbauth.NextVerify* AllocateNextVerifies(std.ok* c, uint _Count)
	{
		if (_Count > 38347922U)
		{
			Module1.agm();
		}
		uint num = _Count * 112U;
		void* result;
		if (num >= 4096U)
		{
			result = Module1.arn(num);
		}
		else if (num != 0U)
		{
			result = Module1.@new(num);
		}
		else
		{
			result = ((void*)null);
		}
		return (udbauth.NextVerify*)result;
	}

	internal static unsafe std.ok* GetNextVerifyAllocator(std.ok* c)
	{
		return c;
	}

	/// <summary>
	/// Compares _Count bytes as unsigned values and returns -1 or 1 at the first differing byte, or
	/// 0 if none differ; a zero count returns 0. Only ptr advances: num2 holds the distance between
	/// the two buffers, so ptr + num2 reaches the matching byte of _First1. Example: "abd" against
	/// "abc" with count 3 returns 1 at the third byte.
	/// </summary>
	internal static unsafe int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		uint num = _Count;
		sbyte* ptr = _First2;
		int result = 0;
		if (_Count != 0U)
		{
			byte b = *(byte*)_First1;
			byte b2 = *(byte*)_First2;
			int num2 = (int)(_First1 - _First2);
			while (true)
			{
				if (b < b2)
				{
					result = -1;
					break;
				}
				if (b > b2)
				{
					result = 1;
					break;
				}
				if (num == 1U)
				{
					break;
				}
				num -= 1U;
				ptr += 1L;
				b = *(byte*)(ptr + num2);
				b2 = *(byte*)ptr;
			}
		}
		return result;
	}

	internal static unsafe std.oj* ConstUserInfoAllocatorOf(std.oh* c)
	{
		return (std.oj*)c;
	}

	internal static unsafe void UmoveIfNoexceptUserInfosTagged(std.oh* c, udbauth.YYUserInfo* _First, udbauth.YYUserInfo* _Last, udbauth.YYUserInfo* _Dest, std.ak __unnamed003)
	{
		Module1.buu(_First, _Last, _Dest, (std.oj*)c);
	}

	/// <summary>
	/// Capacity is the number of whole records between offset 0 and offset 8; the used count would
	/// use offset 4 instead.
	/// </summary>
	internal static unsafe uint UserInfoVectorCapacity(std.oh* c)
	{
		return (uint)((*(int*)((byte*)c + 8L) - *(int*)c) / 148);
	}

	internal static unsafe uint UserInfoAllocatorMaxSize(std.oj* A_0)
	{
		return 29020049U;
	}

	internal static unsafe std.ok* ConstNextVerifyAllocatorOf(std.oi* c)
	{
		return (std.ok*)c;
	}

	internal static unsafe void UmoveIfNoexceptNextVerifiesTagged(std.oi* c, udbauth.NextVerify* _First, udbauth.NextVerify* _Last, udbauth.NextVerify* _Dest, std.ak __unnamed003)
	{
		Module1.bux(_First, _Last, _Dest, (std.ok*)c);
	}

	internal static unsafe uint NextVerifyVectorCapacity(std.oi* c)
	{
		return (uint)((*(int*)((byte*)c + 8L) - *(int*)c) / 112);
	}

	internal static unsafe uint NextVerifyAllocatorMaxSize(std.ok* A_0)
	{
		return 38347922U;
	}

	internal static unsafe std.oj* ConstUserInfoPairAllocatorOf(std.ol* c)
	{
		return (std.oj*)c;
	}

	internal static unsafe std.ok* ConstNextVerifyPairAllocatorOf(std.om* c)
	{
		return (std.ok*)c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringEqualsCString(std.ds* _Left, sbyte* _Right)
	{
		return Module1.TraitsEqualCString(_Left, _Right);
	}

	internal static unsafe void DestroyUserInfo(std.oj* __unnamed000, udbauth.YYUserInfo* _Ptr)
	{
		Module1.bpj(_Ptr);
	}

	internal static unsafe void DestroyNextVerify(std.ok* __unnamed000, udbauth.NextVerify* _Ptr)
	{
		Module1.bof(_Ptr);
	}

	internal static unsafe udbauth.YYUserInfo* DerefUserInfoPointer(udbauth.YYUserInfo** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Byte size of _Count records; agm is called first when the count exceeds 29020049, so the
	/// multiply cannot wrap.
	/// </summary>
	internal static uint GetBytesForUserInfos(uint _Count)
	{
		if (_Count > 29020049U)
		{
			Module1.agm();
		}
		return _Count * 148U;
	}

	internal static unsafe udbauth.NextVerify* DerefNextVerifyPointer(udbauth.NextVerify** _It)
	{
		return *_It;
	}

	internal static uint GetBytesForNextVerifies(uint _Count)
	{
		if (_Count > 38347922U)
		{
			Module1.agm();
		}
		return _Count * 112U;
	}

	/// <summary>
	/// Destroys with bpj and frees the 148 bytes only when bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* DeleteUserInfo(udbauth.YYUserInfo* c, uint A_0)
	{
		Module1.bpj(c);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete((void*)c, 148U);
		}
		return (void*)c;
	}

	internal static unsafe void* DeleteNextVerify(udbauth.NextVerify* c, uint A_0)
	{
		Module1.bof(c);
		if ((A_0 & 1U) != 0U)
		{
			Module1.delete((void*)c, 112U);
		}
		return (void*)c;
	}

	/// <summary>
	/// Commits the guard: moving the first slot up to the current slot makes
	/// DestroyNextVerifyBackout loop over nothing. The returned pointer marks the end of the
	/// records built. Call it only after every construction has succeeded.
	/// </summary>
	internal static unsafe udbauth.NextVerify* ReleaseNextVerifyBackout(std.ot* c)
	{
		*(int*)c = *(int*)((byte*)c + 4L);
		return (udbauth.NextVerify*)(*(uint*)c);
	}

	/// <summary>
	/// Undo path: destroys, in forward order, the records built from the first slot up to the
	/// current slot. After ReleaseNextVerifyBackout the two slots are equal and nothing happens.
	/// </summary>
	internal static unsafe void DestroyNextVerifyBackout(std.ot* c)
	{
		udbauth.NextVerify* value = (udbauth.NextVerify*)(*(uint*)((byte*)c + 4L));
		udbauth.NextVerify* ptr = *(udbauth.NextVerify**)c;
		if (ptr != value)
		{
			do
			{
				Module1.bof(ptr);
				ptr = (udbauth.NextVerify*)((byte*)ptr + 112L);
			}
			while (ptr != value);
		}
	}

	/// <summary>
	/// Both the first and the current pointer start at the destination, and the allocator goes in
	/// the third slot. Until ReleaseNextVerifyBackout runs, DestroyNextVerifyBackout destroys what has been built so far.
	/// </summary>
	internal static unsafe std.ot* InitNextVerifyBackout(std.ot* c, udbauth.NextVerify* _Dest, std.ok* _Al_)
	{
		*(int*)c = (int)_Dest;
		*(int*)((byte*)c + 4L) = (int)_Dest;
		*(int*)((byte*)c + 8L) = (int)_Al_;
		return c;
	}

	/// <summary>
	/// Same commit step as ReleaseNextVerifyBackout, for the 148-byte records.
	/// </summary>
	internal static unsafe udbauth.YYUserInfo* ReleaseUserInfoBackout(std.ou* c)
	{
		*(int*)c = *(int*)((byte*)c + 4L);
		return (udbauth.YYUserInfo*)(*(uint*)c);
	}

	internal static unsafe void DestroyUserInfoBackout(std.ou* c)
	{
		udbauth.YYUserInfo* value = (udbauth.YYUserInfo*)(*(uint*)((byte*)c + 4L));
		udbauth.YYUserInfo* ptr = *(udbauth.YYUserInfo**)c;
		if (ptr != value)
		{
			do
			{
				Module1.bpj(ptr);
				ptr = (udbauth.YYUserInfo*)((byte*)ptr + 148L);
			}
			while (ptr != value);
		}
	}

	/// <summary>
	/// Sets up the user-info guard in the same three-slot form as InitNextVerifyBackout, so
	/// DestroyUserInfoBackout undoes only the records that EmplaceUserInfoBackout has added.
	/// </summary>
	internal static unsafe std.ou* InitUserInfoBackout(std.ou* c, udbauth.YYUserInfo* _Dest, std.oj* _Al_)
	{
		*(int*)c = (int)_Dest;
		*(int*)((byte*)c + 4L) = (int)_Dest;
		*(int*)((byte*)c + 8L) = (int)_Al_;
		return c;
	}

	/// <summary>
	/// Measures _Ptr up to its zero byte, then reads the string object: its length sits at offset
	/// 16 and its capacity at offset 20. A capacity of 16 or more means offset 0 holds a pointer to
	/// the characters; smaller capacities keep them inline from offset 0. Lengths must match before
	/// any byte is read, and equal zero lengths return true. Example: stored "abc" of length 3
	/// against "abc" returns true, while against "ab" it returns false at the length test.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TraitsEqualCString(std.ds* c, sbyte* _Ptr)
	{
		sbyte* ptr = _Ptr;
		sbyte b = *_Ptr;
		if (b != 0)
		{
			do
			{
				ptr += 1L;
			}
			while (*ptr != 0);
		}
		int num = (int)(ptr - _Ptr);
		sbyte* ptr2 = (sbyte*)c;
		bool flag;
		if (16U > *(uint*)((byte*)c + 20L))
		{
			flag = false;
		}
		else
		{
			flag = true;
		}
		if (flag)
		{
			ptr2 = *(sbyte**)c;
		}
		uint num2 = *(uint*)((byte*)c + 16L);
		if (num2 != (uint)num)
		{
			return false;
		}
		uint num3 = num2;
		sbyte* ptr3 = _Ptr;
		if (num2 == 0U)
		{
			return true;
		}
		// The loop returns false at the first byte where the stored side is lower and leaves
		// through the while test when it is higher, so only full equality reaches true.
		byte b2 = (byte)(*ptr2);
		byte b3 = (byte)b;
		if (b2 < b3)
		{
			return false;
		}
		int num4 = (int)(ptr2 - _Ptr);
		while (b2 <= b3)
		{
			if (num3 == 1U)
			{
				return true;
			}
			num3 -= 1U;
			ptr3 += 1L;
			b2 = *(byte*)(ptr3 + num4);
			b3 = *(byte*)ptr3;
			if (b2 < b3)
			{
				return false;
			}
		}
		return false;
	}

	internal static unsafe udbauth.YYUserInfo* MoveUserInfo(udbauth.YYUserInfo* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// cbz constructs at the current slot, and only then does the slot advance by 148. A throwing
	/// cbz therefore leaves the guard covering exactly the records finished earlier.
	/// </summary>
	internal static unsafe void EmplaceUserInfoBackout(std.ou* c, udbauth.YYUserInfo* _Val)
	{
		Module1.cbz(*(udbauth.YYUserInfo**)((byte*)c + 4L), _Val);
		*(int*)((byte*)c + 4L) = *(int*)((byte*)c + 4L) + 148;
	}

	internal static unsafe udbauth.NextVerify* MoveNextVerify(udbauth.NextVerify* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// NextVerify counterpart, using cca and 112-byte steps.
	/// </summary>
	internal static unsafe void EmplaceNextVerifyBackout(std.ot* c, udbauth.NextVerify* _Val)
	{
		Module1.cca(*(udbauth.NextVerify**)((byte*)c + 4L), _Val);
		*(int*)((byte*)c + 4L) = *(int*)((byte*)c + 4L) + 112;
	}

	/// <summary>
	/// Sized equality with no scan for a terminator: differing sizes fail at once, zero sizes
	/// succeed, and otherwise the bytes are compared the same way as in TraitsEqualCString.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TraitsEqualSized(sbyte* _Left, uint _Left_size, sbyte* _Right, uint _Right_size)
	{
		if (_Left_size != _Right_size)
		{
			return false;
		}
		uint num = _Left_size;
		sbyte* ptr = _Right;
		if (_Left_size == 0U)
		{
			return true;
		}
		byte b = (byte)(*_Left);
		byte b2 = (byte)(*_Right);
		if (b < b2)
		{
			return false;
		}
		int num2 = (int)(_Left - _Right);
		while (b <= b2)
		{
			if (num == 1U)
			{
				return true;
			}
			num -= 1U;
			ptr += 1L;
			b = *(byte*)(ptr + num2);
			b2 = *(byte*)ptr;
			if (b < b2)
			{
				return false;
			}
		}
		return false;
	}

	internal static unsafe udbauth.YYUserInfo* ForwardUserInfoArg(udbauth.YYUserInfo* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructUserInfoFrom(std.oj* __unnamed000, udbauth.YYUserInfo* _Ptr, udbauth.YYUserInfo* _Args)
	{
		Module1.cbz(_Ptr, _Args);
	}

	internal static unsafe udbauth.NextVerify* ForwardNextVerifyArg(udbauth.NextVerify* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructNextVerifyFrom(std.ok* __unnamed000, udbauth.NextVerify* _Ptr, udbauth.NextVerify* _Args)
	{
		Module1.cca(_Ptr, _Args);
	}

	/// <summary>
	/// Returns the address 12 bytes into the ZenterixRegInfo record; nothing is read or copied.
	/// </summary>
	internal static unsafe sbyte* bvs(ZenterixRegInfo* c)
	{
		return (sbyte*)((byte*)c + 12L);
	}

	/// <summary>
	/// Placement form: no memory is allocated, and _Where is returned unchanged for the caller to
	/// construct into.
	/// </summary>
	internal static unsafe void* @new(uint __unnamed000, void* _Where, p.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, d.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// The watcher keeps its GCHandle slot at offset 4. The data and length pass unchanged to the
	/// managed LoginWrapper.
	/// </summary>
	internal static unsafe void WatcherSendToApp(ElriliaLogin.ELRILIAWatcher* c, sbyte* data, uint length)
	{
		Module1.GcRootTarget((qe*)((byte*)c + 4L)).LoginSdkSendToApp(data, length);
	}

	internal static unsafe void WatcherSendToServer(ElriliaLogin.ELRILIAWatcher* c, ulong requestId, sbyte* data)
	{
		Module1.GcRootTarget((qe*)((byte*)c + 4L)).LoginSdkSendToServer(requestId, data);
	}

	/// <summary>
	/// Turns the 32-bit integer in the slot back into a GCHandle and casts its target. The slot
	/// must come from InitGcRoot and must not yet have gone through FreeGcRoot.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ElriliaLogin.LoginWrapper GcRootTarget(qe* c)
	{
		IntPtr value = new IntPtr((void*)(*(uint*)c));
		GCHandle gchandle = (GCHandle)value;
		return (ElriliaLogin.LoginWrapper)gchandle.Target;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot; GcRootTarget must not be used on this slot afterwards.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcRoot(qe* c)
	{
		IntPtr value = new IntPtr((void*)(*(uint*)c));
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)c = 0;
	}

	/// <summary>
	/// GCHandle.Alloc with no type argument gives a normal handle, which keeps the wrapper alive
	/// while native memory holds only this integer, until FreeGcRoot.
	/// </summary>
	internal static unsafe qe* InitGcRoot(qe* c, ElriliaLogin.LoginWrapper _Val)
	{
		*(int*)c = (int)((IntPtr)GCHandle.Alloc(_Val)).ToPointer();
		return c;
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, q.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new b.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new b.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reads the native GUID as one 4-byte field, two 2-byte fields and eight single bytes, the
	/// order the Guid constructor takes them.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Guid FromGuid(_GUID* guid)
	{
		Guid result = new Guid(*(int*)guid, *(short*)((byte*)guid + 4L), *(short*)((byte*)guid + 6L), *((byte*)guid + 8L), *((byte*)guid + 9L), *((byte*)guid + 10L), *((byte*)guid + 11L), *((byte*)guid + 12L), *((byte*)guid + 13L), *((byte*)guid + 14L), *((byte*)guid + 15L));
		return result;
	}

	/// <summary>
	/// True only when the stored reason value is above 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		return Module1.__scrt_native_dllmain_reason > 1U;
	}

	/// <summary>
	/// Passes a constant to GC.KeepAlive and returns 0; the cookie is ignored.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int DoNothing(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	/// <summary>
	/// True when bwh() holds and afc is unset, or when bwi() holds, afj is unset and the native
	/// startup state is still uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		return ((Module1.bwh() && !Module1.afc) || (Module1.bwi() && !Module1.afj && Module1.__scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bwk()
	{
		return Module1.afa;
	}

	/// <summary>
	/// This method and the next six each put one startup field back to its initial value: two int
	/// fields to 0, one flag to false, and four progress fields to NotStarted.
	/// </summary>
	internal static void bwm()
	{
		Module1.afe = 0;
	}

	internal static void bwn()
	{
		Module1.aey = 0;
	}

	internal static void bwo()
	{
		Module1.afh = false;
	}

	internal static void bwp()
	{
		Module1.afi = b.Progress.NotStarted;
	}

	internal static void bwq()
	{
		Module1.aff = b.Progress.NotStarted;
	}

	internal static void bwr()
	{
		Module1.aew = b.Progress.NotStarted;
	}

	internal static void bws()
	{
		Module1.aez = b.Progress.NotStarted;
	}

	/// <summary>
	/// Storing the message before bwl runs means that a failure in bwl leaves this text in the
	/// handle. When the same block is in use, InitializeLanguageSupport's catch reads that text to
	/// build its ModuleLoadException.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* c)
	{
		Module1.SetGcRootString((qg*)c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.bwl();
	}

	/// <summary>
	/// Same pattern: the message names the unload-registration stage before DomainUnload is
	/// registered.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(b.LanguageSupport* c)
	{
		Module1.SetGcRootString((qg*)c, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterModuleUninitializer(new EventHandler(Module1.DomainUnload));
	}

	[SecurityCritical]
	internal static void CallAppExitCallback()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Always runs _exit_callback and clears afc and afj. _cexit and the reset of the native
	/// startup state happen only when afg is set, and afg is then cleared so a second call skips
	/// them.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int UninitializeDefaultDomain(void* cookie)
	{
		Module1._exit_callback();
		Module1.afc = false;
		if (Module1.afg)
		{
			Module1._cexit();
			Module1.__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			Module1.afg = false;
		}
		Module1.afj = false;
		return 0;
	}

	/// <summary>
	/// The work runs only when afe is nonzero, and Interlocked.Exchange lets only the first call
	/// that finds aey at 0 proceed. The decrement result is taken before the exit callback runs,
	/// and bxc follows only when this unload brought afd to zero.
	/// </summary>
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object A_0, EventArgs A_1)
	{
		if (Module1.afe != 0 && Interlocked.Exchange(ref Module1.aey, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref Module1.afd) == 0;
			Module1.CallAppExitCallback();
			if (flag)
			{
				Module1.bxc();
			}
		}
	}

	/// <summary>
	/// Undoes the count taken by InitializeLanguageSupport: the exit callback runs in both
	/// branches, but bxc only when afd reaches zero. Any exception from this cleanup is rethrown
	/// together with the original load failure.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void CleanupAfterFailedLoad(b.LanguageSupport* c, Exception innerException)
	{
		try
		{
			if (Interlocked.Decrement(ref Module1.afd) == 0)
			{
				Module1.CallAppExitCallback();
				Module1.bxc();
			}
			else
			{
				Module1.CallAppExitCallback();
			}
		}
		catch (Exception ex)
		{
			Module1.ThrowNestedModuleLoadException(innerException, ex);
		}
	}

	/// <summary>
	/// Only allocates the message handle. InitializeLanguageSupport must run after this, and
	/// DestroyLanguageSupport frees the handle at the end.
	/// </summary>
	[SecurityCritical]
	internal static unsafe b.LanguageSupport* InitLanguageSupport(b.LanguageSupport* c)
	{
		Module1.InitGcRootString((qg*)c);
		return c;
	}

	[SecurityCritical]
	internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* c)
	{
		Module1.FreeGcRootString((qg*)c);
	}

	/// <summary>
	/// The increment of afd and the setting of flag sit in the finally of an empty try inside a
	/// constrained region, so they happen together. The catch then uses flag to decide whether the
	/// count must be undone through CleanupAfterFailedLoad. Whatever bwz throws is rethrown as a
	/// ModuleLoadException carrying the stage message currently in the handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void InitializeLanguageSupport(b.LanguageSupport* c)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.SetGcRootString((qg*)c, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.afd);
				flag = true;
			}
			Module1.bwz(c);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				Module1.CleanupAfterFailedLoad(c, ex);
			}
			Module1.ThrowModuleLoadException(Module1.GcRootString((qg*)c), ex);
		}
	}

	/// <summary>
	/// Reads the message currently held by the handle, which stays null until SetGcRootString runs.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe string GcRootString(qg* c)
	{
		IntPtr value = new IntPtr((void*)(*(uint*)c));
		GCHandle gchandle = (GCHandle)value;
		return (string)gchandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe qg* SetGcRootString(qg* c, string _Val)
	{
		IntPtr value = new IntPtr((void*)(*(uint*)c));
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = _Val;
		return c;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcRootString(qg* c)
	{
		IntPtr value = new IntPtr((void*)(*(uint*)c));
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)c = 0;
	}

	/// <summary>
	/// Starts with a null target; later stages overwrite it through SetGcRootString.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe qg* InitGcRootString(qg* c)
	{
		*(int*)c = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return c;
	}

	/// <summary>
	/// Exception filter: any record whose first field is not the single fixed code returns 0
	/// untouched. For a match, the record and the context pointer from offset 4 are stored as the
	/// current exception before terminate is called.
	/// </summary>
	[SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe int TerminateOnCxxException(_EXCEPTION_POINTERS* pExPtrs)
	{
		EHExceptionRecord* ptr = *(EHExceptionRecord**)pExPtrs;
		if (*(int*)ptr != -529697949)
		{
			return 0;
		}
		*(int*)__current_exception() = (int)ptr;
		*(int*)__current_exception_context() = *(int*)((byte*)pExPtrs + 4L);
		terminate();
		return 0;
	}

	/// <summary>
	/// Converts the signed count to unsigned and forwards to the overload that takes a uint count.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
	{
		Module1.__ehvec_dtor(ptr, size, (uint)count, destructor);
	}
}
