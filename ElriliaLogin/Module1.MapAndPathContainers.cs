/*
 * Provides raw-pointer helpers for a node-based tree map and for vectors of 32-byte PathArgument
 * elements, 4-byte PathArgument pointers and 24-byte strings, all on 32-bit pointers stored as int
 * words. Each vector is three words: the start at offset 0, the used end at offset 4 and the
 * storage end at offset 8. A map object holds its head node pointer at offset 0 and its count at
 * offset 4, and each 40-byte tree node has pointer slots at 0, 4 and 8, flag bytes at 12 and 13,
 * and its stored pair from offset 16. AllocateNodes, AllocatePathArguments, AllocatePathPointers
 * and AllocateStrings share one scheme: they cap the count, multiply by the element size, send
 * 4096 bytes or more to arn and smaller nonzero sizes to @new, and return null for zero. A tree
 * starts with a head from BuyHeadNode, while ClearMap, EraseSubtree and FreeNode free its nodes
 * one by one. Many other members only return their argument or view the same address as another
 * type.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Sets the iterator's only word, its node pointer, to null. The overload taking _Pnode stores
	/// a given node instead.
	/// </summary>
	internal static unsafe std.ka* InitTreeIterator(std.ka* c)
	{
		*(int*)c = 0;
		return c;
	}

	/// <summary>
	/// The count at offset 4 starts at 0 and the head node comes from BuyHeadNode, so the new tree is
	/// empty.
	/// </summary>
	internal static unsafe std.kg* InitMapTree(std.kg* c)
	{
		{
			*(int*)c = 0;
			// The same object is viewed as std.kr for BuyHeadNode, and the head it returns becomes
			// the word at offset 0.
			var arg0 = (std.kr*)c;
			*(int*)((int)c + 4) = 0;
			*(int*)c = (int)BuyHeadNode(arg0);
			return c;
		}
	}

	/// <summary>
	/// The iterator t is just one word, so bbf's result is stored there and t is returned.
	/// </summary>
	internal static unsafe std.jz* FindInMap(std.kb* c, std.jz* t, ELRILIAJson.Value.CZString* _Keyval)
	{
		*(int*)t = (int)bbf(c, _Keyval);
		return t;
	}


	/// <summary>
	/// Empties the tree. It frees every node under the root held at offset 4 of the head, then
	/// relinks the head to itself as BuyHeadNode does and sets the count to 0. The head node itself stays
	/// allocated.
	/// </summary>
	internal static unsafe void ClearMap(std.kb* c)
	{
		std.kn* t;
		std.kn* arg0;

		std.kn* @as = (std.kn*)*(int*)c;
		arg0 = @as;
		t = (std.kn*)*(int*)((int)arg0 + 4);
		// The root equals the head in an empty tree, and the head's byte at 13 is nonzero, so an
		// empty tree skips the loop.
		if (*(sbyte*)((int)t + 13) == 0)
		{
			var arg1 = (std.ko*)c;
			var arg2 = (std.kr*)c;
			std.kn* by;
			do
			{
				// Each pass recurses only into the subtree at offset 8. It then frees the current
				// node and moves on through offset 0, so that side is walked by the loop rather
				// than by recursion.
				EraseSubtree(arg1, arg2, (std.kn*)*(int*)((int)t + 8));
				by = t;
				t = (std.kn*)*(int*)t;
				arg2 = (std.kr*)c;
				FreeNode(arg2, by);
			}
			while (*(sbyte*)((int)t + 13) == 0);
		}
		*(int*)((int)arg0 + 4) = (int)@as;
		*(int*)arg0 = (int)@as;
		*(int*)((int)arg0 + 8) = (int)@as;
		*(int*)((int)c + 4) = 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapEmpty(std.kb* c)
	{
		// The result depends only on the count word at offset 4. A count of 0 gives -1, which is
		// nonzero and so returns true, and any other count returns false.
		sbyte arg0 = (sbyte)((*(int*)((int)c + 4) == 0) ? -1 : 0);
		return arg0 != 0;
	}


	internal static unsafe uint MapSize(std.kb* c)
	{
		// The count is stored as an int word and read back here as unsigned.
		return (uint)*(int*)((int)c + 4);
	}

	/// <summary>
	/// The end position is the head node itself, so t gets the head pointer from offset 0. A walk
	/// is at its end when its node pointer equals this value.
	/// </summary>
	internal static unsafe std.jz* MapEnd(std.kb* c, std.jz* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}

	/// <summary>
	/// bbj receives the same address twice, once as std.ko and once as std.kr.
	/// </summary>
	internal static unsafe void DestroyMap(std.kb* c)
	{
		bbj((std.ko*)c, (std.kr*)c);
	}
	/// <summary>
	/// The used-end word at offset 4 is copied into t as the end iterator.
	/// </summary>
	internal static unsafe std.kl* PathVectorEnd(std.km* c, std.kl* t)
	{
		*(int*)t = *(int*)((int)c + 4);
		return t;
	}

	/// <summary>
	/// The start word at offset 0 is copied into t as the begin iterator.
	/// </summary>
	internal static unsafe std.kl* PathVectorBegin(std.km* c, std.kl* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}

	internal static unsafe void PushPathArgument(std.km* c, ELRILIAJson.PathArgument* _Val)
	{
		EmplacePathArgument(c, _Val);
	}

	internal static unsafe void EmplacePathArgument(std.km* c, ELRILIAJson.PathArgument* t)
	{
		// @as points at the used-end word, and the storage-end word sits right after it at offset
		// 8.
		std.km* @as = (std.km*)((int)c + 4);
		uint arg0 = (uint)(*(int*)@as);
		// When spare room exists, cbr builds the element at the used end and that end moves
		// forward by 32 bytes. For example, with start 0x1000, used end 0x1040 and storage end
		// 0x1060, the element goes to 0x1040 and the used end becomes 0x1060. The next push then
		// finds the ends equal and goes to bbp.
		if ((int)arg0 != *(int*)((int)c + 8))
		{
			ELRILIAJson.PathArgument** arg1 = (ELRILIAJson.PathArgument**)@as;
			cbr(*arg1, t);
			*(int*)arg1 = *(int*)arg1 + 32;
		}
		else
		{
			// bbp receives the vector, the current used-end value and the argument.
			bbp(c, arg0, t);
		}
	}

	internal static unsafe void PushPathArgumentMoved(std.km* c, ELRILIAJson.PathArgument* _Val)
	{
		EmplacePathArgumentMoved(c, _Val);
	}

	/// <summary>
	/// Works the same way as EmplacePathArgument, building with awj and falling back to bbs.
	/// </summary>
	internal static unsafe void EmplacePathArgumentMoved(std.km* c, ELRILIAJson.PathArgument* t)
	{
		// The layout is the same as in EmplacePathArgument: the used end at offset 4 is checked
		// against the storage end at offset 8.
		std.km* @as = (std.km*)((int)c + 4);
		uint arg0 = (uint)(*(int*)@as);
		if ((int)arg0 != *(int*)((int)c + 8))
		{
			ELRILIAJson.PathArgument** arg1 = (ELRILIAJson.PathArgument**)@as;
			awj(*arg1, t);
			*(int*)arg1 = *(int*)arg1 + 32;
		}
		else
		{
			bbs(c, arg0, t);
		}
	}

	/// <summary>
	/// The used end is never compared with the storage end here, so the caller must already have
	/// ensured room for one more 32-byte element.
	/// </summary>
	internal static unsafe void EmplacePathArgumentUnchecked(std.km* c, ELRILIAJson.PathArgument* t)
	{
		std.km* arg0 = (std.km*)((int)c + 4);
		var arg1 = *(ELRILIAJson.PathArgument**)arg0;
		awj(arg1, t);
		*(int*)arg0 = *(int*)arg0 + 32;
	}

	internal static unsafe void DestroyPathVector(std.km* c)
	{
		azi(c);
	}

	/// <summary>
	/// All three words at zero mean an empty vector with no storage, and the capacity helpers then
	/// report 0.
	/// </summary>
	internal static unsafe std.km* InitPathVector(std.km* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Pointer vectors use the same three-word layout, with 4-byte elements.
	/// </summary>
	internal static unsafe std.kk* PathPointerVectorEnd(std.kj* c, std.kk* t)
	{
		*(int*)t = *(int*)((int)c + 4);
		return t;
	}

	internal static unsafe std.kk* PathPointerVectorBegin(std.kj* c, std.kk* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}

	internal static unsafe void PushPathPointer(std.kj* c, ELRILIAJson.PathArgument** _Val)
	{
		ayh(c, _Val);
	}

	internal static unsafe void DestroyPathPointerVector(std.kj* c)
	{
		azl(c);
	}

	internal static unsafe std.kj* InitPathPointerVector(std.kj* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// A_1 is not stored, so the iterator holds only the node pointer.
	/// </summary>
	internal static unsafe std.jz* InitMapIterator(std.jz* c, std.kn* A_0, std.ko* A_1)
	{
		*(int*)c = (int)A_0;
		return c;
	}

	internal static unsafe std.jy* InitMapConstIterator(std.jy* c, std.kn* A_0, std.ko* A_1)
	{
		*(int*)c = (int)A_0;
		return c;
	}

	internal static unsafe std.kh* ayl(std.kh* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Two iterators are equal exactly when their element pointers are the same.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PathIteratorEquals(std.kl* c, std.kl* _Right)
	{
		sbyte arg0 = (sbyte)((*(int*)c == *(int*)_Right) ? -1 : 0);
		return arg0 != 0;
	}

	/// <summary>
	/// Only the element pointer is kept, and _Pvector is ignored.
	/// </summary>
	internal static unsafe std.kl* InitPathIterator(std.kl* c, ELRILIAJson.PathArgument* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)c = (int)_Parg;
		return c;
	}

	internal static unsafe void CheckPathPointerIteratorsCompatible(std.kk* c, std.kk* _Right)
	{

	}

	internal static unsafe std.kk* InitPathPointerIterator(std.kk* c, ELRILIAJson.PathArgument** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)c = (int)_Parg;
		return c;
	}

	internal static unsafe std.kq* StringVectorAllocatorOf(std.ki* c)
	{
		return (std.kq*)c;
	}

	internal static unsafe void OrphanStringRange(std.ki* c, std.ds* _First, std.ds* _Last)
	{
	}



	/// <summary>
	/// Capacity is the storage span divided by 24. For example, start 0x1000 and storage end 0x1048
	/// give 72 / 24 = 3.
	/// </summary>
	internal static unsafe uint StringVectorCapacity(std.ki* c)
	{
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) / 24);
		return arg0;
	}


	/// <summary>
	/// Returns the largest count for 24-byte elements, which matches the limit in AllocateStrings.
	/// </summary>
	internal static unsafe uint StringVectorMaxSize(std.ki* c)
	{
		return (uint)178956970;
	}

	/// <summary>
	/// The three words are copied before the source is zeroed, which leaves the source an empty
	/// vector and gives the storage a single owner. Zeroing first would lose the pointers.
	/// </summary>
	internal static unsafe void MoveStringVector(std.ki* c, std.ki* _Right, std.ak __unnamed001)
	{
		*(int*)c = *(int*)_Right;
		*(int*)((int)c + 4) = *(int*)((int)_Right + 4);
		*(int*)((int)c + 8) = *(int*)((int)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((int)_Right + 4) = 0;
		*(int*)((int)_Right + 8) = 0;
	}

	/// <summary>
	/// Stores _Pnode as the iterator's one word, and _Plist is not kept.
	/// </summary>
	internal static unsafe std.ka* InitTreeIterator(std.ka* c, std.kn* _Pnode, std.ko* _Plist)
	{
		*(int*)c = (int)_Pnode;
		return c;
	}

	internal static unsafe void aza(std.ko* c, std.kn* _Ptr)
	{
	}

	/// <summary>
	/// These accessors return the container's own address under another type. The allocator and
	/// tree value views share the object's starting address.
	/// </summary>
	internal static unsafe std.ko* MapNodeAllocatorOf(std.kb* c)
	{
		return (std.ko*)c;
	}
	internal static unsafe std.ko* ConstMapNodeAllocatorOf(std.kb* c)
	{
		return (std.ko*)c;
	}
	internal static unsafe std.kr* MapTreeValOf(std.kb* c)
	{
		return (std.kr*)c;
	}

	internal static unsafe std.kr* ConstMapTreeValOf(std.kb* c)
	{
		return (std.kr*)c;
	}

	/// <summary>
	/// Sets up an empty tree the same way as InitMapTree.
	/// </summary>
	internal static unsafe std.kb* InitMapWithComparer(std.kb* c, std.ks* _Parg)
	{
		{
			*(int*)c = 0;
			var arg1 = (std.kr*)c;
			*(int*)((int)c + 4) = 0;
			*(int*)c = (int)BuyHeadNode(arg1);
			return c;
		}
	}


	/// <summary>
	/// Nothing is read from _Al, and c is returned unchanged.
	/// </summary>
	internal static unsafe std.kr* CopyNodeAllocator(std.kr* c, std.kr* _Al)
	{

		return c;
	}

	internal static unsafe std.ku* PathVectorAllocatorOf(std.km* c)
	{
		return (std.ku*)c;
	}

	internal static unsafe void OrphanPathRange(std.km* c, ELRILIAJson.PathArgument* _First, ELRILIAJson.PathArgument* _Last)
	{
	}

	internal static unsafe std.kv* PathPointerVectorAllocatorOf(std.kj* c)
	{
		return (std.kv*)c;
	}

	internal static unsafe void OrphanPathPointerRange(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last)
	{
	}

	internal static unsafe void CheckPathIteratorsCompatible(std.kl* c, std.kl* _Right)
	{
	}

	internal static unsafe std.kq* StringPairAllocatorOf(std.kw* c)
	{
		return (std.kq*)c;
	}

	/// <summary>
	/// Performs the same move as MoveStringVector for std.kx.
	/// </summary>
	internal static unsafe void MoveVectorPointers(std.kx* c, std.kx* _Right)
	{
		*(int*)c = *(int*)_Right;
		*(int*)((int)c + 4) = *(int*)((int)_Right + 4);
		*(int*)((int)c + 8) = *(int*)((int)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((int)_Right + 4) = 0;
		*(int*)((int)_Right + 8) = 0;
	}

	internal static unsafe std.kq* ConstStringVectorAllocatorOf(std.ki* c)
	{
		return (std.kq*)c;
	}

	/// <summary>
	/// The vector is viewed as std.kq for bcl, and bcl's result is dropped here, whereas
	/// UmoveStrings returns it.
	/// </summary>
	internal static unsafe void UmoveIfNoexceptStrings(std.ki* c, std.ds* _First, std.ds* _Last, std.ds* _Dest)
	{
		std.kq* arg0 = (std.kq*)c;
		bcl(_First, _Last, _Dest, arg0);
	}


	internal static unsafe uint StringAllocatorMaxSize(std.kq* A_0)
	{
		return (uint)178956970;
	}

	/// <summary>
	/// Uses the same scheme as AllocateNodes for 24-byte elements. Here 178956970 * 24 = 4294967280 is the
	/// largest size below 2^32.
	/// </summary>
	internal static unsafe std.ds* AllocateStrings(std.kq* c, uint _Count)
	{
		if (_Count > 178956970)
		{
			agm();
		}
		// For example, 3 strings need 72 bytes and go to @new, while 171 strings need 4104 bytes,
		// which is at least 4096, and go to arn.
		uint t = unchecked(_Count * 24);

		var arg0 = t;
		void* @as;
		if (t >= 4096)
		{
			@as = arn(arg0);
		}
		else if (t != 0)
		{
			@as = @new(arg0);
		}
		else
		{
			// A zero count gives a null pointer, and nothing is allocated.
			@as = (void*)0;
		}
		return (std.ds*)@as;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TreeIteratorNotEqual(std.ka* c, std.ka* _Right)
	{
		// Uses the same pointer comparison as TreeIteratorEquals, with the result inverted.
		sbyte arg0 = (sbyte)((*(int*)c == *(int*)_Right) ? -1 : 0);
		return arg0 == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TreeIteratorEquals(std.ka* c, std.ka* _Right)
	{
		sbyte arg0 = (sbyte)((*(int*)c == *(int*)_Right) ? -1 : 0);
		return arg0 != 0;
	}

	internal static unsafe std.kr* MapPairTreeValOf(std.kz* c)
	{
		return (std.kr*)c;
	}

	internal static unsafe std.kr* ConstMapPairTreeValOf(std.kz* c)
	{
		return (std.kr*)c;
	}



	/// <summary>
	/// Replaces the head pointer with a fresh head from BuyHeadNode. The old head is not freed here.
	/// </summary>
	internal static unsafe void ResetMapHead(std.kb* c)
	{
		var arg0 = (std.kr*)c;
		*(int*)c = (int)BuyHeadNode(arg0);
	}


	internal static unsafe std.ku* PathPairAllocatorOf(std.lb* c)
	{
		return (std.ku*)c;
	}

	internal static unsafe std.kv* PathPointerPairAllocatorOf(std.lc* c)
	{
		return (std.kv*)c;
	}

	internal static unsafe void DestroyPathPointerRange(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last)
	{
	}

	/// <summary>
	/// Stores only the node pointer, and the A_1 argument is ignored.
	/// </summary>
	internal static unsafe std.la* InitUncheckedTreeIterator(std.la* c, std.kn* A_0, std.ko* A_1)
	{
		*(int*)c = (int)A_0;
		return c;
	}

	internal static unsafe std.kq* ConstStringPairAllocatorOf(std.kw* c)
	{
		return (std.kq*)c;
	}

	/// <summary>
	/// The tag argument does not change behavior, and the call matches UmoveIfNoexceptStrings.
	/// </summary>
	internal static unsafe void UmoveIfNoexceptStringsTagged(std.ki* c, std.ds* _First, std.ds* _Last, std.ds* _Dest, std.ak __unnamed003)
	{
		std.kq* arg0 = (std.kq*)c;
		bcl(_First, _Last, _Dest, arg0);
	}
	/// <summary>
	/// Swaps the two pointer words through a temporary, so the values are exchanged and not the
	/// characters they point at.
	/// </summary>
	internal static unsafe void SwapCharPointers(sbyte** _Left, sbyte** _Right)
	{
		sbyte* c = (sbyte*)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)c;
	}

	internal static unsafe void SwapUInt(uint* _Left, uint* _Right)
	{
		var arg2 = (uint)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)arg2;
	}

	internal static unsafe std.ds* ForwardString(std.ds* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ds* UnfancyString(std.ds* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The allocator argument is unused, and can builds the string at _Ptr from c.
	/// </summary>
	internal static unsafe void ConstructString(std.kq* __unnamed000, std.ds* _Ptr, std.ds* c)
	{
		can(_Ptr, c);
	}
	internal static unsafe std.kq* ForwardStringAllocator(std.kq* _Arg)
	{
		return _Arg;
	}


	/// <summary>
	/// The allocator _Val1 is not stored, and only the three words are zeroed.
	/// </summary>
	internal static unsafe std.kw* InitStringPairWithAllocator(std.kw* c, std._One_then_variadic_args_t __unnamed000, std.kq* _Val1)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}


	internal static unsafe std.kw* InitStringPair(std.kw* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	internal static unsafe void EraseSubtree(std.ko* c, std.kr* _Al, std.kn* _Rootnode)
	{
		// A nonzero byte at offset 13 marks the head, which stands for an empty subtree, so
		// nothing is freed. This method only frees nodes whose byte at 13 is zero.
		if (*(sbyte*)((int)_Rootnode + 13) == 0)
		{
			do
			{
				// Recursion goes only through offset 8, and the offset-0 side is followed by the
				// loop. Stack depth therefore grows only with the number of offset-8 steps along a
				// path.
				EraseSubtree(c, _Al, (std.kn*)*(int*)((int)_Rootnode + 8));
				std.kn* t = _Rootnode;
				// The next pointer must be read before FreeNode frees the node, because the node's
				// memory is gone after that call.
				_Rootnode = (std.kn*)*(int*)_Rootnode;
				FreeNode(_Al, t);
			}
			while (*(sbyte*)((int)_Rootnode + 13) == 0);
		}
	}
	internal static unsafe std.ka* UnwrapTreeIterator(std.ka* _It)
	{
		return _It;
	}
	internal static unsafe std.lf* bbk(std.lf* _Val)
	{
		return _Val;
	}
	internal static unsafe ELRILIAJson.PathArgument* ForwardPathArgument(ELRILIAJson.PathArgument* _Arg)
	{
		return _Arg;
	}
	internal static unsafe ELRILIAJson.PathArgument* MovePathArgument(ELRILIAJson.PathArgument* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.PathArgument* UnfancyPathArgument(ELRILIAJson.PathArgument* _Ptr)
	{
		return _Ptr;
	}
	internal static unsafe ELRILIAJson.PathArgument* ForwardPathArgumentRef(ELRILIAJson.PathArgument* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The allocator argument is unused, and awj builds the PathArgument at _Ptr from c.
	/// </summary>
	internal static unsafe void ConstructPathArgument(std.ku* __unnamed000, ELRILIAJson.PathArgument* _Ptr, ELRILIAJson.PathArgument* c)
	{
		awj(_Ptr, c);
	}


	internal static unsafe std.lb* InitPathPair(std.lb* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	internal static unsafe std.lh* bbu(std.lh* _Val)
	{
		return _Val;
	}


	internal static unsafe ELRILIAJson.PathArgument** ForwardPathPointer(ELRILIAJson.PathArgument** _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.PathArgument** MovePathPointer(ELRILIAJson.PathArgument** _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.PathArgument** UnfancyPathPointer(ELRILIAJson.PathArgument** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The pointer word is copied directly, with no allocator involved.
	/// </summary>
	internal static unsafe void ConstructPathPointer(std.kv* __unnamed000, ELRILIAJson.PathArgument** _Ptr, ELRILIAJson.PathArgument** c)
	{
		*(int*)_Ptr = *(int*)c;
	}


	internal static unsafe std.lc* InitPathPointerPair(std.lc* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}
	internal static unsafe std.kh* bcb(std.kh* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ko* ForwardNodeAllocator(std.ko* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ko* MoveNodeAllocator(std.ko* _Val)
	{
		return _Val;
	}

	internal static unsafe std.lj* InitMapCompressedPair(std.lj* c, std._One_then_variadic_args_t __unnamed000, std.ks* _Val1, std._Zero_then_variadic_args_t* t)
	{
		std._Zero_then_variadic_args_t @as = *t;
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}
	/// <summary>
	/// Returns the byte size of _Count 24-byte elements. It applies the same cap as AllocateStrings, so the
	/// product cannot wrap.
	/// </summary>
	internal static uint GetBytesForStrings(uint _Count)
	{
		if (_Count > 178956970)
		{
			agm();
		}
		return unchecked(_Count * 24);
	}


	/// <summary>
	/// Builds the head node of an empty tree. It is one 40-byte node from AllocateNodes whose three pointer
	/// slots point at itself, with the bytes at offsets 12 and 13 both set to 1. Walks stop at a
	/// node with a nonzero byte at offset 13, so this node ends every descent.
	/// </summary>
	internal static unsafe std.kn* BuyHeadNode(std.kr* _Al)
	{
		// A count of 1 asks AllocateNodes for 40 bytes, which is below 4096, so the request goes
		// to @new.
		var arg0 = AllocateNodes(_Al, 1);

		std.kn* c = arg0;
		*(int*)c = (int)c;
		*(int*)((int)c + 4) = (int)c;
		*(int*)((int)c + 8) = (int)c;
		*(sbyte*)((int)c + 12) = 1;
		*(sbyte*)((int)c + 13) = 1;
		return c;
	}

	/// <summary>
	/// Destroys the value stored at offset 16 before returning the node's memory. The size given to
	/// delete must stay 40 to match the per-node size used by AllocateNodes.
	/// </summary>
	internal static unsafe void FreeNode(std.kr* _Al, std.kn* _Ptr)
	{
		// bfl receives the pair at offset 16 and 0u while the node's memory is still valid, so it
		// must stay ahead of delete.
		bfl((std.kh*)((int)_Ptr + 16), 0u);
		void* c;
		uint t = 40u; var arg0 = (uint)(t);
		c = (void*)_Ptr;
		// Passes the same 40-byte size that AllocateNodes used for one node.
		delete(c, arg0);
	}

	internal static unsafe void DestroyPathPointers(ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, std.kv* _Al)
	{
	}

	internal static unsafe std.ds* DerefStringPointer(std.ds** _It)
	{
		return (std.ds*)*(int*)_It;
	}

	internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right)
	{
		sbyte c = *_Left;
		*_Left = *_Right;
		*_Right = c;
	}


	/// <summary>
	/// Copies the current position at offset 4 into the start word at offset 0. After this the
	/// built range between the two words is empty, and that position is returned.
	/// </summary>
	internal static unsafe std.ds* ReleaseStringBackout(std.lk* c)
	{
		var arg1 = *(int*)((int)c + 4);
		var arg0 = arg1;
		*(int*)c = arg1;
		return (std.ds*)arg0;
	}

	/// <summary>
	/// Start and current position both begin at _Dest, so the range of built elements starts empty,
	/// and the allocator goes at offset 8.
	/// </summary>
	internal static unsafe std.lk* InitStringBackout(std.lk* c, std.ds* _Dest, std.kq* _Al_)
	{
		*(int*)c = (int)_Dest;
		*(int*)((int)c + 4) = (int)_Dest;
		*(int*)((int)c + 8) = (int)_Al_;
		return c;
	}

	internal static unsafe void DestroyBufferHolder(std.ll* c)
	{
		// Acts only when the word at offset 4 is nonzero. ReleaseBufferHolder zeroes that word, so
		// a released holder passes nothing to bbj.
		uint arg0 = (uint)(*(int*)((int)c + 4));
		if (arg0 != 0)
		{
			bbj(arg0, *(int*)c);
		}
	}

	internal static unsafe void ReleaseBufferHolder(std.ll* c)
	{
		*(int*)((int)c + 4) = 0;
	}

	internal static unsafe std.kx* InitVectorPointers(std.kx* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}


	internal static unsafe uint CalculateStringVectorGrowth(std.ki* c, uint _Newsize)
	{
		// Current capacity in 24-byte elements. The proposal is capacity plus half of it, rounded
		// down.
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) / 24);
		uint @as = unchecked(arg0 >> 1);
		// The test is written as capacity > cap - half so that the sum itself is never formed when
		// it would pass the cap.
		if (arg0 > unchecked((uint)((uint)178956970 - @as)))
		{
			return 178956970;
		}
		uint by = unchecked(@as + arg0);
		uint ch;
		// For example, capacity 10 gives 10 + 5 = 15, so _Newsize 12 returns 15 and _Newsize 20
		// returns 20. With capacity 0 the result is simply _Newsize.
		if (by >= _Newsize)
		{
			ch = by;
		}
		else
		{
			ch = _Newsize;
		}
		return ch;
	}

	/// <summary>
	/// Same call as UmoveIfNoexceptStrings, but bcl's returned pointer is passed back to the
	/// caller.
	/// </summary>
	internal static unsafe std.ds* UmoveStrings(std.ki* c, std.ds* _First, std.ds* _Last, std.ds* _Dest)
	{
		std.kq* arg0 = (std.kq*)c;
		return bcl(_First, _Last, _Dest, arg0);
	}

	internal static unsafe std.kq* GetStringAllocator(std.kq* c)
	{
		return c;
	}
	/// <summary>
	/// Copies the node pointer word from the map iterator into the unchecked iterator t.
	/// </summary>
	internal static unsafe std.la* UnwrapMapIterator(std.jz* c, std.la* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}

	/// <summary>
	/// The comparer object c is not used, and the answer comes only from atz on the two keys.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeyLess(std.ks* c, ELRILIAJson.Value.CZString* _Left, ELRILIAJson.Value.CZString* _Right)
	{
		return atz(_Left, _Right);
	}

	internal static unsafe std.ks* MapComparer(std.kb* c)
	{
		return (std.ks*)c;
	}

	/// <summary>
	/// Returns t unchanged and writes nothing into it.
	/// </summary>
	internal static unsafe std.ks* MapKeyComp(std.kb* c, std.ks* t)
	{
		return t;
	}

	/// <summary>
	/// Like MapEnd, this yields the head pointer, here as a tree iterator.
	/// </summary>
	internal static unsafe std.ka* MapUncheckedEnd(std.kb* c, std.ka* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}


	internal static unsafe std.kn* AllocateNodes(std.kr* c, uint _Count)
	{
		// 107374182 is the largest count whose 40-byte total fits in 32 bits: 107374182 * 40 =
		// 4294967280.
		if (_Count > 107374182)
		{
			agm();
		}
		uint t = unchecked(_Count * 40);
		var arg0 = t;

		void* @as;
		// For example, 1 node is 40 bytes and goes to @new, while 103 nodes are 4120 bytes and go
		// to arn.
		if (t >= 4096)
		{
			@as = arn(arg0);
		}
		else if (t != 0)
		{
			@as = @new(arg0);
		}
		else
		{
			@as = (void*)0;
		}
		return (std.kn*)@as;
	}


	internal static unsafe std.lf* bde(std.lf* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}
	/// <summary>
	/// Applies the same growth rule as CalculateStringVectorGrowth to 32-byte elements, capped at 134217727.
	/// </summary>
	internal static unsafe uint CalculatePathVectorGrowth(std.km* c, uint _Newsize)
	{
		// Shifting right by 5 divides the storage span by 32. For example, 0x100 bytes gives a
		// capacity of 8, and growth then proposes 8 + 4 = 12.
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) >> 5);
		uint @as = unchecked(arg0 >> 1);
		// 134217727 * 32 = 4294967264, the largest 32-byte multiple that fits in 32 bits.
		if (arg0 > unchecked((uint)((uint)134217727 - @as)))
		{
			return 134217727;
		}
		uint by = unchecked(@as + arg0);
		uint ch;
		if (by >= _Newsize)
		{
			ch = by;
		}
		else
		{
			ch = _Newsize;
		}
		return ch;
	}

	internal static unsafe void UmoveIfNoexceptPathArguments(std.km* c, ELRILIAJson.PathArgument* _First, ELRILIAJson.PathArgument* _Last, ELRILIAJson.PathArgument* _Dest)
	{
		std.ku* arg0 = (std.ku*)c;
		bff(_First, _Last, _Dest, arg0);
	}

	/// <summary>
	/// Same as UmoveIfNoexceptPathArguments, but bff's result is returned.
	/// </summary>
	internal static unsafe ELRILIAJson.PathArgument* UmovePathArguments(std.km* c, ELRILIAJson.PathArgument* _First, ELRILIAJson.PathArgument* _Last, ELRILIAJson.PathArgument* _Dest)
	{
		std.ku* arg0 = (std.ku*)c;
		return bff(_First, _Last, _Dest, arg0);
	}

	internal static unsafe uint PathVectorMaxSize(std.km* c)
	{
		return (uint)134217727;
	}


	internal static unsafe ELRILIAJson.PathArgument* AllocatePathArguments(std.ku* c, uint _Count)
	{
		if (_Count > 134217727)
		{
			agm();
		}
		// For example, 127 arguments need 4064 bytes and go to @new, while 128 need exactly 4096
		// and go to arn.
		uint t = unchecked(_Count * 32);

		var arg0 = t;
		void* @as;
		if (t >= 4096)
		{
			@as = arn(arg0);
		}
		else if (t != 0)
		{
			@as = @new(arg0);
		}
		else
		{
			@as = (void*)0;
		}
		return (ELRILIAJson.PathArgument*)@as;
	}


	internal static unsafe std.ku* GetPathArgumentAllocator(std.ku* c)
	{
		return c;
	}

	internal static unsafe std.lh* bdn(std.lh* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	internal static unsafe uint CalculatePathPointerGrowth(std.kj* c, uint _Newsize)
	{
		// Shifting right by 2 gives capacity in pointers. For example, capacity 8 proposes 12, and
		// _Newsize is used when it is larger.
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) >> 2);
		uint @as = unchecked(arg0 >> 1);
		if (arg0 > unchecked((uint)((uint)1073741823 - @as)))
		{
			return 1073741823;
		}
		uint by = unchecked(@as + arg0);
		uint ch;
		if (by >= _Newsize)
		{
			ch = by;
		}
		else
		{
			ch = _Newsize;
		}
		return ch;
	}

	internal static unsafe void UmoveIfNoexceptPathPointers(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest)
	{
		// The byte count is the raw address difference, and memmove handles overlapping source and
		// destination.
		uint arg0 = unchecked((uint)((int)_Last - (int)_First));
		memmove(_Dest, _First, arg0);
	}

	internal static unsafe ELRILIAJson.PathArgument** UmovePathPointers(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest)
	{
		var t = (int)_Last - (int)_First;
		var arg0 = (uint)t;
		memmove(_Dest, _First, arg0);
		// The byte count is rounded down to whole 4-byte pointers and added to _Dest. For example,
		// 12 bytes return _Dest + 12, which is three pointers past it.
		return (ELRILIAJson.PathArgument**)((t >> 2) * 4 + (int)_Dest);
	}

	internal static unsafe uint PathPointerVectorMaxSize(std.kj* c)
	{
		return (uint)1073741823;
	}


	internal static unsafe ELRILIAJson.PathArgument** AllocatePathPointers(std.kv* c, uint _Count)
	{
		if (_Count > 1073741823)
		{
			agm();
		}
		// For example, 1023 pointers need 4092 bytes and go to @new, while 1024 need 4096 and go
		// to arn.
		uint t = unchecked(_Count * 4);

		var arg0 = t;
		void* @as;
		if (t >= 4096)
		{
			@as = arn(arg0);
		}
		else if (t != 0)
		{
			@as = @new(arg0);
		}
		else
		{
			@as = (void*)0;
		}
		return (ELRILIAJson.PathArgument**)@as;
	}


	internal static unsafe std.kv* GetPathPointerAllocator(std.kv* c)
	{
		return c;
	}

	internal static unsafe std.ks* PairComparerOf(std.lj* c)
	{
		return (std.ks*)c;
	}
	internal static unsafe std.ku* ConstPathVectorAllocatorOf(std.km* c)
	{
		return (std.ku*)c;
	}
	internal static unsafe void UmoveIfNoexceptPathArgumentsTagged(std.km* c, ELRILIAJson.PathArgument* _First, ELRILIAJson.PathArgument* _Last, ELRILIAJson.PathArgument* _Dest, std.ak __unnamed003)
	{
		std.ku* arg0 = (std.ku*)c;
		bff(_First, _Last, _Dest, arg0);
	}


	internal static unsafe uint PathVectorCapacity(std.km* c)
	{
		// The storage span divided by 32, the element size of a PathArgument vector.
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) >> 5);
		return arg0;
	}


	internal static unsafe uint PathArgumentAllocatorMaxSize(std.ku* A_0)
	{
		return (uint)134217727;
	}
	internal static unsafe std.kv* ConstPathPointerVectorAllocatorOf(std.kj* c)
	{
		return (std.kv*)c;
	}

	internal static unsafe void UmoveIfNoexceptPathPointersTagged(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest, std.ak __unnamed003)
	{
		uint arg0 = unchecked((uint)((int)_Last - (int)_First));
		memmove(_Dest, _First, arg0);
	}


	internal static unsafe uint PathPointerVectorCapacity(std.kj* c)
	{
		// The storage span divided by 4, the size of one pointer.
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) >> 2);
		return arg0;
	}

	internal static unsafe uint PathPointerAllocatorMaxSize(std.kv* A_0)
	{
		return (uint)1073741823;
	}
	internal static unsafe std.ku* ConstPathPairAllocatorOf(std.lb* c)
	{
		return (std.ku*)c;
	}
	internal static unsafe std.kv* ConstPathPointerPairAllocatorOf(std.lc* c)
	{
		return (std.kv*)c;
	}

	/// <summary>
	/// Zeroes the two words of the pair and ignores the tag.
	/// </summary>
	internal static unsafe std.kz* InitMapTreePair(std.kz* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}

	internal static unsafe sbyte** ForwardCharPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe uint* ForwardUInt32(uint* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.Value.ValueHolder* ForwardValueHolder(ELRILIAJson.Value.ValueHolder* _Arg)
	{
		return _Arg;
	}
	internal static unsafe ELRILIAJson.Value.CZString* PairKey(std.kh* _Val)
	{
		return (ELRILIAJson.Value.CZString*)_Val;
	}
	/// <summary>
	/// Copies the two node pointers into offsets 0 and 4 of the pair.
	/// </summary>
	internal static unsafe std.ld* InitNodePair(std.ld* c, std.kn** _Val1, std.kn** _Val2)
	{
		*(int*)c = *(int*)_Val1;
		*(int*)((int)c + 4) = *(int*)_Val2;
		return c;
	}
	internal static unsafe ELRILIAJson.Value.CZString* ForwardKey(ELRILIAJson.Value.CZString* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.Value* ForwardValue(ELRILIAJson.Value* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.kh* ForwardMapPair(std.kh* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.kq* MoveStringAllocator(std.kq* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.kr* ForwardTreeVal(std.kr* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.lj* InitMapCompressedPairWithAllocator(std.lj* c, std._One_then_variadic_args_t __unnamed000, std.ks* _Val1, std._One_then_variadic_args_t* t, std.kr* @as)
	{
		std._One_then_variadic_args_t by = *t;
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLowerBoundMatch(std.kb* c, std.kn* _Bound, ELRILIAJson.Value.CZString* _Keyval)
	{

		int t;
		// The head check comes first, and && skips atz for the head, so the head's bytes from
		// offset 16 are never read as a key. True means _Bound is a real node and atz(_Keyval, its
		// key) returned false.
		if (*(sbyte*)((int)_Bound + 13) == 0 && !atz(_Keyval, (ELRILIAJson.Value.CZString*)((int)_Bound + 16)))
		{
			t = 1;
		}
		else
		{
			t = 0;
		}
		return t != 0;
	}

	internal static unsafe std.kn* ExchangeNode(std.kn** _Val, std.kn** _New_val)
	{
		// Returns the old pointer after storing the new one in its place.
		std.kn* c = (std.kn*)*(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return c;
	}

	internal static unsafe void VerifyTreeRange(std.ka* _First, std.ka* _Last)
	{
	}

	/// <summary>
	/// Unlike FreeNode, this releases the 40 bytes without destroying the value at offset 16. It suits
	/// only nodes whose value was never built or has already been destroyed.
	/// </summary>
	internal static unsafe void FreeNodeMemory(std.kr* _Al, std.kn* _Ptr)
	{
		void* c;
		uint t = 40u; var arg0 = (uint)(t);
		c = (void*)_Ptr;
		delete(c, arg0);
	}

	internal static unsafe std.ks* ForwardComparer(std.ks* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std._Zero_then_variadic_args_t* ForwardZeroThenTag(std._Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructNodePointer(std.kn** _Obj, std.kn** c)
	{
		*(int*)_Obj = *(int*)c;
	}

	internal static unsafe void DestroyMapPair(std.kr* __unnamed000, std.kh* _Ptr)
	{
		// Destroys the pair in place and leaves its memory allocated.
		bfl(_Ptr, 0u);
	}

	internal static unsafe void EmplaceStringBackout(std.lk* c, std.ds* t)
	{
		// Builds a copy of t at the current position, then moves the position forward by 24 bytes.
		// Each completed build is then covered by the range from start to position, so starting at
		// 0x2000 the range ends at 0x2018 after one string.
		var arg0 = (std.ds*)*(int*)((int)c + 4);
		can(arg0, t);
		*(int*)((int)c + 4) = *(int*)((int)c + 4) + 24;
	}

	internal static unsafe sbyte* ForwardChars(sbyte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.PathArgument* DerefPathPointer(ELRILIAJson.PathArgument** _It)
	{
		return (ELRILIAJson.PathArgument*)*(int*)_It;
	}



	/// <summary>
	/// Returns the byte size of 32-byte elements, capped as in AllocatePathArguments.
	/// </summary>
	internal static uint GetBytesForPathArguments(uint _Count)
	{
		if (_Count > 134217727)
		{
			agm();
		}
		return unchecked(_Count * 32);
	}


	internal static unsafe ELRILIAJson.PathArgument** CopyPathPointers(ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest, std.kv* _Al)
	{
		var t = (int)_Last - (int)_First;
		var arg0 = (uint)t;
		memmove(_Dest, _First, arg0);
		// Same as UmovePathPointers, and the allocator _Al is unused.
		return (ELRILIAJson.PathArgument**)((t >> 2) * 4 + (int)_Dest);
	}

	internal static unsafe ELRILIAJson.PathArgument** DerefPathPointerIterator(ELRILIAJson.PathArgument*** _It)
	{
		return (ELRILIAJson.PathArgument**)*(int*)_It;
	}
	/// <summary>
	/// Does the same as ReleaseStringBackout, for 32-byte elements.
	/// </summary>
	internal static unsafe ELRILIAJson.PathArgument* ReleasePathBackout(std.ln* c)
	{
		var arg1 = *(int*)((int)c + 4);
		var arg0 = arg1;
		*(int*)c = arg1;
		return (ELRILIAJson.PathArgument*)arg0;
	}

	/// <summary>
	/// Same layout as InitStringBackout: start and position are both _Dest, and the allocator sits
	/// at offset 8.
	/// </summary>
	internal static unsafe std.ln* InitPathBackout(std.ln* c, ELRILIAJson.PathArgument* _Dest, std.ku* _Al_)
	{
		*(int*)c = (int)_Dest;
		*(int*)((int)c + 4) = (int)_Dest;
		*(int*)((int)c + 8) = (int)_Al_;
		return c;
	}

	/// <summary>
	/// Zeroes the two words at offsets 0 and 4.
	/// </summary>
	internal static unsafe std.ko* bfq(std.ko* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}

	internal static unsafe std.kr* GetTreeVal(std.kr* c)
	{
		return c;
	}
	internal static unsafe std.kz* InitMapTreePairWithAllocator(std.kz* c, std._One_then_variadic_args_t __unnamed000, std.kr* _Val1)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EqualRanges(std.ka _First1, std.ka _Last1, std.ka _First2, std.ka _Last2, std.kc _Pred)
	{
		std.ke t; std.ka arg0; std.ka arg1; std.ka arg2; std.kc arg3;

		std.ka cp = _First1;
		arg0 = _Last1;
		arg1 = _First2;
		arg2 = _Last2;
		arg3 = _Pred;
		// The five arguments are copied to locals and passed to bgw together with t, and bgw's
		// result is returned.
		return bgw(cp, arg0, arg1, arg2, arg3, t);
	}

	/// <summary>
	/// Returns c unchanged, and the iterators and predicate are not read.
	/// </summary>
	internal static unsafe std.ke* bfv(std.ke* c, std.ka* A_0, std.ka* A_1, std.kc* A_2)
	{
		return c;
	}

	internal static unsafe std.ka* GetUnwrappedTreeIterator(std.ka* _It)
	{
		return _It;
	}

	internal static unsafe std.ka* GetUnwrappedTreeIteratorWithOffset(std.ka* _It, std._Distance_unknown _Off)
	{
		return _It;
	}

	internal static unsafe std.kn** ForwardNodePointer(std.kn** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ks* MoveComparer(std.ks* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std._One_then_variadic_args_t* ForwardOneThenTag(std._One_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroyNodePointer(std.kn** _Obj)
	{
	}

	internal static unsafe std.kn** AddressOfNodePointer(std.kn** _Val)
	{
		return _Val;
	}

	internal static unsafe std.kn** MoveNodePointer(std.kn** _Arg)
	{
		return _Arg;
	}




	/// <summary>
	/// Returns _Dest plus the raw byte count, without the rounding to whole pointers done in UmovePathPointers.
	/// </summary>
	internal static unsafe ELRILIAJson.PathArgument** CopyPathPointersRaw(ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest)
	{

		uint t = unchecked((uint)((int)_Last - (int)_First));
		memmove(_Dest, _First, t);
		// For example, 12 bytes return _Dest + 12. The result matches UmovePathPointers whenever
		// the byte difference is a multiple of 4.
		return (ELRILIAJson.PathArgument**)((int)t + (int)_Dest);
	}

	internal static unsafe std.kn* ReleaseHeldNode(std.lp* c)
	{
		// Takes the node pointer at offset 4 and then clears that word, so the holder no longer
		// refers to the node and the caller owns it.
		std.kn* arg1 = (std.kn*)*(int*)((int)c + 4);
		std.kn* arg0 = arg1;
		*(int*)((int)c + 4) = 0;
		return arg0;
	}
}
